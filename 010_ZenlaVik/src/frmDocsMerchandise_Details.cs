/*
 * Edits a single position of a merchandise document in a dialog. The position's values travel in a
 * parameter string that the caller passes in and later reads back through PosDatas. Article master
 * data is read by article number through an article table object. That data drives the stock
 * label, list price, weights, measure checks and stock warnings. Article search loads the chosen
 * article and may take over its purchase price, then recalculates and moves focus. On leaving,
 * CancelEdit may call PosSave, which copies the form fields back into the parameter string, and
 * OkClicked and IsModified report the outcome.
 */
namespace ZenlaVik;

using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ZallaFen;
using static ZallaFen.DataTypes;

/// <summary>
/// Detailansicht für Artikel/Artikelbewegungen
/// </summary>
public partial class frmDocsMerchandise_Details : DevExpress.XtraEditors.XtraForm
{
  /// <summary>
  /// Settings object from the constructor; it supplies the connection, ini values, the exception
  /// handler and the message display used throughout the form.
  /// </summary>
  private AppSettings mclsAppSettings;
  /// <summary>
  /// Document the position belongs to. Its type, its updateable state and its surcharge calculation
  /// mode decide which checks and edit modes apply.
  /// </summary>
  private ZenlaVik.Tables.DocsMerchandise mclsDocs;
  /// <summary>
  /// Article table on the settings' connection. Its properties refer to the record of the last
  /// successful Read, so most methods read by the current article number first.
  /// </summary>
  private ZenlaVik.Tables.Articles mclsArticles;

  private ZenlaVik.Tables.Accounts mclsAccounts;

  /// <summary>
  /// Position values passed in by the caller. PosSave replaces this field with the result of
  /// AcceptParamStringFromForm, and PosDatas exposes it.
  /// </summary>
  private ZallaFen.ParamString mPosDatas;

  /// <summary>
  /// While true, CheckMeasures skips its unit conversion check.
  /// </summary>
  private bool mbIsArticleLoading;
  /// <summary>
  /// Set to true by CancelEdit when the user chooses to save, and exposed as OkClicked.
  /// </summary>
  private bool mbOkClicked;

  /// <summary>
  /// Read through IsModified by CancelEdit to decide whether the save question is asked at all.
  /// </summary>
  private bool mbIsModified;

  private bool mbReRead;

  public bool mEndAddPositionCashSale;

  private System.Windows.Forms.Label lblArtikelNr;

  private System.Windows.Forms.Label lblKurztext1;

  private DevExpress.XtraEditors.SimpleButton btnOk;

  private DevExpress.XtraEditors.SimpleButton btnCancel;

  private System.Windows.Forms.Label lblKurztext2;

  private ZallaFen.Controls.IO.SDTextBox ptxtArticleNr;

  private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescriptionLine1;

  private DevExpress.XtraEditors.SimpleButton btnSearchArticle;

  private ZallaFen.Controls.IO.SDTextBox ptxtPosNr;

  private System.Windows.Forms.Label label1;

  private DevExpress.Utils.ToolTipController toolTip1;

  private DevExpress.XtraTab.XtraTabControl xtraTabControl1;

  private DevExpress.XtraTab.XtraTabPage TabPageStart;

  private DevExpress.XtraTab.XtraTabPage TabPageDescriptionDetails;

  private DevExpress.XtraTab.XtraTabPage TabPageDetails;

  private DevExpress.XtraEditors.PanelControl panelControl2;

  private System.Windows.Forms.Label lblRemainder;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtPriceUnit;

  private System.Windows.Forms.Label lblPriceUnit;

  private ZallaFen.Controls.IO.SDTextBox ptxtPiecePrice;

  private ZallaFen.Controls.IO.SDCalcEdit pcalcQuantity;

  private System.Windows.Forms.Label lblPreis;

  private System.Windows.Forms.Label lblQuantity;

  private System.Windows.Forms.Label lblCurrencySym1_0;

  private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescriptionDetails;

  private System.Windows.Forms.Label lblMaterialUnit;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtMaterialWeightKg;

  private DevExpress.XtraEditors.SimpleButton btnSearchDoc;

  private ZallaFen.Controls.IO.SDTextBox ptxtSourceIdCompany;

  private ZallaFen.Controls.IO.SDTextBox ptxtSourceToIdDoc;

  private System.Windows.Forms.Label lblSourceDocType;

  private DevExpress.XtraEditors.PanelControl panelControl4;

  private System.Windows.Forms.Label label2;

  private DevExpress.XtraEditors.PanelControl panelControl5;

  private System.Windows.Forms.Label lblMeasure;

  private System.Windows.Forms.Label lblVAT;

  private ZallaFen.Controls.IO.SDCombiBox cmbIdStockRoom;

  private System.Windows.Forms.Label lblIdStockRoom;

