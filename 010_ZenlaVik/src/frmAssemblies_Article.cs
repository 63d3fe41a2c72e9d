/*
 * A dialog for editing one article position, held as a DataRow, inside an assembly; the owner is
 * either an Articles table or a DocsMerchandise_Details_AssembliesHeader table, depending on the
 * constructor used. Load copies the row into the controls and, if the owner is updateable, lets
 * the user type or search for an article number. Typing sets a reread flag, and then Leave, Enter
 * or the search dialog call ReadAndDisplayArticle to fill the descriptions and measure from the
 * shared mclsArticles reader. OK validates the input, writes it back into the row, refreshes
 * prices from the article, computes position totals and sets OkClicked before closing. OkClicked
 * and PosDatas expose the result, and a drop-down menu opens stock, matrix and deeplink views for
 * the current number.
 */
using DevExpress.Skins;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZallaFen;
using ZallaFen.Controls.IO;
using System.ComponentModel;
using ZenlaVik.Tables;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using SDImages;


namespace ZenlaVik
{
  /// <summary>
  /// Zusammenfassung für frmAssemblies_Article.
  /// </summary>
  public class frmAssemblies_Article : DevExpress.XtraEditors.XtraForm  
  {
    #region Data

    private AppSettings mclsAppSettings;

    /// <summary>
    /// Set only by the first constructor; null means the form works on mclsDocsAssembly instead,
    /// and Load and ArticleSetEditMode branch on this null check.
    /// </summary>
    private ZenlaVik.Tables.Articles mclsAssembly;
    /// <summary>
    /// Article reader shared by lookup, the matrix menu item, OK and CancelEdit; it holds whichever
    /// article was read last.
    /// </summary>
    private Articles mclsArticles;
    private ZenlaVik.Tables.DocsMerchandise_Details_AssembliesHeader mclsDocsAssembly;

    /// <summary>
    /// The edited position; btnOk_Click replaces it with the row returned by AcceptDataRowFromForm,
    /// and PosDatas returns it.
    /// </summary>
    private DataRow mdrPos;

    /// <summary>
    /// Set only at the end of a successful btnOk_Click; CancelEdit uses it to close without asking.
    /// </summary>
    private bool mbOkClicked;
    /// <summary>
    /// True when the article number was typed or starts empty, so that leaving the field reloads
    /// the article; ReadAndDisplayArticle clears it.
    /// </summary>
    private bool mbReRead;

    /// <summary>
    /// Read in Load: when true, the quantity editor is disabled.
    /// </summary>
    public bool mbRunsInDemoMode = false;

    #region IDS-Xtraware
    private Label lblArtikelNr;
    private Label lblKurztext1;
    private SimpleButton btnOk;
    private SimpleButton btnCancel;
    private Label lblKurztext2;
    private SDTextBox ptxtArticleNr;
    private SDTextBox ptxtDescriptionLine1;
    private SDTextBox ptxtDescriptionLine2;
    private SimpleButton btnSearchArticle;
    private SDCalcEdit ptxtQuantity;
    private Label lblMenge;
    private ToolTipController toolTip1;
    private SDTextBox ptxtPieces;
    private GroupControl groupControlDatas;
    private SDComboBox pcmbMeasure;
    private DropDownButton btnAdditionalFunctions;
    private PopupMenu popupMenuAdditionalFunctions;
    private BarLargeButtonItem barItemDispo;
    private BarLargeButtonItem barItemMatrix;
    private BarLargeButtonItem barItemDeeplink;
    private BarManager barManagerAdditionalFunctions;
    private BarDockControl barDockControlTop;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarLargeButtonItem barItemStock;
    private System.ComponentModel.IContainer components;
    #endregion

    #endregion

    #region Constructor and Destructor
    /// <summary>
    /// SetFormValues runs before InitializeComponent and SetupForm runs after it; mclsDocsAssembly
    /// stays null on this path.
    /// </summary>
    public frmAssemblies_Article(AppSettings clsAppSettings, Tables.Articles clsAssembly, DataRow dr)
    {
      ///
      /// Unterstützung für Windows Form Designer
      ///
      this.mclsAppSettings = clsAppSettings;
      //
      mclsAppSettings.SetFormValues(this);

      InitializeComponent();
      mclsAppSettings.SetupForm(this);
      //
      this.mclsAssembly = clsAssembly;
      this.mdrPos = dr;

      this.mclsArticles = new Articles(mclsAppSettings.Connection);
    }


