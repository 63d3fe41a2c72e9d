/*
 * Collects static helpers that forms share: function-key window switching, parsing of certificate
 * text and work-position descriptions, filling an article line's DataRow with prices, surcharges
 * and VAT, computing a gross price, skin colouring of a text control, date assignment for editors,
 * and two reporting queries that return DataTables. The helpers keep no state of their own. Each
 * one works through the AppSettings instance it is given, which supplies the connection, ini
 * values, cached company, country and constant tables, and the exception handler. LoadArticle runs
 * its steps in a fixed order, because each later step reads row columns that earlier steps wrote.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZallaFen.DBConnection;

namespace ZenlaVik
{
  public partial class AppRoutines
  {
    /// <summary>
    /// Maps a function key to a window and shows it, or brings it to the front if it is already
    /// open. Returns true when the key was consumed. Keys that only set WindowName are opened by
    /// the shared block after the switch. F8 and the direct F7 branch open their forms themselves
    /// and set functionKeyHandled, so that block is skipped. Unlisted keys return false.
    /// </summary>
    public static bool WindowHandler(KeyEventArgs e, AppSettings clX)
    {
      bool functionKeyHandled = false;
      string WindowName = "";
      try
      {
        switch (e.KeyCode)
        {
          case Keys.F5:
            WindowName = "frmAdministrationPurchase";
            break;
          case Keys.F4:
            WindowName = "frmAdministrationSales";
            break;
          case Keys.F2:
            WindowName = "frmAdress";
            break;
          case Keys.F6:
            WindowName = "frmObjects";
            break;
          case Keys.F3:
            WindowName = "frmArticles";
            break;
          case Keys.F8:
            // F8 needs the document-management licence check to pass. Otherwise the key is
            // reported as not handled and no form opens.
            if (!clX.DemoLicenceHandler("Dokumentenmanagement")) { return false; }
            if (ScreenHandler.IsFormOpen("frmDMSMain"))
            {
              ScreenHandler.BringOpenFormToFront("frmDMSMain");
            }
            else
            {
              // The form is built with DMS settings derived from clX and gets the global
              // auto-scaling mode before it is shown.
              new FENTEVO.frmDMSMain(AppRoutines.GetDMSSettings(clX))
              {
                AutoScaleMode = (AutoScaleMode)GlobalSettings.WinFormsAutoScalingMode,
              }.Show();
            }
            functionKeyHandled = true;
            break;
          case Keys.F10:
            // F10 leaves WindowName empty and the flag false, so the method returns false even
            // though the context window was shown.
            AppRoutines.ShowBelmeToFormContext(clX, clX.CurrentOpenAIContext, true);
            break;
          case Keys.F12:
            WindowName = "frmToday";
            break;
          case Keys.F7:
            // When CashSale_DefaultUserForm is off, F7 builds a merchandise document form of type
            // 45 here. When it is on, F7 takes the generic path with frmCashBox.
            if (!clX.IniValues.CashSale_DefaultUserForm)
            {
              Tables.Adress DefaultAdress = new Tables.Adress(clX.Connection);
              frmDocsMerchandise frmDocsMerchandise_ = null;
              // The prefilled path needs both a configured default address id and a successful
              // read of that address. Otherwise a plain type-45 form without parameters is
              // created.
              if (!string.IsNullOrEmpty(clX.IniValues.CashSale_DefaultIdAdress) &&
                  DefaultAdress.Read(clX.IniValues.CashSale_DefaultIdAdress, ExHandler.enuExHandling.DoNotWarn))
              {
                var paramString = new ParamString("");
                paramString.SetValue("IdCompany", clX.IdCompany);
                paramString.SetValue("IdAdress", DefaultAdress.ID);
                paramString.SetValue("CompanyName1", DefaultAdress.CompanyName1);
                paramString.SetValue("CompanyName2", DefaultAdress.CompanyName2);
                paramString.SetValue("City", DefaultAdress.City);
                paramString.SetValue("Street", DefaultAdress.Street);
                paramString.SetValue("Zip", DefaultAdress.Zip);
                paramString.SetValue("IdCountry", DefaultAdress.IdCountry);
                Tables.Accounts acc = new Tables.Accounts(clX.Connection);
                // An address account of "" or "0" means none is set, so the configured default
                // cash-sale account is used. A set account is passed on only if it reads and is
                // flagged as a cash account. A non-cash account leaves IdAccount unset in the
                // parameters.
                if (DefaultAdress.IdAccount.ToString() != "" && DefaultAdress.IdAccount.ToString() != "0")
                {
                  if (acc.Read(DefaultAdress.IdAccount.ToString(), ExHandler.enuExHandling.DoNotWarn) &&
                      DataHandler.CBoolean(acc.IsCashAccount))
                  {
                    paramString.SetValue("IdAccount", DefaultAdress.IdAccount);
                  }
                }
                else
                {
                  paramString.SetValue("IdAccount", clX.IniValues.CashSale_DefaultAccount);
                }
                frmDocsMerchandise_ = new frmDocsMerchandise(clX, 45, paramString);
                frmDocsMerchandise_.DefaultIdDoc = "new";
                frmDocsMerchandise_.CashSale_DefaultEditPos = clX.IniValues.CashSale_DefaultEditNewPos;
              }
              else
              {
                frmDocsMerchandise_ = new frmDocsMerchandise(clX, 45);
              }
              // When the open check reports the form as open, that form is brought forward and the
              // new instance is not shown.
              if (ScreenHandler.IsFormOpen(frmDocsMerchandise_))
              {
                ScreenHandler.BringOpenFormToFront(frmDocsMerchandise_);
              }
              else
              {
                frmDocsMerchandise_.Show();
              }
              functionKeyHandled = true;
            }
            else
            {
              WindowName = "frmCashBox";
            }
            break;
          default:
            functionKeyHandled = false;
            break;
        }

        // Shared path for keys that only named a window. It creates the form by name through
        // GetFormByName when none with that name is open, and otherwise brings the open one
        // forward.
        if (!string.IsNullOrEmpty(WindowName) && !functionKeyHandled)
        {
          if (!ScreenHandler.IsFormOpen(WindowName))
          {
            GetFormByName(WindowName, clX).Show();
          }
          else
          {
            ScreenHandler.BringOpenFormToFront(WindowName);
          }

          functionKeyHandled = true;
        }

        return functionKeyHandled;
      }
      catch (Exception ex)
      {
        // Errors are shown, not rethrown. The returned flag is whatever was set before the
        // failure, so an exception raised before a branch sets it returns false.
        SDMessageBox.Show(ex.Message);
        return functionKeyHandled;
      }
    }

    /// <summary>
    /// Cuts a certificate description at its "[Thumbprint]" marker through StringUtilities.Truncate
    /// and trims it. If "[Issuer]" then appears after position 0, the text from the character
    /// before "[Issuer]" up to "[Not Before]" is removed.
    /// </summary>
    public static string RemoveThumbprintFromCertificate(string sCertificate)
    {
      string stemp = DataHandler.CString(sCertificate);
      int i = DataHandler.CString(stemp).IndexOf("[Thumbprint]");
      stemp = StringUtilities.Truncate(stemp, i).Trim();

      // Example: for "A [Issuer] B [Not Before] C", i is 2. Substring(0, 1) keeps "A" and the
      // result is "A[Not Before] C". An "[Issuer]" found at position 0 is left in place.
      i = stemp.IndexOf("[Issuer]");
      if (i > 0)
      {
        int i2 = stemp.IndexOf("[Not Before]");
        stemp = stemp.Substring(0, i - 1) + stemp.Substring(i2);
      }
      return stemp;
    }

    /// <summary>
    /// Reads one part of a slash-separated description line laid out as employee/wage type/workday.
    /// For "7/2/x", "IdWageType" gives "2". A part count other than three, an unknown field name,
    /// or an exception such as null input from Split all give an empty string.
    /// </summary>
    public static string GetWorkPosData(string descriptionLine2, string fieldName)
    {
      string rVal = "";

      try
      {
        string[] lines = descriptionLine2.Split(Convert.ToChar("/"));
        if (lines.Length == 3)
        {
          switch (fieldName)
          {
            case "IdEmployee":
              rVal = lines[0];
              break;
            case "IdWageType":
              rVal = lines[1];
              break;
            case "Workday":
              rVal = DataHandler.CString(lines[2]);
              break;
            default:
              break;
          }
        }
      }
      catch { }
      return rVal;
    }

    /// <summary>
    /// Convenience overload that loads the article with quantity 1 and the full overload's default
    /// exception handling.
    /// </summary>
    public static bool LoadArticle(
      ref DataRow drDetails,
      string idArticle,
      string idAdress,
      bool purchase,
      int priceFormula,
      bool ShowRebatInPiecePrice,
      string idPricelist,
      AppSettings appSettings)
    {
      return AppRoutines.LoadArticle(
        ref drDetails,
        idArticle,
        1f,
        idAdress,
        purchase,
        priceFormula,
        ShowRebatInPiecePrice,
        idPricelist,
        appSettings);
    }
    /// <summary>
    /// Fills an existing detail DataRow from article idArticle. Returns true only if every step
    /// completed. Otherwise the exception goes to the handler with exHandling and false is
    /// returned, leaving the row partly written. The row must already carry columns such as
    /// CalcNetPlusSurcharge, SurchargePercent, PlusMinusPercent and PlusMinusPercent2, which are
    /// read here but not always set. Purchase lines take purchase measure and prices. Sales lines
    /// first resolve a base price from fixed, formula, alternate or price-list values. Both then
    /// pass through the shared surcharge, piece-price and VAT steps.
    /// </summary>
    public static bool LoadArticle(ref DataRow drDetails, string idArticle, float quantity, string idAdress,
                                   bool purchase, int priceFormula, bool ShowRebatInPiecePrice, string idPricelist, 
                                   AppSettings appSettings, ExHandler.enuExHandling exHandling = ExHandler.enuExHandling.ThrowWithoutMessage)
    {
      bool rVal = false;
      try
      {
        Tables.DocsMerchandise_Details details = new Tables.DocsMerchandise_Details(appSettings.Connection);
        // WarnAndThrow makes an unknown article abort the whole load through the catch.
        details.Articles.Read(idArticle, ExHandler.enuExHandling.WarnAndThrow);
        drDetails["IdArticle"] = idArticle;
        drDetails["PosType"] = "A";
        // Pieces is reset to 1 and the quantity argument goes to Quantity. The surcharge step
        // later multiplies the two.
        drDetails["Pieces"] = 1;
        drDetails["Quantity"] = DataHandler.CDecimal(quantity);
        drDetails["MaterialWeightKg"] = details.Articles.MaterialWeightKg;
        drDetails["IdMaterial"] = details.Articles.IdMaterial;
        drDetails["LengthMM"] = details.Articles.LengthMM;
        drDetails["WidthMM"] = details.Articles.WidthMM;
        drDetails["HeightMM"] = details.Articles.HeightMM;
        // Misc prices and the surcharge amount start at 0. The branches below and the Surcharge ==
        // 0 test further down rely on this known state.
        drDetails["SalesPriceMisc"] = 0;
        drDetails["PurchasePriceMisc"] = 0;
        drDetails["Surcharge"] = 0;
        drDetails["IdStockroom"] = details.Articles.IdStockRoom;
        // Minutes is optional in the row schema, so it is written only when the table has that
        // column.
        if (drDetails.Table.Columns.Contains("Minutes"))
        {
          drDetails["Minutes"] = details.Articles.MinutesForInstallation;
        }
        if (!details.Articles.IsMiscellaneousArticle(idArticle))
        {
          drDetails["DescriptionLine1"] = details.Articles.DescriptionLine1;
          drDetails["DescriptionLine2"] = details.Articles.DescriptionLine2;
          drDetails["DescriptionDetails"] = details.Articles.DescriptionDetails;
        }
        else
        {
          drDetails["DescriptionLine1"] = "";
          drDetails["DescriptionLine2"] = "";
          drDetails["DescriptionDetails"] = "";
        }
        if (purchase)
        {
          drDetails["Measure"] = details.Articles.PurchaseMeasure;
          drDetails["PriceUnit"] = details.Articles.PurchasePriceUnit;
          drDetails["PurchasePriceMisc"] = details.Articles.PurchasePrice;
          // Without a purchase rebate the piece price is the purchase price. With one, it is the
          // list price, and the rebate is kept separately in PurchaseRebatMisc.
          if (DataHandler.CNum(details.Articles.PurchaseRebat) == 0)
          {
            drDetails["PiecePrice"] = details.Articles.PurchasePrice;
          }
          else
          {
            drDetails["PiecePrice"] = details.Articles.ListPrice;
          }
          drDetails["PurchaseRebatMisc"] = details.Articles.PurchaseRebat;
          drDetails["IdSurcharge"] = details.Articles.IdPurchaseSurcharge;
        }
        else
        {
          drDetails["Measure"] = details.Articles.SalesMeasure;
          Double priceArticle;
          // With PreferSalesPriceFixed and a positive fixed price, that price becomes both the
          // base price and SalesPriceMisc. Otherwise the base price comes from the article's
          // formula with the two default multipliers.
          if (appSettings.IniValues.PreferSalesPriceFixed && DataHandler.CDouble(details.Articles.SalesPriceFixed) > 0)
          {
            priceArticle = DataHandler.CDouble(details.Articles.SalesPriceFixed);
            drDetails["SalesPriceMisc"] = DataHandler.CDouble(details.Articles.SalesPriceFixed);
          }
          else
          {
            priceArticle = details.Articles.CalcSalesPrice(priceFormula, appSettings.IniValues.DefaultMulti1,
              appSettings.IniValues.DefaultMulti2);
          }
          drDetails["PriceUnit"] = details.Articles.SalesPriceUnit;
          drDetails["PurchasePriceMisc"] = details.Articles.PurchasePrice;
          // The mode is read once, before anything changes it, and the price-list switches below
          // use this copy. Later steps re-read the column, which the case-1 dialog may have set to
          // 0.
          int calcNetPlusSurcharge = DataHandler.CInt(drDetails["CalcNetPlusSurcharge"]);

          int useAlternateSalesPrice = 0;
          double SalesPriceFixed = DataHandler.CDouble(details.Articles.SalesPriceFixed);
          double dSalesPriceAlternate = 0;

          Tables.Adress adress = new Tables.Adress(appSettings.Connection);
          // An unreadable address leaves useAlternateSalesPrice at 0, which means no alternate
          // price is used.
          if (adress.Read(idAdress, ExHandler.enuExHandling.DoNotWarn))
          {
            useAlternateSalesPrice = DataHandler.CInt(adress.UseAlternateSalesPrice);
          }
          // A positive value n names article field SalesPriceAlternate followed by n. For example,
          // 2 reads SalesPriceAlternate2.
          if (useAlternateSalesPrice > 0)
          {
            dSalesPriceAlternate = DataHandler.CDouble(details.Articles.FieldValGet("SalesPriceAlternate" +
                                                       useAlternateSalesPrice.ToString()));
          }
          // Only a positive alternate price replaces the fixed price in SalesPriceMisc. A missing,
          // zero or negative one falls back to SalesPriceFixed.
          if (useAlternateSalesPrice > 0 && dSalesPriceAlternate > 0)
          {
            drDetails["SalesPriceMisc"] = dSalesPriceAlternate;
          }
          else
          {
            drDetails["SalesPriceMisc"] = SalesPriceFixed;
          }

          // Price lists apply only in the enterprise version. An explicit idPricelist takes
          // precedence over the address's rebate lookup. The returned value is either a
          // percentage, with rebatType telling how to apply it, or, when useOwnPriceForAdress
          // comes back true, a price of its own.
          if (appSettings.IsEnterpriseVersion)
          {
            Tables.PriceLists priceLists = new Tables.PriceLists(appSettings.Connection);
            bool useOwnPriceForAdress = false;
            int rebatType = 0;

            float PlusMinusPercent;
            if (!string.IsNullOrEmpty(idPricelist))
            {
              PlusMinusPercent = (float)priceLists.RebatFromPricelist(idPricelist, idArticle, ref useOwnPriceForAdress, ref rebatType);
            }
            else
            {
              PlusMinusPercent = (float)priceLists.Rebat(idAdress, idArticle, ref useOwnPriceForAdress, ref rebatType);
            }
            // One confirmation text serves both dialogs below.
            String msg = "ACHTUNG:" + Environment.NewLine +
                         "Abweichende Vereinbarung aufgrund Preisliste bei Artikel: " + details.Articles.ID + " - " +
                         details.Articles.DescriptionLine1 + Environment.NewLine +
                         "Wollen Sie die Daten der Preisliste übernehmen ?";

            // The own price replaces the base price, and no percent rebate is kept. In mode 0 it
            // becomes the purchase price, after asking whether to clear an existing positive
            // surcharge percent. In mode 1 it becomes SalesPriceMisc. Other modes keep it only as
            // the base price.
            if (useOwnPriceForAdress)
            {
              drDetails["PlusMinusPercent"] = 0;
              priceArticle = PlusMinusPercent;
              switch (calcNetPlusSurcharge)
              {
                case 0:
                  if (DataHandler.CDouble(drDetails["SurchargePercent"]) > 0 &&
                      appSettings.DisplayDialog(msg) == DialogResult.Yes)
                  {
                    drDetails["SurchargePercent"] = DataHandler.FormatValue(0, "0.00");
                  }
                  drDetails["PurchasePriceMisc"] = PlusMinusPercent.ToString("0.00");
                  break;
                case 1:
                  drDetails["SalesPriceMisc"] = priceArticle;
                  break;
                default:
                  break;
              }
            }
            else if (PlusMinusPercent != 0)
            {
              // Type 0 stores the value as the line's plus/minus percent. Type 2 turns it into a
              // surcharge percent instead: directly in mode 0, and in mode 1 only after the user
              // agrees, which also switches the line to mode 0. Other types leave the row
              // unchanged.
              if (rebatType == 0)
              {
                drDetails["PlusMinusPercent"] = PlusMinusPercent;
              }
              if (rebatType == 2)
              {
                drDetails["PlusMinusPercent"] = 0;
                switch (calcNetPlusSurcharge)
                {
                  case 0:
                    drDetails["SurchargePercent"] = (double)PlusMinusPercent;
                    break;
                  case 1:
                    if (appSettings.DisplayDialog(msg) == DialogResult.Yes)
                    {
                      drDetails["CalcNetPlusSurcharge"] = 0;
                      drDetails["SurchargePercent"] = (double)PlusMinusPercent;
                    }
                    break;
                  default:
                    break;
                }
              }
            }
          }

          // A negative fixed price is used only as a last resort: PreferSalesPriceFixed is on and
          // every source above left the base price at 0. A positive fixed price was already taken
          // earlier.
          if (appSettings.IniValues.PreferSalesPriceFixed && DataHandler.CDouble(
              details.Articles.SalesPriceFixed) < 0 && priceArticle == 0)
          {
            priceArticle = DataHandler.CDouble(details.Articles.SalesPriceFixed);
            drDetails["SalesPriceMisc"] = DataHandler.CDouble(details.Articles.SalesPriceFixed);
          }
          // This PiecePrice is only the starting value. The surcharge step reads it, and the
          // calculation further down overwrites it.
          drDetails["PiecePrice"] = priceArticle;
          drDetails["IdSurcharge"] = details.Articles.IdSalesSurcharge;
        }

        // Runs when the line has a surcharge id and constant ARTSURCHARGE with that id reads.
        // AdditionalCosts is then derived from the constant's details text, the amount Pieces ×
        // Quantity, the net price after PlusMinusPercent, the purchase and piece prices, the price
        // unit, the weight and the assemblies flag.
        if (DataHandler.Zero2Space(drDetails["IdSurcharge"]) != "" &&
            appSettings.Constants.Read("ARTSURCHARGE", DataHandler.CInt(drDetails["IdSurcharge"]),
                                                       ExHandler.enuExHandling.ThrowWithoutMessage))
        {
          double piecePriceEx = Routines.CalcNetPrice(DataHandler.CDouble(drDetails["PiecePrice"]),
                                                     DataHandler.CFloat(drDetails["PlusMinusPercent"]));
          drDetails["AdditionalCosts"] =
            details.Articles.Surcharge(
              DataHandler.CString(appSettings.Constants.Details),
              DataHandler.CFloat(drDetails["Pieces"]) * DataHandler.CFloat(drDetails["Quantity"]), piecePriceEx,
              DataHandler.CDouble(drDetails["PurchasePriceMisc"]),
              DataHandler.CDouble(drDetails["PiecePrice"]), (uint)DataHandler.CInt(drDetails["PriceUnit"]),
              DataHandler.CFloat(
                drDetails["MaterialWeightKg"]), details.Articles.SurchargeIncludingAssemblies);
        }

        // In a mode other than 0 no surcharge applies, so the id and additional costs are cleared.
        // A zero SalesPriceMisc is rebuilt as PiecePrice / PriceUnit; for example, 50 with unit
        // 100 gives 0.5.
        if (DataHandler.CInt(drDetails["CalcNetPlusSurcharge"]) != 0)
        {
          drDetails["IdSurcharge"] = 0;
          drDetails["AdditionalCosts"] = 0;
          if (DataHandler.CDouble(drDetails["SalesPriceMisc"]) == 0)
          {
            drDetails["SalesPriceMisc"] = DataHandler.CDouble(drDetails["PiecePrice"]) /
              DataHandler.CDouble(drDetails["PriceUnit"]);
          }
        }
        else
        {
          // In mode 0 the surcharge amount is filled only when none is set, as SurchargePercent of
          // the temporary position price. For example, a position price of 80 at 25 percent gives
          // 20.
          double surchargePercent = DataHandler.CDouble(drDetails["SurchargePercent"]);
          if (DataHandler.CDouble(drDetails["Surcharge"]) == 0)
          {
            double tempPosPrice = Routines.CalcTempPosPrice(DataHandler.CInt(drDetails["CalcNetPlusSurcharge"]),
                                                            DataHandler.CDouble(drDetails["PurchasePriceMisc"]),
                                                            DataHandler.CDouble(drDetails["PiecePrice"]),
                                                            DataHandler.CDouble(drDetails["PriceUnit"]), 1);
            drDetails["Surcharge"] = tempPosPrice * surchargePercent / 100;
          }
        }

        // The old calculation takes the surcharge amount. The newer one takes the surcharge
        // percent plus AdditionalCosts. Both read the values the steps above stored in the row,
        // which is why those steps must run first.
        if (appSettings.IniValues.DocsUseOldCalculationType)
        {
          drDetails["PiecePrice"] = Routines.CalcPiecePrice(DataHandler.CFloat(drDetails["Quantity"]),
                                                            DataHandler.CDouble(drDetails["PurchasePriceMisc"]),
                                                            0d,
                                                            DataHandler.CDouble(drDetails["SalesPriceMisc"]),
                                                            DataHandler.CUInt(drDetails["PriceUnit"]),
                                                            DataHandler.CDouble(drDetails["Surcharge"]),
                                                            0d, 0d, 0d,
                                                            DataHandler.CFloat(drDetails["PlusMinusPercent"]),
                                                            DataHandler.CFloat(drDetails["PlusMinusPercent2"]),
                                                            DataHandler.CInt(drDetails["CalcNetPlusSurcharge"]),
                                                            ShowRebatInPiecePrice);
        }
        else
        {
          drDetails["PiecePrice"] = Routines.CalcPiecePriceP(DataHandler.CFloat(drDetails["Quantity"]),
                                                             DataHandler.CDouble(drDetails["PurchasePriceMisc"]),
                                                             0d,
                                                             DataHandler.CDouble(drDetails["SalesPriceMisc"]),
                                                             DataHandler.CUInt(drDetails["PriceUnit"]),
                                                             DataHandler.CDouble(drDetails["SurchargePercent"]),
                                                             0d, 0d, DataHandler.CDouble(drDetails["AdditionalCosts"]),
                                                             DataHandler.CFloat(drDetails["PlusMinusPercent"]),
                                                             DataHandler.CFloat(drDetails["PlusMinusPercent2"]),
                                                             DataHandler.CInt(drDetails["CalcNetPlusSurcharge"]),
                                                             ShowRebatInPiecePrice);
        }
        drDetails["SalesPriceArticle"] = drDetails["PiecePrice"];

        // The article's VAT id is mapped through the address's VAT setting to the id stored on the
        // line. The initial 1 is always overwritten when the call returns.
        float newIdVat = 1;
        string stempVatSetting = appSettings.GetVATSettingFromAdress(idAdress);
        newIdVat = DataHandler.CFloat(appSettings.GetIdVATfromIDs(DataHandler.CInt(details.Articles.IdVAT),
                                                                  stempVatSetting, null));
        drDetails["IdVAT"] = DataHandler.CInt(newIdVat);
        rVal = true;
      }
      catch (Exception ex)
      {
        appSettings.ExHandler.HandleException(ex, exHandling);
      }
      return rVal;
    }

    /// <summary>
    /// Adds the VAT rate from column VAT followed by IdVAT of the company's country. For example,
    /// price 100 with IdVAT 1 and VAT1 = 20 gives 120. If no country record is read, the rate stays
    /// 0 and the price comes back unchanged. Any exception yields 0.
    /// </summary>
    public static double CalcPriceInclVat(decimal SalesPrice, int IdVAT, AppSettings appSettings)
    {
      double outsidePrice = 0;
      try
      {
        decimal SingleVAT = default(decimal);
        int IdLand = 0;
        if (appSettings.Companies.Read(appSettings.IdCompany.ToString(), ExHandler.enuExHandling.DoNotWarn))
        {
          IdLand = DataHandler.CInt(appSettings.Companies.IdCountry);
        }
        if (appSettings.Countries.Read(IdLand.ToString(), ExHandler.enuExHandling.DoNotWarn))
        {
          SingleVAT = DataHandler.CDecimal(appSettings.Countries.FieldValGet("VAT" + IdVAT.ToString()));
        }
        outsidePrice = DataHandler.CDouble(SalesPrice * (1 + SingleVAT / 100));
      }
      catch
      {
      }
      return outsidePrice;
    }

    // Style the ruler within TextControl
    public static void ColorizeSDTextControl(SkinHelper helper, SDTextControl sdTextControl)
    {
      Color foreColor = ColorUtilities.RemoveTransparency(helper.GetForeColor(SkinHelper.DevExpressColorElementType.MultiBoxVertical));
      Color backColor = ColorUtilities.RemoveTransparency(helper.GetCenterColor(SkinHelper.DevExpressColorElementType.MRUMenuItem));
      // An opaque black background counts as "no colour found" and is replaced by the skin's
      // translation of the system control colour. If that is black too, the control keeps its
      // current colours.
      if(backColor == Color.FromArgb(255, 0,0,0))
      {
        backColor = ColorUtilities.RemoveTransparency(helper.TranslateColor(System.Drawing.SystemColors.Control));
      }

      if (backColor != Color.FromArgb(255, 0, 0, 0))
      {
        sdTextControl.HorizontalRuler.BackColor = backColor;
        sdTextControl.HorizontalRuler.ForeColor = foreColor;
        sdTextControl.VerticalRuler.BackColor = backColor;
        sdTextControl.VerticalRuler.ForeColor = foreColor;
        sdTextControl.StatusBar.BackColor = backColor;
        sdTextControl.StatusBar.ForeColor = foreColor;
        sdTextControl.ButtonBar.BackColor = backColor;
        sdTextControl.ButtonBar.ForeColor = foreColor;
        ((Label)sdTextControl.InfoLabel).BackColor = backColor;
        ((Label)sdTextControl.InfoLabel).ForeColor = foreColor;
      }    
    }

    // Werte based on format of dateTimePicker setzen
    public static void AssignDateValue(DateEdit datX, object val)
    {
      // Values that are empty or not recognised as dates leave the editor unchanged. Without a
      // display format the raw text is assigned. Otherwise the text is parsed and re-rendered with
      // the editor's format string, so EditValue is a string either way.
      string dateDetails = DataHandler.CString(val);
      if (!string.IsNullOrEmpty(dateDetails) && DataHandler.IsDate(dateDetails))
      {
        if (string.IsNullOrEmpty(datX.Properties.DisplayFormat.FormatString))
        {
          datX.EditValue = dateDetails;
        }
        else
        {
          datX.EditValue = DataHandler.CDate(dateDetails).ToString(datX.Properties.DisplayFormat.FormatString);
        }        
      }
    }

    /// <summary>
    /// Lists the company's vouchers that straddle the cash-book entry with the highest IdAuto: paid
    /// after its date but dated before it. Only doc types 30, 35, 45 and 59 booked to a cash
    /// account through either VAT account are included. Text columns for direction and booking type
    /// are built in Access or standard SQL syntax. On error the handler runs with OnEx and null is
    /// returned.
    /// </summary>
    public static DataTable SaldoConflicts(
      int IdCompany,
      AppSettings clsAppSettings,
      ZallaFen.ExHandler.enuExHandling OnEx)
    {
      try
      {
        string strSql1 = "";
        string strSql2 = "";
        if (clsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)
        {
          // Types 30 and 45 are labelled 'Kassaeingang' and all others 'Kassaausgang'. Access
          // needs IIF where other databases use CASE.
          strSql1 = "IIF(V.IdDocType=30 OR V.IdDocType=45,'Kassaeingang','Kassaausgang') AS DocTextAccountancy";
        }
        else
        {
          strSql1 = "CASE WHEN V.IdDocType=30 OR V.IdDocType=45 THEN 'Kassaeingang' ELSE 'Kassaausgang' END AS DocTextAccountancy";
        }

        if (clsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)
        {
          // Booking types 0, 1 and 2 get their own labels and any other value gets 'Sonstiges'.
          // Access nests IIF calls to express the same cases.
          strSql2 =
            "IIF(V.TypeOfBooking=0,'Bar',IIF(V.TypeOfBooking=1,'Bankomat',IIF(V.TypeOfBooking=2,'Kreditkarte','Sonstiges'))) AS TypeOfBookingText";
        }
        else
        {
          strSql2 =
            "CASE V.TypeOfBooking WHEN 0 THEN 'Bar' WHEN 1 THEN 'Bankomat' WHEN 2 THEN 'Kreditkarte' ELSE 'Sonstiges' END AS TypeOfBookingText";
        }

        string strSql =
          "SELECT  V.IdDoc, V.IdDocType, " + strSql1 + ", " + strSql2 +
          ", V.NetAmount, V.GrossAmount, V.AmountOfPayment, A.ID, A.CompanyName1, A.CompanyName2, " +
          " V.DateOfVoucher, V.DateOfPayment FROM ((tblVouchers AS V LEFT JOIN tblAdress AS A ON V.IdAdress = A.ID) LEFT JOIN tblDocs_Types AS T ON V.IdDocType = T.ID) ";
        string cond = " WHERE V.IdCompany=" + IdCompany.ToString();

        Tables.VouchersCashBook cashBooks = new Tables.VouchersCashBook(clsAppSettings.Connection);

        int maxIdAuto = cashBooks.MaxIdAuto(IdCompany);
        // With no cash-book entry, the always-false 1=2 returns an empty table with the same
        // columns.
        if (maxIdAuto == 0)
        {
          cond += " AND 1=2";
        }
        else
        {
          string s = "SELECT DateOfCashBook FROM " + cashBooks.Tablename + " WHERE IdCompany=" +
            IdCompany.ToString() +
            " AND IdAuto=" + maxIdAuto.ToString();

          IDbCommand cmd = clsAppSettings.Connection.CreateCommand();
          cmd.CommandText = s;
          // This entry's date is the cutoff for both date tests below. It is formatted for the
          // current database type, and cash accounts are matched with that type's boolean literal.
          DateTime dtVal = DataHandler.CDate(cmd.ExecuteScalar());
          cmd.Dispose();
          cond += " AND V.DateOfPayment > " +
            DataHandler.CSqlDate(dtVal, clsAppSettings.mDatabaseType) +
            " AND V.DateOfVoucher < " +
            DataHandler.CSqlDate(dtVal, clsAppSettings.mDatabaseType) +
            " AND V.IdDocType IN (30,35,45,59) AND (IdAccountVAT1 IN (SELECT ID FROM tblAccounts WHERE IsCashAccount=" +
            DataHandler.CSqlBool(true, clsAppSettings.mDatabaseType) +
            ") OR IdAccountVAT2 IN (SELECT ID FROM tblAccounts WHERE IsCashAccount=" +
            DataHandler.CSqlBool(true, clsAppSettings.mDatabaseType) + "))";
        }
        DataSet ds = new DataSet();
        var adapter = clsAppSettings.Connection.GetAdapter(strSql + cond);        
        adapter.Fill(ds);
        // For the Access OleDb and ODBC types, a fill that produced no table is repeated once.
        if ((clsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.AccessOleDb) || (clsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.AccessOdbc))
        {
          if (ds.Tables.Count == 0)
          {
            adapter.Fill(ds);
          }
        }

                
        return ds.Tables[0];
      }
      catch (Exception e)
      {
        clsAppSettings.ExHandler.HandleException(e, OnEx);
        return null;
      }
    }

    /// <summary>
    /// Returns documents of the given types dated between FromDate and ToDate, with recipient
    /// names, that have no vouchers. It loads the candidates in one query and adds a VouchersCount
    /// column. It then reads each document to count its vouchers, then keeps only rows whose count
    /// is 0. Errors go to the handler with OnEx, and the result is null.
    /// </summary>
    public static DataTable DocsWithNoVoucher(DateTime FromDate, DateTime ToDate, List<int> DocTypes,
                                              AppSettings clsAppSettings, ExHandler.enuExHandling OnEx)
    {
      DataTable funcVal = null;
      try
      {
        string _DocTypes = "";
        // Builds the comma-separated id list for the IN clause. For example, [30, 45] becomes "30,
        // 45".
        for (int i = 0; i < DocTypes.Count; i++)
        {
          if (!string.IsNullOrEmpty(_DocTypes))
          {
            _DocTypes += ", ";
          }
          _DocTypes += DocTypes[i].ToString();
        }

        string _Cmd =
          "SELECT D.IdCompany, D.IdDocType, T.DocText, D.IdDoc, D.Subject, D.DocDate, R.CompanyName1, R.CompanyName2 FROM (tblDocs_Types AS T INNER JOIN tblDocs AS D ON T.ID = D.IdDocType) INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) " +
          "AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany) WHERE D.IdDocType IN (" + _DocTypes +
          ") AND (D.DocDate BETWEEN " +
          DataHandler.CSqlDateTime(FromDate, clsAppSettings.mDatabaseType) + " AND " +
          DataHandler.CSqlDateTime(ToDate, clsAppSettings.mDatabaseType) + ")";
        DataSet ds = new DataSet();
        clsAppSettings.Connection.GetAdapter(_Cmd).Fill(ds);


        // A copy is taken so the added column and the counts belong to a table detached from the
        // DataSet.
        funcVal = ds.Tables[0].Copy();

        DataColumn dc = new DataColumn();
        dc.DataType = System.Type.GetType("System.Int32");
        dc.ColumnName = "VouchersCount";

        funcVal.Columns.Add(dc);
        Tables.DocsMerchandise docMerch = new Tables.DocsMerchandise(clsAppSettings.Connection,
                                                                     clsAppSettings.IniValues.
                                                                       Docs_CalculateDistinctSums);

        int step = 0;
        int MaxSteps = funcVal.Rows.Count;
        ZallaFen.ProgressForm frmProgress = null;
        for (int i = 0; i < MaxSteps; i++)
        {
          // A progress window appears only for more than five rows. It is created on the first
          // iteration and stepped once per row.
          if (step == 0 && MaxSteps > 5)
          {
            frmProgress = new ZallaFen.ProgressForm("Ermittle fehlende Buchungen...", "", MaxSteps, 9f);
            frmProgress.Show();
          }
          // docMerch is reused for every row. A failed read counts as zero vouchers, so that
          // document stays in the result.
          if (docMerch.Read(DataHandler.CString(funcVal.Rows[i]["IdDoc"]),
                            DataHandler.CString(funcVal.Rows[i]["IdDocType"]),
                            DataHandler.CString(funcVal.Rows[i]["IdCompany"]), OnEx))
          {
            funcVal.Rows[i]["VouchersCount"] = docMerch.VouchersCount();
          }
          else
          {
            funcVal.Rows[i]["VouchersCount"] = 0;
          }
          step++;

          if (frmProgress != null)
          {
            frmProgress.StepAndStatus("Zeile " + step.ToString() + " von " + MaxSteps.ToString());
          }
        }

        if (frmProgress != null)
        {
          frmProgress.CloseAndDispose();
        }
          
        // Drops every document with at least one voucher, leaving only those still lacking a
        // booking.
        funcVal = SDTableHelper.Select(funcVal, "VouchersCount = 0");
      }
      catch (Exception e)
      {
        clsAppSettings.ExHandler.HandleException(e, OnEx);
        return null;
      }
      return funcVal;
    }
  }
}