  private DevExpress.XtraTab.XtraTabPage TabPageLoan;

  private DevExpress.XtraEditors.PanelControl panelControl1;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtSalaryMinutes;

  private ZallaFen.Controls.IO.SDCombiBox pcbiWageTypes;

  private ZallaFen.Controls.IO.SDCombiBox pcbiEmployees;

  private System.Windows.Forms.Label lblIdEmployee;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtSalaryPerHour;

  private System.Windows.Forms.Label lblWageType;

  private System.Windows.Forms.Label lblSalaryPerHour;

  private System.Windows.Forms.Label lblWorkday;

  private System.Windows.Forms.Label lblMinutes;

  private System.Windows.Forms.Label lblCurrencySym1_3;

  private ZallaFen.Controls.IO.SDCombiBox pcbiIdAccount;

  private System.Windows.Forms.Label lblAccount;

  private DevExpress.XtraEditors.GroupControl grpAccounting;

  private DevExpress.XtraEditors.GroupControl grpInternal;

  private DevExpress.XtraEditors.GroupControl grpRest;

  private DevExpress.XtraEditors.GroupControl grpMaterialWeight;

  private DevExpress.XtraEditors.DateEdit dtWorkday;

  private System.Windows.Forms.Label lblCurrencySym1_4;

  private System.Windows.Forms.Label lblPosPrice;

  private ZallaFen.Controls.IO.SDTextBox txtPosPrice;

  private DevExpress.XtraEditors.SimpleButton btnShowArticle;

  private DevExpress.XtraEditors.GroupControl grpMeasures;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtLengthMM;

  private System.Windows.Forms.Label lblSizeMM;

  private System.Windows.Forms.Label lblSurfaceUnit;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtWidthMM;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtHeightMM;

  private System.Windows.Forms.Label lblSizeMMUnit;

  private DevExpress.XtraTab.XtraTabPage TabPageIntrastat;

  private DevExpress.XtraEditors.PanelControl panelControl6;

  private System.Windows.Forms.Label lblKindOfTransport;

  private ZallaFen.Controls.IO.SDCombiBox cmbKindOfTransport;

  private System.Windows.Forms.Label lblStatExport;

  private ZallaFen.Controls.IO.SDCombiBox cmbStatisticExport;

  private System.Windows.Forms.Label lblStatImport;

  private ZallaFen.Controls.IO.SDCombiBox cmbStatisticImport;

  private System.Windows.Forms.Label lblKindOfBusiness;

  private ZallaFen.Controls.IO.SDCombiBox cmbKindOfBusiness;

  private DevExpress.XtraEditors.SimpleButton btnAssembly;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtPurchaseRebatMisc1;

  private System.Windows.Forms.Label lblCurrencySym1_8;

  private ZallaFen.Controls.IO.SDTextBox ptxtListPrice1;

  private System.Windows.Forms.Label lblListPrice1;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtPurchasePriceMisc1;

  private System.Windows.Forms.Label lblPurchasePrice1;

  private System.Windows.Forms.Label lblPurchaseRebat;

  private System.Windows.Forms.Label lblCurrencySym1_11;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtSalesPriceMisc1;

  private System.Windows.Forms.Label lblSalesPriceMisc1;

  private System.Windows.Forms.Label lblAdditionalCosts;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtAdditionalCosts;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtPlusMinusPercent;

  private System.Windows.Forms.Label lblPlusMinusPercent;

  private System.Windows.Forms.Label lblSurchargeText;

  private System.Windows.Forms.Label lblSurcharge;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtSurchargePercent;

  private System.Windows.Forms.Label lblSurchargeValue;

  private ZallaFen.Controls.IO.SDCalcEdit ptxtSurcharge;

  private System.Windows.Forms.Label lblCurrencySym1_2;

  private ZallaFen.Controls.IO.SDCalcEdit txtLoanMinutes;

  private System.Windows.Forms.Label lblLoanMinutes;

  private ZallaFen.Controls.IO.SDTextBox txtLoanSum;

  private DevExpress.XtraEditors.GroupControl grpFreeFields;

  private System.Windows.Forms.Label lblFreeTextField5;

  private ZallaFen.Controls.IO.SDTextBox sdFreeField5;

  private System.Windows.Forms.Label lblFreeTextField4;

  private ZallaFen.Controls.IO.SDTextBox sdFreeField4;

  private System.Windows.Forms.Label lblFreeTextField3;

  private ZallaFen.Controls.IO.SDTextBox sdFreeField3;

  private System.Windows.Forms.Label lblFreeTextField2;

  private ZallaFen.Controls.IO.SDTextBox sdFreeField2;

  private System.Windows.Forms.Label lblFreeTextField1;

  private ZallaFen.Controls.IO.SDTextBox sdFreeField1;

  private System.Windows.Forms.Label lblCurrencySym1_7;