    /// <summary>
    /// Same sequence as the other constructor, but stores the header table and leaves mclsAssembly
    /// null.
    /// </summary>
    public frmAssemblies_Article(AppSettings clsAppSettings, Tables.DocsMerchandise_Details_AssembliesHeader clsAssembly, DataRow dr)
    {
      ///
      /// Unterstützung für Windows Form Designer
      ///
      this.mclsAppSettings = clsAppSettings;
      //
      mclsAppSettings.SetFormValues(this);

      InitializeComponent();
      mclsAppSettings.SetupForm(this);
      //
      this.mclsDocsAssembly = clsAssembly;
      this.mdrPos = dr;

      this.mclsArticles = new Articles(mclsAppSettings.Connection);
    }
    #endregion

    #region Properties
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
    #endregion

    #region "DevEpress Form Property Skins"

    protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
    {
      return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
    }
    #endregion


    #region Form Methods
    /// <summary>
    /// Returns whether closing may go on. It asks only when OK was not clicked and the article
    /// reader is updateable. Yes runs the OK handler and returns OkClicked, which stays false if
    /// that handler fails. No allows the close, and any other answer blocks it. If the dialog
    /// throws, the exception is shown and true is returned, because bResult is still true.
    /// </summary>
    private bool CancelEdit()
    {
      bool bResult = true;
      try
      {
        // Wenn der Artikel nicht geändert werden kann, dann hier ohne zu fragen schliessen
        if (this.OkClicked == false && this.mclsArticles.IsUpdateable == true)
        {
          switch (mclsAppSettings.ExHandler.DlgSaveChanges())
          {
            case DialogResult.Yes:
              btnOk.PerformClick();
              return this.OkClicked;

            case DialogResult.No:
              return true;
          }

          bResult = false;
        }
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
      }

      return bResult;
    }


    /// <summary>
    /// If the owning table, not the article, is updateable, the two description fields and the
    /// measure combo are passed false for edit mode. A non-updateable owner leaves them unchanged.
    /// </summary>
    private void ArticleSetEditMode()
    {
      if (this.mclsAssembly != null)
      {
        if (this.mclsAssembly.IsUpdateable)
        {
          ZallaFen.ScreenHandler.SetEditMode(this.ptxtDescriptionLine1, false);
          ZallaFen.ScreenHandler.SetEditMode(this.ptxtDescriptionLine2, false);
          ZallaFen.ScreenHandler.SetEditMode(this.pcmbMeasure, false);
        }
      }
      else if (this.mclsDocsAssembly.IsUpdateable)
      {
        ZallaFen.ScreenHandler.SetEditMode(this.ptxtDescriptionLine1, false);
        ZallaFen.ScreenHandler.SetEditMode(this.ptxtDescriptionLine2, false);
        ZallaFen.ScreenHandler.SetEditMode(this.pcmbMeasure, false);
      }
    }


    /// <summary>
    /// Reads the article typed in ptxtArticleNr. The read always throws on failure, so the catch
    /// applies the caller's iOnEx mode and returns false instead.
    /// </summary>
    private bool ReadAndDisplayArticle(ZallaFen.ExHandler.enuExHandling iOnEx)
    {
      try
      {
        this.mclsArticles.Read(this.ptxtArticleNr.Text, ZallaFen.ExHandler.enuExHandling.ThrowException);

        this.ptxtDescriptionLine1.Text = this.mclsArticles.DescriptionLine1.ToString();
        this.ptxtDescriptionLine2.Text = this.mclsArticles.DescriptionLine2.ToString();
        // Clearing the selection first lets the measure text be set freely rather than follow a
        // previous list entry.
        pcmbMeasure.SelectedIndex = -1;
        pcmbMeasure.Text = this.mclsArticles.PurchaseMeasure.ToString();

        // The field now matches a loaded article, so Leave will not reread until the text changes
        // again.
        this.mbReRead = false;

        ArticleSetEditMode();
        return true;
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
        return false;
      }
    }
    #endregion

    #region Dispose
    /// <summary>
    /// Die verwendeten Ressourcen bereinigen.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Fenstereinstellungen speichern
      this.mclsAppSettings.SetIniFormValues(this);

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