  private System.Windows.Forms.Label lblLoanSum;

  private ZallaFen.Controls.IO.SDTextBox txtLoanSum1;

  private System.Windows.Forms.Label lblVatValue;

  private System.Windows.Forms.Label lblCurrencySym1_12;

  private ZallaFen.Controls.IO.SDTextBox txtPosPriceInclVat;

  private System.Windows.Forms.Label lblMwst;

  private ZallaFen.Controls.IO.SDCalcEdit txtNetWeightKg;

  private ZallaFen.Controls.IO.SDCalcEdit txtGrossWeightKg;

  private System.Windows.Forms.Label lblCurrencySym2_1;

  private ZallaFen.Controls.IO.SDTextBox txtPosPriceSecondInclVat;

  private ZallaFen.Controls.IO.SDTextBox txtPosPriceSecond;

  private System.Windows.Forms.Label lblCurrencySym2_2;

  private DevExpress.XtraEditors.RadioGroup grpCalculationType;

  private System.Windows.Forms.Label lblStock;

  private ZallaFen.Controls.IO.SDComboBox pcmbMeasure;

  private ZallaFen.Controls.IO.SDComboBox pcmbSurcharges;

  private ZallaFen.Controls.IO.SDComboBox pcmbMaterials;

  private ZallaFen.Controls.IO.SDComboBox pcmbVAT;

  private ZallaFen.Controls.IO.SDComboBox pcmbSourceDocTypes;

  private DevExpress.XtraEditors.SimpleButton btnFinishCashSale;
  private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescriptionLine2;
  private ZallaFen.Controls.IO.SDCheckBox chkNotForIntrastat;
  private ZallaFen.Controls.IO.SDCalcEdit ptxtPlusMinusPercent2;
  private System.Windows.Forms.Label lblDeviantDeliveryDate;
  private ZallaFen.Controls.SDDateTimePicker dtDeviantDeliveryDate;
  private DevExpress.XtraEditors.SimpleButton btnShowDoc;
  private DevExpress.XtraEditors.DropDownButton btnAdditionalFunctions;
  private DevExpress.XtraBars.PopupMenu popupMenuAdditionalFunctions;
  private DevExpress.XtraBars.BarManager barManagerAdditionalFunctions;
  private DevExpress.XtraBars.BarDockControl barDockControlTop;
  private DevExpress.XtraBars.BarDockControl barDockControlBottom;
  private DevExpress.XtraBars.BarDockControl barDockControlLeft;
  private DevExpress.XtraBars.BarDockControl barDockControlRight;
  private DevExpress.XtraBars.BarLargeButtonItem barItemDispo;
  private DevExpress.XtraBars.BarLargeButtonItem barItemMatrix;
  private DevExpress.XtraBars.BarLargeButtonItem barItemDeeplink;
  private DevExpress.XtraBars.BarLargeButtonItem barItemPriceUpdate;
  private DevExpress.XtraBars.BarLargeButtonItem barItemStock;
  private DevExpress.XtraBars.BarLargeButtonItem barItemLastUses;
  private System.ComponentModel.IContainer components;

  /// <summary>
  /// When false, DisplaySurchargeFromValue leaves the surcharge percentage untouched. It starts as
  /// true.
  /// </summary>
  private bool mbUseSurchargeCalculation = true;

  public string msCashSaleDepositBarcode = "";


  public frmDocsMerchandise_Details(AppSettings clsX, ZenlaVik.Tables.DocsMerchandise clsDocs, ZallaFen.ParamString PosDatas)
  {
    mclsAppSettings = clsX;
    // Settings are applied in two steps: SetFormValues runs before InitializeComponent creates the
    // controls, and SetupForm runs after.
    mclsAppSettings.SetFormValues(this);
    InitializeComponent();
    mclsAppSettings.SetupForm(this);

    mclsDocs = clsDocs;
    mPosDatas = PosDatas;
    // Both the article table and the account table use the settings' connection.
    mclsArticles = new ZenlaVik.Tables.Articles(clsX.Connection);
    mclsAccounts = new ZenlaVik.Tables.Accounts(clsX.Connection);
  }


  /// <summary>
  /// After a save, this returns the instance produced by AcceptParamStringFromForm, not necessarily
  /// the object given to the constructor.
  /// </summary>
  public ZallaFen.ParamString PosDatas
  {
    get
    { return mPosDatas; }
  }


  /// <summary>
  /// Within this form, only the save branch of CancelEdit sets this to true.
  /// </summary>
  public bool OkClicked
  {
    get
    { return mbOkClicked; }
  }


  public bool IsModified
  {
    get
    { return mbIsModified; }
  }

  protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
  {
    // Form borders are drawn by the library painter using the global default font name.
    return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
  }

  private void ShowArticle()
  {
    try
    {
      // The article form opens only if the current number reads successfully. Otherwise nothing is
      // shown.
      if (mclsArticles.Read(ptxtArticleNr.Text, ZallaFen.ExHandler.enuExHandling.SQLExceptions))
      {
        using (frmArticles frmArtikel = new frmArticles(mclsAppSettings))
        {
          // Preselects the current article in the article form before it is shown modally.
          frmArtikel.mbDefaultIdArticle = ptxtArticleNr.Text;
          frmArtikel.ShowInTaskbar = false;
          frmArtikel.ShowDialog();
        }
      }
    }
    catch (System.Exception exc)
    { mclsAppSettings.ExHandler.ShowException(exc); }
  }

  /// <summary>
  /// Fills the stock label and its tooltip for an article that must have stock. For other articles
  /// only a plain tooltip is set, and the label's text and visibility are left as they were.
  /// </summary>
  private void SetStockText(ZenlaVik.Tables.Articles clsArticle, string sIdCompany)
  {
    double dStockSum = 0;

    if (ZallaFen.DataHandler.CBoolean(clsArticle.MustHaveStock))
    {
      DevExpress.Utils.SuperToolTip superStockTip = new DevExpress.Utils.SuperToolTip();
      ZallaFen.SuperTipHelper.SetTitleItem(superStockTip, "Lagerstände");

      // Stock rows come from the given article's stock query for the given company, one row per
      // stock room.
      System.Data.DataTable tableStock = clsArticle.Stock.Query(clsArticle.ID.ToString(), sIdCompany, ZallaFen.ExHandler.enuExHandling.SQLExceptions);

      if (tableStock != null)
      {
        double dStockSum1 = 0;
        string sStockInfo = "";
        // Builds one tooltip line per row (room id, room name and formatted stock) and sums the
        // Stock column. For example, rows of 5 and -2 give a total of 3.
        for (int i = 0; i < tableStock.Rows.Count; i++)
        {
          if (!string.IsNullOrEmpty(sStockInfo))
          {
            sStockInfo += System.Environment.NewLine;
          }

          sStockInfo += ZallaFen.DataHandler.CString(tableStock.Rows[i]["IdStockRoom"]) + " " +
            ZallaFen.DataHandler.CString(tableStock.Rows[i]["StockRoom"]) + ": " + ZallaFen.DataHandler.FormatValue(tableStock.Rows[i]["Stock"], ZallaFen.DataTypes.enuSDTypeCodes.Quantity);
          dStockSum1 += ZallaFen.DataHandler.CDouble(tableStock.Rows[i]["Stock"]);
        }

        dStockSum = dStockSum1;

        ZallaFen.SuperTipHelper.SetContentItem(superStockTip, sStockInfo);
        // The footer with the total appears only for a non-zero sum. The content list is shown
        // even when it is empty.
        if (dStockSum != 0)
        {
          ZallaFen.SuperTipHelper.SetFooterItem(superStockTip,
            "Gesamtlagerstand: " + ZallaFen.DataHandler.FormatValue(dStockSum, ZallaFen.DataTypes.enuSDTypeCodes.Quantity));
        }
        toolTip1.SetSuperTip(lblStock, superStockTip);
      }

      // If the query returned null, the total stays 0 and the label shows 0.00. The measure is
      // taken from mclsArticles, not from the clsArticle parameter, so it reflects the record
      // mclsArticles last read.
      if (mclsDocs.IsPurchaseDoc())
      {
        lblStock.Text = "Lager: " + ZallaFen.DataHandler.FormatValue(dStockSum, "0.00") + " " + mclsArticles.PurchaseMeasure.ToString();
      }
      else
      {
        lblStock.Text = "Lager: " + ZallaFen.DataHandler.FormatValue(dStockSum, "0.00") + " " + mclsArticles.SalesMeasure.ToString();
      }
      lblStock.Visible = true;
    }
    else //Artikel hat keinen Lagerstand
    { toolTip1.SetToolTip(lblStock, "nicht lagerfähiger Artikel"); }
  }