    #region Windows Form Designer generated code
    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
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
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      btnCancel = new DevExpress.XtraEditors.SimpleButton();
      btnOk = new DevExpress.XtraEditors.SimpleButton();
      lblArtikelNr = new System.Windows.Forms.Label();
      lblKurztext1 = new System.Windows.Forms.Label();
      lblKurztext2 = new System.Windows.Forms.Label();
      ptxtArticleNr = new ZallaFen.Controls.IO.SDTextBox();
      ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDTextBox();
      ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDTextBox();
      btnSearchArticle = new DevExpress.XtraEditors.SimpleButton();
      ptxtQuantity = new ZallaFen.Controls.IO.SDCalcEdit();
      lblMenge = new System.Windows.Forms.Label();
      toolTip1 = new DevExpress.Utils.ToolTipController(this.components);
      ptxtPieces = new ZallaFen.Controls.IO.SDTextBox();
      groupControlDatas = new DevExpress.XtraEditors.GroupControl();
      btnAdditionalFunctions = new DevExpress.XtraEditors.DropDownButton();
      popupMenuAdditionalFunctions = new DevExpress.XtraBars.PopupMenu(this.components);
      barItemDispo = new DevExpress.XtraBars.BarLargeButtonItem();
      barItemMatrix = new DevExpress.XtraBars.BarLargeButtonItem();
      barItemStock = new DevExpress.XtraBars.BarLargeButtonItem();
      barItemDeeplink = new DevExpress.XtraBars.BarLargeButtonItem();
      barManagerAdditionalFunctions = new DevExpress.XtraBars.BarManager(this.components);
      barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      pcmbMeasure = new ZallaFen.Controls.IO.SDComboBox();
      ((System.ComponentModel.ISupportInitialize)ptxtArticleNr.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)ptxtDescriptionLine1.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)ptxtDescriptionLine2.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)ptxtQuantity.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)ptxtPieces.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)groupControlDatas).BeginInit();
      groupControlDatas.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)popupMenuAdditionalFunctions).BeginInit();
      ((System.ComponentModel.ISupportInitialize)barManagerAdditionalFunctions).BeginInit();
      ((System.ComponentModel.ISupportInitialize)pcmbMeasure.Properties).BeginInit();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Location = new System.Drawing.Point(205, 217);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem1.Text = "Abbrechen";
      superToolTip1.Items.Add(toolTipTitleItem1);
      btnCancel.SuperTip = superToolTip1;
      btnCancel.TabIndex = 999;
      btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOk
      // 
      btnOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
      btnOk.Location = new System.Drawing.Point(159, 217);
      btnOk.Name = "btnOk";
      btnOk.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem2.Text = "Übernehmen";
      superToolTip2.Items.Add(toolTipTitleItem2);
      btnOk.SuperTip = superToolTip2;
      btnOk.TabIndex = 998;
      btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // lblArtikelNr
      // 
      lblArtikelNr.Location = new System.Drawing.Point(10, 26);
      lblArtikelNr.Name = "lblArtikelNr";
      lblArtikelNr.Size = new System.Drawing.Size(130, 17);
      lblArtikelNr.TabIndex = 2;
      lblArtikelNr.Text = "Artikel-Nr.";
      lblArtikelNr.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // lblKurztext1
      // 
      lblKurztext1.Location = new System.Drawing.Point(10, 71);
      lblKurztext1.Name = "lblKurztext1";
      lblKurztext1.Size = new System.Drawing.Size(130, 17);
      lblKurztext1.TabIndex = 4;
      lblKurztext1.Text = "Kurztext1";
      lblKurztext1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // lblKurztext2
      // 
      lblKurztext2.Location = new System.Drawing.Point(10, 112);
      lblKurztext2.Name = "lblKurztext2";
      lblKurztext2.Size = new System.Drawing.Size(130, 17);
      lblKurztext2.TabIndex = 7;
      lblKurztext2.Text = "Kurztext2";
      lblKurztext2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // ptxtArticleNr
      // 
      ptxtArticleNr.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
      ptxtArticleNr.DataField = "ArticleId";
      ptxtArticleNr.Location = new System.Drawing.Point(13, 48);
      ptxtArticleNr.MaxLength = 15;
      ptxtArticleNr.Name = "ptxtArticleNr";
      ptxtArticleNr.Properties.MaxLength = 15;
      ptxtArticleNr.Properties.NullValuePromptAlwaysVisible = false;
      ptxtArticleNr.Size = new System.Drawing.Size(127, 20);
      ptxtArticleNr.TabIndex = 0;
      ptxtArticleNr.TypeCode = 0;
      ptxtArticleNr.UseParentFont = true;
      ptxtArticleNr.TextChanged += new System.EventHandler(this.ptxtArticleNr_TextChanged);
      ptxtArticleNr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ptxtArticleNr_KeyPress);
      ptxtArticleNr.Leave += new System.EventHandler(this.ptxtArticleNr_Leave);
      // 
      // ptxtDescriptionLine1
      // 
      ptxtDescriptionLine1.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
      ptxtDescriptionLine1.DataField = "DescriptionLine1";
      ptxtDescriptionLine1.Location = new System.Drawing.Point(13, 90);
      ptxtDescriptionLine1.MaxLength = 40;
      ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
      ptxtDescriptionLine1.Properties.MaxLength = 40;
      ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
      ptxtDescriptionLine1.Size = new System.Drawing.Size(215, 20);
      ptxtDescriptionLine1.TabIndex = 2;
      ptxtDescriptionLine1.TypeCode = 0;
      ptxtDescriptionLine1.UseParentFont = true;
      // 
      // ptxtDescriptionLine2
      // 
      ptxtDescriptionLine2.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
      ptxtDescriptionLine2.DataField = "DescriptionLine2";
      ptxtDescriptionLine2.Location = new System.Drawing.Point(13, 133);
      ptxtDescriptionLine2.MaxLength = 40;
      ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
      ptxtDescriptionLine2.Properties.MaxLength = 40;
      ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
      ptxtDescriptionLine2.Size = new System.Drawing.Size(215, 20);
      ptxtDescriptionLine2.TabIndex = 3;
      ptxtDescriptionLine2.TypeCode = 0;
      ptxtDescriptionLine2.UseParentFont = true;
      // 
      // btnSearchArticle
      // 
      btnSearchArticle.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
      btnSearchArticle.Location = new System.Drawing.Point(146, 48);
      btnSearchArticle.Name = "btnSearchArticle";
      btnSearchArticle.Size = new System.Drawing.Size(20, 20);
      toolTipTitleItem3.Text = "Artikel suchen";
      superToolTip3.Items.Add(toolTipTitleItem3);
      btnSearchArticle.SuperTip = superToolTip3;
      btnSearchArticle.TabIndex = 1;
      btnSearchArticle.TabStop = false;
      btnSearchArticle.Text = "...";
      btnSearchArticle.Click += new System.EventHandler(this.btnSearchArticle_Click);
      // 
      // ptxtQuantity
      // 
      ptxtQuantity.DataField = "Quantity";
      ptxtQuantity.Location = new System.Drawing.Point(13, 178);
      ptxtQuantity.MaxLength = 0;
      ptxtQuantity.Name = "ptxtQuantity";
      ptxtQuantity.Properties.Appearance.Options.UseTextOptions = true;
      ptxtQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      ptxtQuantity.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
      ptxtQuantity.Size = new System.Drawing.Size(67, 20);
      ptxtQuantity.TabIndex = 5;
      ptxtQuantity.TypeCode = 0;
      ptxtQuantity.UseParentFont = true;
      // 
      // lblMenge
      // 
      lblMenge.Location = new System.Drawing.Point(10, 155);
      lblMenge.Name = "lblMenge";
      lblMenge.Size = new System.Drawing.Size(130, 17);
      lblMenge.TabIndex = 11;
      lblMenge.Text = "Menge";
      lblMenge.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // toolTip1
      // 
      toolTip1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      // 
      // ptxtPieces
      // 
      ptxtPieces.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
      ptxtPieces.DataField = "Pieces";
      ptxtPieces.Location = new System.Drawing.Point(172, 178);
      ptxtPieces.MaxLength = 0;
      ptxtPieces.Name = "ptxtPieces";
      ptxtPieces.Properties.Appearance.Options.UseTextOptions = true;
      ptxtPieces.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      ptxtPieces.Properties.NullValuePromptAlwaysVisible = false;
      ptxtPieces.Size = new System.Drawing.Size(56, 20);
      ptxtPieces.TabIndex = 4;
      ptxtPieces.TypeCode = 0;
      ptxtPieces.UseParentFont = true;
      ptxtPieces.Visible = false;
      // 
      // groupControlDatas
      // 
      groupControlDatas.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
      groupControlDatas.AppearanceCaption.Options.UseFont = true;
      groupControlDatas.AppearanceCaption.Options.UseTextOptions = true;
      groupControlDatas.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      groupControlDatas.Controls.Add(btnAdditionalFunctions);
      groupControlDatas.Controls.Add(pcmbMeasure);
      groupControlDatas.Controls.Add(lblArtikelNr);
      groupControlDatas.Controls.Add(btnSearchArticle);
      groupControlDatas.Controls.Add(ptxtArticleNr);
      groupControlDatas.Controls.Add(lblKurztext1);
      groupControlDatas.Controls.Add(ptxtDescriptionLine1);
      groupControlDatas.Controls.Add(ptxtPieces);
      groupControlDatas.Controls.Add(lblKurztext2);
      groupControlDatas.Controls.Add(ptxtDescriptionLine2);
      groupControlDatas.Controls.Add(ptxtQuantity);
      groupControlDatas.Controls.Add(lblMenge);
      groupControlDatas.Location = new System.Drawing.Point(1, 2);
      groupControlDatas.Name = "groupControlDatas";
      groupControlDatas.Size = new System.Drawing.Size(246, 212);
      groupControlDatas.TabIndex = 1;
      groupControlDatas.Text = "Daten";
      // 
      // btnAdditionalFunctions
      // 
      btnAdditionalFunctions.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
      btnAdditionalFunctions.DropDownControl = popupMenuAdditionalFunctions;
      btnAdditionalFunctions.Location = new System.Drawing.Point(172, 48);
      btnAdditionalFunctions.Name = "btnAdditionalFunctions";
      btnAdditionalFunctions.Size = new System.Drawing.Size(56, 20);
      toolTipTitleItem4.Text = "Zusätzliche Funktionen";
      superToolTip4.Items.Add(toolTipTitleItem4);
      btnAdditionalFunctions.SuperTip = superToolTip4;
      btnAdditionalFunctions.TabIndex = 912;
      btnAdditionalFunctions.Click += new System.EventHandler(this.btnAdditionalFunctions_Click);
      // 
      // popupMenuAdditionalFunctions
      // 
      popupMenuAdditionalFunctions.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(barItemDispo),
            new LinkPersistInfo(barItemMatrix),
            new LinkPersistInfo(barItemStock),
            new LinkPersistInfo(barItemDeeplink, true)});
      popupMenuAdditionalFunctions.Manager = barManagerAdditionalFunctions;
      popupMenuAdditionalFunctions.Name = "popupMenuAdditionalFunctions";
      // 
      // barItemDispo
      // 
      barItemDispo.Caption = "Lager - Dispo";
      barItemDispo.Id = 2;
      barItemDispo.Name = "barItemDispo";
      barItemDispo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDispo_ItemClick);
      // 
      // barItemMatrix
      // 
      barItemMatrix.Caption = "Verbrauchsmatrix";
      barItemMatrix.Id = 3;
      barItemMatrix.Name = "barItemMatrix";
      barItemMatrix.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemMatrix_ItemClick);
      // 
      // barItemStock
      // 
      barItemStock.Caption = "Lagerstände";
      barItemStock.Id = 5;
      barItemStock.Name = "barItemStock";
      barItemStock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStock_ItemClick);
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
      barItemDeeplink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDeeplink_ItemClick);
      // 
      // barManagerAdditionalFunctions
      // 
      barManagerAdditionalFunctions.DockControls.Add(barDockControlTop);
      barManagerAdditionalFunctions.DockControls.Add(barDockControlBottom);
      barManagerAdditionalFunctions.DockControls.Add(barDockControlLeft);
      barManagerAdditionalFunctions.DockControls.Add(barDockControlRight);
      barManagerAdditionalFunctions.Form = this;
      barManagerAdditionalFunctions.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            barItemDispo,
            barItemMatrix,
            barItemDeeplink,
            barItemStock});
      barManagerAdditionalFunctions.MaxItemId = 6;
      // 
      // pcmbMeasure
      // 
      pcmbMeasure.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
      pcmbMeasure.DataField = "Measure";
      pcmbMeasure.DataSource = null;
      pcmbMeasure.DisplayMember = "";
      pcmbMeasure.EditValueAsSelected = false;
      pcmbMeasure.Location = new System.Drawing.Point(90, 178);
      pcmbMeasure.MaxLength = 0;
      pcmbMeasure.Name = "pcmbMeasure";
      pcmbMeasure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      pcmbMeasure.ReadOnly = false;
      pcmbMeasure.Size = new System.Drawing.Size(76, 20);
      pcmbMeasure.TabIndex = 6;
      pcmbMeasure.TypeCode = 0;
      pcmbMeasure.UseParentFont = true;
      pcmbMeasure.ValueMember = "";
      // 
      // frmAssemblies_Article
      // 
      this.ClientSize = new System.Drawing.Size(249, 262);
      Controls.Add(this.groupControlDatas);
      this.Controls.Add(btnCancel);
      this.Controls.Add(btnOk);
      Controls.Add(this.barDockControlLeft);
      Controls.Add(this.barDockControlRight);
      Controls.Add(this.barDockControlBottom);
      Controls.Add(this.barDockControlTop);
      KeyPreview = true;
      this.Name = "frmAssemblies_Article";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Artikel";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.frmAssemblies_Article_Closing);
      this.Load += new System.EventHandler(this.frmAssemblies_Article_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAssemblies_Article_HelpRequested);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAssemblies_Article_KeyDown);
      ((System.ComponentModel.ISupportInitialize)ptxtArticleNr.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)ptxtDescriptionLine1.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)ptxtDescriptionLine2.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)ptxtQuantity.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)ptxtPieces.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)groupControlDatas).EndInit();
      groupControlDatas.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)popupMenuAdditionalFunctions).EndInit();
      ((System.ComponentModel.ISupportInitialize)barManagerAdditionalFunctions).EndInit();
      ((System.ComponentModel.ISupportInitialize)pcmbMeasure.Properties).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    #region Form Events
    private void frmAssemblies_Article_Load(object sender, EventArgs e)
    {
      try
      {
        int iLen;
        // Field length comes from the article table's ID column and is applied to both MaxLength
        // settings of the editor.
        iLen = mclsArticles.FieldMaxLength("ID");
        ptxtArticleNr.MaxLength = iLen;
        ptxtArticleNr.Properties.MaxLength = iLen;

        if (this.mclsAssembly != null)
        {
          if (this.mclsAssembly.IsUpdateable)
          {
            ptxtPieces.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.Int);
            ptxtQuantity.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.Decimal);
            pcmbMeasure.SelectedIndex = -1;
            ZallaFen.ScreenHandler.DisplayDataRowAtForm(this, mdrPos);
            this.ptxtQuantity.Enabled = !mbRunsInDemoMode;

            // No article yet: the label becomes a search prompt and mbReRead makes the first Leave
            // look the text up.
            if (this.ptxtArticleNr.Text == "")
            {
              lblArtikelNr.Text = "Suchfeld";
              mbReRead = true;
            }

            toolTip1.SetToolTip(ptxtArticleNr, mclsAppSettings.ToolTipSearchWithStrgF);

            ArticleSetEditMode();
            ptxtArticleNr.Focus();
          }
          else
          {
            // Read-only owner: the row is still shown, but the whole form is locked and the OK and
            // search buttons are hidden.
            ZallaFen.ScreenHandler.DisplayDataRowAtForm(this, mdrPos);
            ZallaFen.ScreenHandler.SetEditMode(this, false);
            btnOk.Visible = false;
            btnSearchArticle.Visible = false;
          }
        }
        else if (this.mclsDocsAssembly.IsUpdateable)
        {
          ptxtPieces.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.Int);
          ptxtQuantity.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.Decimal);
          pcmbMeasure.SelectedIndex = -1;
          ZallaFen.ScreenHandler.DisplayDataRowAtForm(this, mdrPos);
          this.ptxtQuantity.Enabled = !mbRunsInDemoMode;

          if (this.ptxtArticleNr.Text == "")
          {
            lblArtikelNr.Text = "Suchfeld";
            mbReRead = true;
          }

          toolTip1.SetToolTip(ptxtArticleNr, mclsAppSettings.ToolTipSearchWithStrgF);

          ArticleSetEditMode();
          ptxtArticleNr.Focus();
        }
        else
        {
          ZallaFen.ScreenHandler.DisplayDataRowAtForm(this, mdrPos);
          ZallaFen.ScreenHandler.SetEditMode(this, false);
          btnOk.Visible = false;
          btnSearchArticle.Visible = false;
        }

        // Imageliste zuweisen - und Standardbild defnieniren
        barManagerAdditionalFunctions.Images = mclsAppSettings.ImageList16;

        barItemDeeplink.ImageIndex = ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 61);

        // The deeplink item stays visible only for admins or users holding the
        // mnuInventory_ArticleDispo menu permission.
        if (!this.mclsAppSettings.UserIsAdmin && !mclsAppSettings.UserHasPermission("MENU", "mnuInventory_ArticleDispo"))
        {
          barItemDeeplink.Visibility = BarItemVisibility.Never;
        }

        // Individuallösung nach dem Öffnen aufrufen
        mclsAppSettings.IndivAfterOpen(this, true);

      }
      catch (Exception ex)
      {
        // Any load failure is handed to HandleException with the Cancel mode.
        mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.Cancel);
      }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void ptxtArticleNr_Leave(object sender, EventArgs e)
    {
      // Acts only after typing (mbReRead) and on a non-empty number. Lookup errors are suppressed
      // with NoEx, and a failed lookup opens the search dialog prefilled with the typed text.
      if (this.mbReRead && this.ptxtArticleNr.Focused && string.Compare(this.ptxtArticleNr.Text, "", false) != 0)
      {
        if (ReadAndDisplayArticle(ZallaFen.ExHandler.enuExHandling.NoEx))
        {
          lblArtikelNr.Text = "Artikel-Nr.";
        }
        else
        {
          btnSearchArticle.PerformClick();
        }
      }
    }

    private void ptxtArticleNr_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Enter drücken:
      if (e.KeyChar == (char)13)
      {
        if (this.ptxtArticleNr.Focused && string.Compare(this.ptxtArticleNr.Text, "", false) != 0)
        {
          if (ReadAndDisplayArticle(ZallaFen.ExHandler.enuExHandling.NoEx))
          {
            lblArtikelNr.Text = "Artikel-Nr.";
          }
          else
          {
            btnSearchArticle.PerformClick();
          }
        }

        e.Handled = true;
      }
    }

    private void btnSearchArticle_Click(object sender, EventArgs e)
    {
      try
      {
        // The current text is passed as the default search value, and an empty SelectedID after
        // the modal search leaves the form unchanged.
        frmArticlesSearching pfrmSearching = new frmArticlesSearching(mclsAppSettings, true);

        pfrmSearching.msDefaultValue = this.ptxtArticleNr.Text;
        pfrmSearching.ShowDialog();
        string myID = pfrmSearching.SelectedID;
        pfrmSearching.Dispose();

        if (!string.IsNullOrEmpty(myID))
        {
          this.ptxtArticleNr.Text = myID;
          // Here a failed read throws into the catch below and is shown to the user.
          ReadAndDisplayArticle(ZallaFen.ExHandler.enuExHandling.ThrowException);
          // Focus moves to the first editable field: description 1, then description 2, otherwise
          // quantity.
          if (ZallaFen.ScreenHandler.IsEditable(this.ptxtDescriptionLine1))
          {
            this.ptxtDescriptionLine1.Focus();
          }
          else if (ZallaFen.ScreenHandler.IsEditable(this.ptxtDescriptionLine2))
          {
            this.ptxtDescriptionLine2.Focus();
          }
          else
          {
            this.ptxtQuantity.Focus();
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
      // Only user typing counts, since focus is required; stale descriptions are cleared and the
      // next Leave or Enter rereads.
      if (this.ptxtArticleNr.Focused)
      {
        this.ptxtDescriptionLine1.Text = "";
        this.ptxtDescriptionLine2.Text = "";
        ArticleSetEditMode();
        mbReRead = true;
      }
    }

    /// <summary>
    /// KeyPreview is set, so these shortcuts work from any control. Ctrl+S and Page Down trigger
    /// OK, while Ctrl+F and F2 open the search.
    /// </summary>
    private void frmAssemblies_Article_KeyDown(object sender, KeyEventArgs e)
    {
      if ((e.KeyCode == Keys.S) && e.Control)
      {
        this.btnOk.PerformClick();
        e.Handled = true;
      }

      if ((e.KeyCode == Keys.Next))
      {
        this.btnOk.PerformClick();
        e.Handled = true;
      }

      if ((e.KeyCode == Keys.F) && e.Control || (e.KeyCode == Keys.F2))
      {
        this.btnSearchArticle.PerformClick();
      }
    }

    private void frmAssemblies_Article_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Hilfe anzeigen
      AppRoutines.DisplayHelp(this, "stamm_stuecklisten.htm");
      hlpevent.Handled = true;
    }

    private void barItemDispo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      try
      {
        string strArticle = this.ptxtArticleNr.Text;
        // With an empty number nothing opens; the detail view may open documents.
        if (strArticle != "")
        {
          frmArticleDispo_Details frmPos = new frmArticleDispo_Details(mclsAppSettings, strArticle);
          frmPos.mbCanOpenDocs = true;
          frmPos.ShowDialog();
          frmPos.Dispose();
        }
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
      }
    }

    private void barItemMatrix_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      try
      {
        // The article is read here only if nothing is loaded yet, and the matrix opens only if
        // that read succeeds.
        if (mclsArticles.IsNothing)
        {
          mclsArticles.Read(ptxtArticleNr.Text, ZallaFen.ExHandler.enuExHandling.NoEx);
        }

        if (mclsArticles.IsNothing)
        {
          return;
        }

        frmArticles_Matrix frmDialog = new frmArticles_Matrix(mclsAppSettings, mclsArticles);
        frmDialog.ShowDialog();
        frmDialog.Dispose();
      }
      catch (Exception ex)
      {
        // The handler is given the ThrowException mode for this failure.
        mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ThrowException);
      }
    }

    private void barItemDeeplink_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      try
      {
        string strArticle = this.ptxtArticleNr.Text;
        // Does nothing for an empty article number.
        if (strArticle != "")
        {
          AppRoutines.ArticleDeeplink(strArticle, mclsAppSettings);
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
        string strArticle = this.ptxtArticleNr.Text;
        if (strArticle != "")
        {
          AppRoutines.ShowArticleStock(mclsAppSettings, strArticle, this.Handle);
        }
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ThrowException);
      }

    }
    #endregion

    private void btnAdditionalFunctions_Click(object sender, EventArgs e)
    {
      btnAdditionalFunctions.ShowDropDown();
    }

    private void frmAssemblies_Article_Closing(object sender, CancelEventArgs e)
    {
      // Cancelling the Closing event keeps the form open whenever CancelEdit returns false.
      e.Cancel = !CancelEdit();
    }

    #region Button Events
    private void btnOk_Click(object sender, EventArgs e)
    {
      try
      {
        // Input is validated and copied into mdrPos before the article is read by the row's
        // ArticleId.
        ZallaFen.ScreenHandler.CheckInput(this);
        mdrPos = ZallaFen.ScreenHandler.AcceptDataRowFromForm(this, mdrPos);

        if (this.mclsArticles.Read(mdrPos["ArticleId"].ToString(), ZallaFen.ExHandler.enuExHandling.NoEx))
        {
          // Prices are copied from the article only when the reader reports no unsaved changes. If
          // the read fails, no prices are recalculated, but OK still counts as clicked and the
          // form closes.
          if (!this.mclsArticles.IsModified)
          {
            // Falls in der Tabelle DocsMerchandise_Details_AssembliesHeader noch die Preisfelder fehlen, diese mit einfügen
            if (!mdrPos.Table.Columns.Contains("SalesPriceFixed"))
            {
              DataColumn dc = new DataColumn();
              dc.DataType = Type.GetType("System.Decimal");
              dc.ColumnName = "SalesPriceFixed";
              mdrPos.Table.Columns.Add(dc);
            }
            // A null fixed price stores 0 and leaves SalesPrice untouched; otherwise both columns
            // get the fixed price.
            if (this.mclsArticles.SalesPriceFixed == null)
            {
              mdrPos["SalesPriceFixed"] = 0;
            }
            else
            {
              mdrPos["SalesPriceFixed"] = this.mclsArticles.SalesPriceFixed;
              mdrPos["SalesPrice"] = this.mclsArticles.SalesPriceFixed;
            }
            if (this.mclsArticles.PurchasePrice == null)
            {
              mdrPos["PurchasePrice"] = 0;
            }
            else
            {
              mdrPos["PurchasePrice"] = this.mclsArticles.PurchasePrice;
            }
            mdrPos["Measure"] = this.mclsArticles.PurchaseMeasure.ToString();
            mdrPos["PurchasePriceUnit"] = this.mclsArticles.PurchasePriceUnit.ToString();
          }

          // Position price = Pieces × Quantity ÷ PurchasePriceUnit × unit price. For example,
          // Pieces 2, Quantity 3, price unit 100 and purchase price 50 give 2 × 3 ÷ 100 × 50 = 3.
          // The sales line uses SalesPriceFixed the same way.
          mdrPos["PurchasePosPrice"] = DataHandler.CDouble(mdrPos["Pieces"]) * DataHandler.CDouble(mdrPos["Quantity"]) / DataHandler.CDouble(this.mclsArticles.PurchasePriceUnit) * DataHandler.CDouble(mdrPos["PurchasePrice"]);
          mdrPos["SalesPosPrice"] = DataHandler.CDouble(mdrPos["Pieces"]) * DataHandler.CDouble(mdrPos["Quantity"]) / DataHandler.CDouble(this.mclsArticles.PurchasePriceUnit) * DataHandler.CDouble(mdrPos["SalesPriceFixed"]);

        }

        // This is reached only without an exception; on failure the error is shown, the dialog
        // stays open and OkClicked stays false.
        this.mbOkClicked = true;
        this.Close();
      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
      }
    }
    #endregion
  }
}