  /// <summary>
  /// Warns only for the three listed document types, and not while an article is loading. Nothing
  /// is blocked; the user just sees a message.
  /// </summary>
  private void CheckMeasures()
  {
    try
    {
      if (ZallaFen.DataHandler.CInt(mclsDocs.IdDocType) == (int)SDDocumentTypeDef.enuDocumentTypes.DeliveryNote_0025 ||
          ZallaFen.DataHandler.CInt(mclsDocs.IdDocType) == (int)SDDocumentTypeDef.enuDocumentTypes.DeliveryNote_0045 ||
          ZallaFen.DataHandler.CInt(mclsDocs.IdDocType) == (int)SDDocumentTypeDef.enuDocumentTypes.Unknown0057_Type09)
      {
        if (!mbIsArticleLoading)
        {
          if (mclsArticles.Read(ptxtArticleNr.Text, ZallaFen.ExHandler.enuExHandling.SQLExceptions))
          {
            // This comparison is case-sensitive. A measure equal to the purchase measure needs no
            // conversion. Any other measure needs an entry that Measures.Read2 finds for this
            // article and measure.
            if (string.Compare(mclsArticles.PurchaseMeasure.ToString(), pcmbMeasure.Text, false) != 0)
            {
              if (!(mclsArticles.Measures.Read2(mclsArticles.ID.ToString(), pcmbMeasure.Text, ZallaFen.ExHandler.enuExHandling.SQLExceptions)))
              {
                //Wenn Maßeinheiten unterschiedlich sind, Meldung einblenden
                string sMsg = "Für die aktuelle Einheit existiert keine Umrechnung!" + System.Environment.NewLine +
                  "Lagerbuchung kann zu falschen Lagerständen führen!";

                mclsAppSettings.DisplayMessage(sMsg);
              }
            }
          }
        }
      }
    }
    catch (System.Exception exc)
    { mclsAppSettings.ExHandler.ShowException(exc); }
  }

  /// <summary>
  /// Returns true when the dialog may close. If the document is not updateable or nothing was
  /// modified, it returns true without asking.
  /// </summary>
  private bool CancelEdit()
  {
    bool bCancelling = true;

    try
    {
      if (mclsDocs.IsUpdateable)
      {
        if (this.IsModified)
        {
          //Benutzer nach Änderungen fragen
          System.Windows.Forms.DialogResult DlgResult = mclsAppSettings.ExHandler.DlgSaveChanges();
          switch (DlgResult)
          {
            //Änderungen speichern
            case System.Windows.Forms.DialogResult.Yes:
              // Yes saves first and marks OkClicked, so the caller takes over PosDatas.
              PosSave();
              mbOkClicked = true;
              bCancelling = true;
              break;

            //Nicht speichern
            case System.Windows.Forms.DialogResult.No:
              bCancelling = true;
              break;

            //Cancel, Abbruch durch Benutzer
            default:
              // Any other answer, such as Cancel, keeps the dialog open.
              bCancelling = false;
              break;
          }
        }
      }

      return bCancelling;
    }
    catch (System.Exception exc)
    {
      // When an exception occurs, the value reached so far is returned; it is true unless the
      // Cancel branch already ran.
      mclsAppSettings.ExHandler.ShowException(exc);
      return bCancelling;
    }
  }

  /// <summary>
  /// Validates the input first, then runs spell checking on the three description fields if it is
  /// enabled. It then reads every form field into the parameter string and adds derived values.
  /// Exceptions are shown through the handler.
  /// </summary>
  private void PosSave()
  {
    try
    {
      ZallaFen.ScreenHandler.CheckInput(this);

      if (mclsAppSettings.IniValues.Program_UseSpellChecking)
      {
        AppRoutines.DoSpellChecking(ptxtDescriptionLine1, mclsAppSettings.SDSpellChecker);
        AppRoutines.DoSpellChecking(ptxtDescriptionLine2, mclsAppSettings.SDSpellChecker);
        AppRoutines.DoSpellChecking(ptxtDescriptionDetails, mclsAppSettings.SDSpellChecker);
      }

      //Prozentwerte beim Speichern negieren
      ptxtPlusMinusPercent.Text = ZallaFen.DataHandler.NegateValue(ptxtPlusMinusPercent.Text).ToString("0.00");
      // The percentages are negated in the controls themselves before the form is read, so the
      // stored value has the opposite sign of what was typed. For example, 5 is stored as -5.00,
      // and the control keeps showing -5.00 afterwards.
      ptxtPlusMinusPercent2.Text = ZallaFen.DataHandler.NegateValue(ptxtPlusMinusPercent2.Text).ToString("0.00");

      mPosDatas = ZallaFen.ScreenHandler.AcceptParamStringFromForm(this, mPosDatas);
      // The workday is written from the date control's DateTime value after the bulk copy, so it
      // replaces whatever the bulk copy stored.
      mPosDatas.SetValue("Workday", dtWorkday.DateTime);

      // The minimum date and the value of "01.01.01" (parsed with the current culture) are both
      // stored as an empty string, meaning no deviant delivery date.
      if (ZallaFen.DataHandler.CDate(mPosDatas.GetValue("DeviantDeliveryDate")) == DateTime.MinValue
        || ZallaFen.DataHandler.CDate(mPosDatas.GetValue("DeviantDeliveryDate")) == DateTime.Parse("01.01.01"))
      {
        mPosDatas.SetValue("DeviantDeliveryDate", "");
      }

      // The salary share is the hourly sum times the minutes divided by 60, and the article share
      // is the position price minus the salary share. For example, 30 per hour over 90 minutes
      // gives 45, and with a position price of 100 the article share is 55.
      double dSalesPriceSalary = ZallaFen.DataHandler.CDouble(txtLoanSum.Text) * ZallaFen.DataHandler.CDouble(txtLoanMinutes.Text) / 60;
      mPosDatas.SetValue("SalesPriceSalary", dSalesPriceSalary);
      mPosDatas.SetValue("SalesPriceArticle", ZallaFen.DataHandler.CDouble(txtPosPrice.Text) - dSalesPriceSalary);

      //Besondere Informationen beim Mitarbeitereinsatz bearbeiten
      if (mPosDatas.GetValue("PosType", "").ToString() == "M")
      {
        // For position type M, the details text is replaced by employee, two-digit wage type and
        // short workday date, joined with "/". An unparsable workday text throws here and goes to
        // the catch.
        mPosDatas.SetValue("DescriptionDetails", pcbiEmployees.Text + "/" + ZallaFen.DataHandler.FormatValue(pcbiWageTypes.Text, "00") + "/" + ZallaFen.DataHandler.FormatValue(System.Convert.ToDateTime(dtWorkday.Text), "d"));
      }
    }
    catch (System.Exception exc)
    { mclsAppSettings.ExHandler.ShowException(exc); }
  }

  /// <summary>
  /// Purchase price is the list price minus the rebate percentage of it. For example, a list price
  /// of 200 with a 15 % rebate gives 170.00, formatted with thousands separators.
  /// </summary>
  private void DisplayCalculatedPurchasePrice()
  {
    double dPurchasePrice = 0;
    double dPurchaseRebatPerc = ZallaFen.DataHandler.CDouble(ptxtPurchaseRebatMisc1.Text);
    double dListPrice = ZallaFen.DataHandler.CDouble(ptxtListPrice1.Text);
    dPurchasePrice = dListPrice - dListPrice / 100 * dPurchaseRebatPerc;
    ptxtPurchasePriceMisc1.Text = dPurchasePrice.ToString("#,##0.00");
  }

  /// <summary>
  /// This is the inverse of DisplayCalculatedPurchasePrice: the rebate is 100 × (list − purchase) /
  /// list. For example, 200 and 170 give 15.00.
  /// </summary>
  private void DisplayCalculatedPurchaseRebat()
  {
    double dPurchasePrice = ZallaFen.DataHandler.CDouble(ptxtPurchasePriceMisc1.Text);

    double dPurchaseRebatPerc = 0;
    double dListPrice = ZallaFen.DataHandler.CDouble(ptxtListPrice1.Text);
    dPurchaseRebatPerc = 100 * (dListPrice - dPurchasePrice) / dListPrice;

    //Wichtig: Division-by-Zero-Abfrage auf 0!! (sonst liefert Funktion Exception - wird hier nach Möglichkeit ausgeschaltet)
    if (dListPrice == 0)
    { dPurchaseRebatPerc = 0; }

    ptxtPurchaseRebatMisc1.Text = dPurchaseRebatPerc.ToString("#,##0.00");
  }

  private void ArticleSearch()
  {
    try
    {
      string id;
      double dPurchasePrice = 0;
      // The search opens preset with the current number. The selected id and purchase price are
      // read before the dialog is disposed.
      using (frmArticlesSearching frmSearch = new frmArticlesSearching(this.mclsAppSettings, true))
      {
        frmSearch.msDefaultValue = ptxtArticleNr.Text;
        frmSearch.ShowDialog();

        id = frmSearch.SelectedID;
        dPurchasePrice = frmSearch.SelectedPurchasePrice;
      }
      //Artikelnummer anzeigen
      if (!(string.IsNullOrEmpty(id)))
      {
        ptxtArticleNr.Text = id;
        lblArtikelNr.Text = "Artikel-Nr.";
        // Exceptions from loading the article are not handled there, so they reach this method's
        // catch and are shown.
        ReadAndDisplayArticle(ZallaFen.ExHandler.enuExHandling.DoNotHandleExceptions);

        // The found purchase price is taken over only if it is non-zero and sales prices are not
        // shown including VAT. It is written with default formatting.
        if (dPurchasePrice != 0 && !mclsAppSettings.IniValues.Docs_ShowSalesPriceInclVat)
        {
          ptxtPurchasePriceMisc1.Text = dPurchasePrice.ToString();
          DisplaySurcharge();
        }

        RecalcPos();
        SetCurrentFocus();
      }
    }
    catch (System.Exception exc)
    { mclsAppSettings.ExHandler.ShowException(exc); }
  }

  /// <summary>
  /// Quantity gets focus when the setting asks for it. Otherwise the first editable description
  /// line gets focus, and quantity is the fallback.
  /// </summary>
  private void SetCurrentFocus()
  {
    if (mclsAppSettings.IniValues.AlwaysFocusQuantityAfterArticleLoad)
    {
      pcalcQuantity.Focus();
    }
    else if (ZallaFen.ScreenHandler.IsEditable(ptxtDescriptionLine1))
    {
      //Artikelbeschreibung liegt im Editiermodus -> Focus übergeben
      ptxtDescriptionLine1.Focus();
    }
    else if (ZallaFen.ScreenHandler.IsEditable(ptxtDescriptionLine2))
    {
      //Artikelbeschreibung liegt im Editiermodus -> Focus übergeben
      ptxtDescriptionLine2.Focus();
    }
    else
    {
      pcalcQuantity.Focus();
    }
  }

  /// <summary>
  /// Changes edit modes only for updateable documents. Miscellaneous articles always allow editing
  /// of both description lines and the measure. Other articles follow the three ini switches.
  /// </summary>
  private void ArticleSetEditMode()
  {
    if (mclsDocs.IsUpdateable)
    {
      if (mclsArticles.IsMiscellaneousArticle(ptxtArticleNr.Text))
      {
        ZallaFen.ScreenHandler.SetEditMode(ptxtDescriptionLine1, true);
        ZallaFen.ScreenHandler.SetEditMode(ptxtDescriptionLine2, true);
        ZallaFen.ScreenHandler.SetEditMode(pcmbMeasure, true);
      }
      else
      {
        ZallaFen.ScreenHandler.SetEditMode(ptxtDescriptionLine1, mclsAppSettings.IniValues.DescriptionLine1Editable);
        ZallaFen.ScreenHandler.SetEditMode(ptxtDescriptionLine2, mclsAppSettings.IniValues.DescriptionLine2Editable);
        ZallaFen.ScreenHandler.SetEditMode(pcmbMeasure, mclsAppSettings.IniValues.MeasureEditable);
      }
    }
  }

  /// <summary>
  /// The percentage is derived from the surcharge amount against the purchase price field. For
  /// example, 25 on 200 gives 12.5.
  /// </summary>
  private void DisplaySurchargeFromValue()
  {
    try
    {
      double dSurchargePerc = 0;
      double dSurcharge = ZallaFen.DataHandler.CDouble(ptxtSurcharge.Text);
      int iSalesPriceNetPlusSurcharge = ZallaFen.DataHandler.CInt(mPosDatas.GetValue("CalcNetPlusSurcharge"));
      if (mbUseSurchargeCalculation)
      {
        double dSalesPriceNet = ZallaFen.DataHandler.CDouble(ptxtPurchasePriceMisc1.Text);

        dSurchargePerc = ZallaFen.DataHandler.CDouble(dSurcharge / dSalesPriceNet * 100d);
        // A purchase price of 0 makes the division infinite or NaN. In that case the percentage
        // field keeps its previous value.
        if (!(double.IsNaN(dSurchargePerc)) && !double.IsInfinity(dSurchargePerc))
        {
          ptxtSurchargePercent.EditValue = dSurchargePerc;
        }
      }
    }
    catch (System.Exception exc)
    { mclsAppSettings.ExHandler.ShowException(exc); }
  }

  private void DisplayCurrentArticleListPrice()
  {
    //Listenpreis aus der Datenbank besorgen
    if (mclsArticles.Read(ptxtArticleNr.Text, ZallaFen.ExHandler.enuExHandling.SQLExceptions))
    {
      ptxtListPrice1.Text = ZallaFen.DataHandler.FormatValue(mclsArticles.ListPrice, enuSDTypeCodes.Currency);
      txtGrossWeightKg.Text = ZallaFen.DataHandler.FormatValue(mclsArticles.ParamString.GetValue("GrossWeightKg"), enuSDTypeCodes.Quantity);
      //Nettogewicht bei der Positionserfassung anzeigen
      txtNetWeightKg.Text = ZallaFen.DataHandler.FormatValue(mclsArticles.ParamString.GetValue("NetWeightKg"), enuSDTypeCodes.Quantity);
    }
    else
    {
      //Fehlermeldung unterdrücken, da auch bei Textpositionen keine Artikelnummer hinterlegt ist,
      //und trotzdem nicht auf den Hersteller zugefriffen werden kann
      ptxtListPrice1.Text = ZallaFen.DataHandler.FormatValue("0", enuSDTypeCodes.Currency);
      txtGrossWeightKg.Text = ZallaFen.DataHandler.FormatValue("0", enuSDTypeCodes.Quantity);
      //Nettogewicht bei der Positionserfassung anzeigen
      txtNetWeightKg.Text = ZallaFen.DataHandler.FormatValue("0", enuSDTypeCodes.Quantity);
    }
  }

  /// <summary>
  /// Gives the surcharge contained in the piece price. The base is the purchase price when the
  /// document's CalcNetPlusSurcharge is 0, and the sales price otherwise.
  /// </summary>
  private double SurchargeFromPiecePrice()
  {
    double dResult = 0;

    double dPiecePrice = ZallaFen.DataHandler.CDouble(ptxtPiecePrice.Text);

    //01.07.2015 #Bug 17103 Kalk. Zuschlagsbetrag bei Zuschlagsart Brutto berücksichtigen
    double dPurchasePriceMisc1 = ZallaFen.DataHandler.CDouble(ptxtPurchasePriceMisc1.EditValue);
    double dSalesPriceMisc1 = ZallaFen.DataHandler.CDouble(ptxtSalesPriceMisc1.EditValue);

    if (ZallaFen.DataHandler.CInt(mclsDocs.CalcNetPlusSurcharge) == 0)
    {
      dResult = dPiecePrice - dPurchasePriceMisc1;
    }
    else
    {
      dResult = dPiecePrice - dSalesPriceMisc1;
    }

    // Salary sum and additional costs are subtracted only when non-zero. For example, piece price
    // 150, base 100, salary 20 and costs 5 leave 25.
    if (ZallaFen.DataHandler.CDouble(txtLoanSum.Text) != 0)
    {
      dResult += ZallaFen.DataHandler.NegateValue(ZallaFen.DataHandler.CDouble(txtLoanSum.Text));
    }

    if (ZallaFen.DataHandler.CDouble(ptxtAdditionalCosts.Text) != 0)
    {
      dResult += ZallaFen.DataHandler.NegateValue(ZallaFen.DataHandler.CDouble(ptxtAdditionalCosts.Text));
    }

    return dResult;
  }

  private void ShowStockMessage()
  {
    try
    {
      int iIdDocType = ZallaFen.DataHandler.CInt(mclsDocs.IdDocType);
      // Stock warnings are limited to delivery note type 0025 and invoice type 0021, and to
      // articles that must have stock.
      if (iIdDocType == (int)SDDocumentTypeDef.enuDocumentTypes.DeliveryNote_0025 || iIdDocType == (int)SDDocumentTypeDef.enuDocumentTypes.Invoice_0021)
      {
        string sIdArticle = ptxtArticleNr.Text;
        //Und auslesen
        if (mclsArticles.Read(sIdArticle, ZallaFen.ExHandler.enuExHandling.SQLExceptions))
        {
          if (!ZallaFen.DataHandler.CBoolean(mclsArticles.MustHaveStock))
          {
            return;
          }

          System.Data.DataTable table;
          // The disposition table covers all companies or only the current one, depending on the
          // setting. Only its first row is evaluated.
          if (mclsAppSettings.IniValues.Program_StockUseAllCompanies)
          {
            table = mclsArticles.DispoTable(sIdArticle);
          }
          else
          {
            table = mclsArticles.DispoTable(sIdArticle, mclsAppSettings.IdCompany.ToString());
          }

          string sMsg = "";
          if (table.Rows.Count > 0)
          {
            double dblLaststockMessageValueStockValue = ZallaFen.DataHandler.CDouble(table.Rows[0]["SumStock"]);
            double dDispoStock = ZallaFen.DataHandler.CDouble(table.Rows[0]["DispStock"]);
            double dMinimumStock = ZallaFen.DataHandler.CDouble(table.Rows[0]["MinimumStock"]);

            //Prüfen, ob Lagerstand negativ ist, wenn ja, Hinweis ganz oben anzeigen
            if (dblLaststockMessageValueStockValue <= 0)
            {
              sMsg = "ACHTUNG:" + System.Environment.NewLine +
                "Durch diesen Vorgang wird der aktuelle Lagerstand negativ (" + dblLaststockMessageValueStockValue.ToString("0.00") + ")";
            }

            //Meldung für Lagerbestand mit disponiblem Bestand berechnen
            //Hier werden sämtliche Mengen berücksichtigt, für die noch kein Abgang
            //erfolgt ist, also noch verkaufbar sind.
            if (dDispoStock <= dMinimumStock)
            {
              if (string.IsNullOrEmpty(sMsg))
              {
                sMsg = "ACHTUNG:" + System.Environment.NewLine;
              }
              else
              {
                sMsg += System.Environment.NewLine + System.Environment.NewLine;
              }

              sMsg = sMsg + "Durch diesen Vorgang wird der aktuelle Mindestbestand unterschritten (" + dMinimumStock.ToString("0.00") + ")";
              sMsg = sMsg + System.Environment.NewLine + "Aktueller disponible Lagerbestand: " + dDispoStock.ToString("0.00");
            }
          }

          // No message appears when neither condition holds.
          if (!string.IsNullOrEmpty(sMsg))
          { mclsAppSettings.DisplayMessage(sMsg); }
        }
      }
    }
    catch (System.Exception)
    { }
  }
}
