/*
 * Edits one price-list position held in a DataRow. On load the row is shown in the controls, and
 * the user then chooses either a sales rebate group or an article, plus a rebate kind and an
 * amount. On OK the entries are written back into the row, and OkClicked tells the caller the row
 * was accepted. Changes to the rebate kind, the amount or the article id all go through
 * ReadAndDisplayArticle. That method refreshes the article description and, for kind 2 with an
 * article chosen, shows the purchase price before and after the markup. mbReRead holds off reading
 * a typed article id until the field loses focus.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;
using ZenlaVik.Tables;
using DevExpress.XtraBars;

namespace ZenlaVik
{
    public class frmPriceLists_Details : DevExpress.XtraEditors.XtraForm
    {
        private AppSettings mclsAppSettings;
        private PriceLists mclsPriceLists;
        private Articles mclsArticles;
        private RebatGroups mclsRebatGroups;
        /// <summary>
        /// The position being edited. On OK it is replaced by the row that AcceptDataRowFromForm
        /// returns, and callers read it back through PosDatas.
        /// </summary>
        private DataRow mdrPos;
        /// <summary>
        /// Set only at the end of a successful btnOk_Click, after the row has been filled; Cancel
        /// and closing the window leave it false.
        /// </summary>
        private bool mbOkClicked;
        /// <summary>
        /// True once the user has typed in the article id field. A successful ReadAndDisplayArticle
        /// clears it, so leaving the field re-reads the article only after an edit.
        /// </summary>
        private bool mbReRead;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtAmount;
        private System.Windows.Forms.Panel pnlChoice;
        private ZallaFen.Controls.IO.SDTextBox ptxtIdArticle;
        private DevExpress.XtraEditors.SimpleButton btnSearchArticle;
        private ZallaFen.Controls.IO.SDComboBox pcmbIdSalesRebatGroup;
        private System.Windows.Forms.Label lblArticleDescription1;
        private System.Windows.Forms.Label lblArticleDescription2;
        private ZallaFen.Controls.IO.SDComboBox pcmbKindOfRebats;
        private DevExpress.Utils.ToolTipController toolTip1;
        private DevExpress.XtraEditors.RadioGroup radioGroupAuswahl;
        private ZallaFen.Controls.IO.SDTextBox ptxtPurchasePrice;
        private ZallaFen.Controls.IO.SDTextBox ptxtNewPurchasePrice;
        private DevExpress.XtraEditors.LabelControl lblPurchasePrice;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.Panel pnlPrice;
        private DevExpress.XtraEditors.DropDownButton btnAdditionalFunctions;
        private DevExpress.XtraBars.PopupMenu popupMenuAdditionalFunctions;
        private DevExpress.XtraBars.BarLargeButtonItem barItemDispo;
        private DevExpress.XtraBars.BarLargeButtonItem barItemStock;
        private DevExpress.XtraBars.BarLargeButtonItem barItemMatrix;
        private DevExpress.XtraBars.BarLargeButtonItem barItemDeeplink;
        private DevExpress.XtraBars.BarManager barManagerAdditionalFunctions;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// SetFormValues runs before InitializeComponent and SetupForm after it. Both combos are
        /// filled here, before Load calls DisplayDataRowAtForm, so the row's rebate kind and group
        /// values have entries to select.
        /// </summary>
        public frmPriceLists_Details(AppSettings clsX, PriceLists clsPriceList, DataRow dr)
        {
            this.mclsAppSettings = clsX;
            this.mclsAppSettings.SetFormValues(this);

            this.InitializeComponent();

            this.mclsAppSettings.SetupForm(this);

            mdrPos = dr;

            this.mclsPriceLists = clsPriceList;
            this.mclsPriceLists.FillComboKindOfRebats(this.pcmbKindOfRebats);
            this.mclsRebatGroups = new RebatGroups(clsX.Connection);
            this.mclsArticles = new Articles(clsX.Connection);
            this.mclsRebatGroups.FillListControl(mclsRebatGroups.TypeSales, this.pcmbIdSalesRebatGroup);
        }

        /// <summary>
        /// After OK this is the row returned by AcceptDataRowFromForm, with exactly one of
        /// IdArticle and IdSalesRebatGroup cleared.
        /// </summary>
        public DataRow PosDatas
        {
            get { return this.mdrPos; }
        }

        public bool OkClicked
        {
            get { return this.mbOkClicked; }
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Clears both price boxes before reading, so a failed read leaves them empty rather than
        /// showing a previous article. The read uses Halt, but any exception is caught here and
        /// handled with the caller's iOnEx. It returns false on failure, and then mbReRead stays
        /// set.
        /// </summary>
        private bool ReadAndDisplayArticle(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                //Artikel aktualisieren
                ptxtPurchasePrice.Text = "";
                ptxtNewPurchasePrice.Text = "";
                mclsArticles.Read(ptxtIdArticle.Text, ExHandler.enuExHandling.Halt);
                lblArticleDescription1.Text = mclsArticles.DescriptionLine1.ToString();
                lblArticleDescription2.Text = mclsArticles.DescriptionLine2.ToString();

                // Same condition as SetPriceVisibility, so prices are filled only when the panel
                // is shown. Example: purchase price 10.00 and amount 25 give 10 * (1 + 25 / 100) =
                // 12.50 as the new price.
                if (DataHandler.CInt(pcmbKindOfRebats.SelectedValue) == 2 && radioGroupAuswahl.SelectedIndex != 0)//Aufschalg auf EK
                {
                    ptxtPurchasePrice.Text = ZallaFen.DataHandler.FormatPrice(DataHandler.CDouble(mclsArticles.PurchasePrice), 2);
                    ptxtNewPurchasePrice.Text = DataHandler.FormatPrice((DataHandler.CDouble(mclsArticles.PurchasePrice) * (1 + (DataHandler.CDouble(ptxtAmount.Text) / 100))), 2);
                }
                mbReRead = false;
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// The panel is hidden first, so it stays hidden if reading the combo value throws.
        /// </summary>
        private void SetPriceVisibility()
        {
            pnlPrice.Visible = false;

            try
            {
                if (DataHandler.CInt(pcmbKindOfRebats.SelectedValue) == 2 && radioGroupAuswahl.SelectedIndex != 0)//Aufschalg auf EK
                {
                    pnlPrice.Visible = true;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Index 0 enables only the rebate group combo. Index 1 enables the article id field, the
        /// search button and the extra-functions button. For a list that is not updateable this is
        /// skipped, since Load has already switched the form out of edit mode.
        /// </summary>
        private void Selection_Changed()
        {
            try
            {
                this.SetPriceVisibility();

                if (this.mclsPriceLists.IsUpdateable)
                {
                    pcmbIdSalesRebatGroup.Enabled = (radioGroupAuswahl.SelectedIndex == 0);
                    ptxtIdArticle.Enabled = (radioGroupAuswahl.SelectedIndex == 1);
                    btnSearchArticle.Enabled = (radioGroupAuswahl.SelectedIndex == 1);
                    btnAdditionalFunctions.Enabled = (radioGroupAuswahl.SelectedIndex == 1);
                }

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// SetIniFormValues runs on every Dispose call, whether or not disposing is true, and
        /// before the components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtAmount = new ZallaFen.Controls.IO.SDCalcEdit();
            this.pcmbKindOfRebats = new ZallaFen.Controls.IO.SDComboBox();
            this.pnlChoice = new System.Windows.Forms.Panel();
            this.radioGroupAuswahl = new DevExpress.XtraEditors.RadioGroup();
            this.lblArticleDescription2 = new System.Windows.Forms.Label();
            this.btnAdditionalFunctions = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuAdditionalFunctions = new DevExpress.XtraBars.PopupMenu();
            this.barItemDispo = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemMatrix = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemStock = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemDeeplink = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barManagerAdditionalFunctions = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.lblArticleDescription1 = new System.Windows.Forms.Label();
            this.ptxtIdArticle = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearchArticle = new DevExpress.XtraEditors.SimpleButton();
            this.pcmbIdSalesRebatGroup = new ZallaFen.Controls.IO.SDComboBox();
            this.toolTip1 = new DevExpress.Utils.ToolTipController();
            this.ptxtPurchasePrice = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtNewPurchasePrice = new ZallaFen.Controls.IO.SDTextBox();
            this.lblPurchasePrice = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pnlPrice = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbKindOfRebats.Properties)).BeginInit();
            this.pnlChoice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAuswahl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdArticle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbIdSalesRebatGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtNewPurchasePrice.Properties)).BeginInit();
            this.pnlPrice.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(386, 186);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 999;
            this.btnCancel.TabStop = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(340, 186);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnOk.SuperTip = superToolTip2;
            this.btnOk.TabIndex = 998;
            this.btnOk.TabStop = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ptxtAmount
            // 
            this.ptxtAmount.DataField = "Amount";
            this.ptxtAmount.Location = new System.Drawing.Point(200, 117);
            this.ptxtAmount.MaxLength = 40;
            this.ptxtAmount.Name = "ptxtAmount";
            this.ptxtAmount.Properties.Appearance.Options.UseFont = true;
            this.ptxtAmount.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtAmount.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtAmount.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtAmount.Properties.MaxLength = 40;
            this.ptxtAmount.Size = new System.Drawing.Size(50, 21);
            this.ptxtAmount.TabIndex = 6;
            this.ptxtAmount.TypeCode = 0;
            this.ptxtAmount.EditValueChanged += new System.EventHandler(this.ptxtAmount_EditValueChanged);
            // 
            // pcmbKindOfRebats
            // 
            this.pcmbKindOfRebats.DataField = "KindOfRebat";
            this.pcmbKindOfRebats.DataSource = null;
            this.pcmbKindOfRebats.DisplayMember = "";
            this.pcmbKindOfRebats.EditValueAsSelected = false;
            this.pcmbKindOfRebats.Location = new System.Drawing.Point(8, 117);
            this.pcmbKindOfRebats.MaxLength = 0;
            this.pcmbKindOfRebats.Name = "pcmbKindOfRebats";
            this.pcmbKindOfRebats.Properties.Appearance.Options.UseFont = true;
            this.pcmbKindOfRebats.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbKindOfRebats.ReadOnly = false;
            this.pcmbKindOfRebats.Size = new System.Drawing.Size(184, 21);
            this.pcmbKindOfRebats.TabIndex = 5;
            this.pcmbKindOfRebats.TypeCode = 0;
            this.pcmbKindOfRebats.ValueMember = "";
            this.pcmbKindOfRebats.SelectedIndexChanged += new System.EventHandler(this.pcmbKindOfRebats_SelectedIndexChanged);
            // 
            // pnlChoice
            // 
            this.pnlChoice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlChoice.Controls.Add(this.radioGroupAuswahl);
            this.pnlChoice.Controls.Add(this.lblArticleDescription2);
            this.pnlChoice.Controls.Add(this.btnAdditionalFunctions);
            this.pnlChoice.Controls.Add(this.lblArticleDescription1);
            this.pnlChoice.Controls.Add(this.ptxtIdArticle);
            this.pnlChoice.Controls.Add(this.btnSearchArticle);
            this.pnlChoice.Controls.Add(this.pcmbIdSalesRebatGroup);
            this.pnlChoice.Location = new System.Drawing.Point(0, 2);
            this.pnlChoice.Name = "pnlChoice";
            this.pnlChoice.Size = new System.Drawing.Size(431, 108);
            this.pnlChoice.TabIndex = 0;
            // 
            // radioGroupAuswahl
            // 
            this.radioGroupAuswahl.EditValue = 0;
            this.radioGroupAuswahl.Location = new System.Drawing.Point(12, 9);
            this.radioGroupAuswahl.Name = "radioGroupAuswahl";
            this.radioGroupAuswahl.Properties.Appearance.Options.UseFont = true;
            this.radioGroupAuswahl.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Verkaufsrabattgruppe"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Artikel - Nr.")});
            this.radioGroupAuswahl.Size = new System.Drawing.Size(139, 49);
            this.radioGroupAuswahl.TabIndex = 20;
            this.radioGroupAuswahl.SelectedIndexChanged += new System.EventHandler(this.radioGroupAuswahl_SelectedIndexChanged);
            // 
            // lblArticleDescription2
            // 
            this.lblArticleDescription2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblArticleDescription2.Location = new System.Drawing.Point(28, 84);
            this.lblArticleDescription2.Name = "lblArticleDescription2";
            this.lblArticleDescription2.Size = new System.Drawing.Size(284, 18);
            this.lblArticleDescription2.TabIndex = 19;
            // 
            // btnAdditionalFunctions
            // 
            this.btnAdditionalFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdditionalFunctions.DropDownControl = this.popupMenuAdditionalFunctions;
            this.btnAdditionalFunctions.Location = new System.Drawing.Point(340, 36);
            this.btnAdditionalFunctions.Name = "btnAdditionalFunctions";
            this.btnAdditionalFunctions.Size = new System.Drawing.Size(86, 20);
            toolTipTitleItem3.Text = "Zusätzliche Funktionen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnAdditionalFunctions.SuperTip = superToolTip3;
            this.btnAdditionalFunctions.TabIndex = 912;
            this.btnAdditionalFunctions.Click += new System.EventHandler(this.btnAdditionalFunctions_Click);
            // 
            // popupMenuAdditionalFunctions
            // 
            this.popupMenuAdditionalFunctions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDispo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMatrix),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemStock),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemDeeplink, true)});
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
            this.barItemStock.Id = 5;
            this.barItemStock.Name = "barItemStock";
            this.barItemStock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStock_ItemClick);
            // 
            // barItemDeeplink
            // 
            this.barItemDeeplink.Caption = "Artikel Deeplink (IDS)";
            this.barItemDeeplink.Id = 4;
            this.barItemDeeplink.Name = "barItemDeeplink";
            toolTipTitleItem4.Text = "Artikel Deeplink";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "nur bei Datanorm Artikeln und IDS Schnittstelle verfügbar";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem1);
            this.barItemDeeplink.SuperTip = superToolTip4;
            this.barItemDeeplink.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemDeeplink_ItemClick);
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
            this.barItemStock});
            this.barManagerAdditionalFunctions.MaxItemId = 6;
            // 
            // lblArticleDescription1
            // 
            this.lblArticleDescription1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblArticleDescription1.Location = new System.Drawing.Point(28, 61);
            this.lblArticleDescription1.Name = "lblArticleDescription1";
            this.lblArticleDescription1.Size = new System.Drawing.Size(284, 17);
            this.lblArticleDescription1.TabIndex = 18;
            // 
            // ptxtIdArticle
            // 
            this.ptxtIdArticle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtIdArticle.DataField = "IdArticle";
            this.ptxtIdArticle.Location = new System.Drawing.Point(192, 36);
            this.ptxtIdArticle.MaxLength = 15;
            this.ptxtIdArticle.Name = "ptxtIdArticle";
            this.ptxtIdArticle.Properties.Appearance.Options.UseFont = true;
            this.ptxtIdArticle.Properties.MaxLength = 15;
            this.ptxtIdArticle.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdArticle.Size = new System.Drawing.Size(120, 21);
            this.ptxtIdArticle.TabIndex = 3;
            this.ptxtIdArticle.TypeCode = 0;
            this.ptxtIdArticle.TextChanged += new System.EventHandler(this.ptxtIdArticle_TextChanged);
            this.ptxtIdArticle.Leave += new System.EventHandler(this.ptxtIdArticle_Leave);
            // 
            // btnSearchArticle
            // 
            this.btnSearchArticle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchArticle.Location = new System.Drawing.Point(314, 36);
            this.btnSearchArticle.Name = "btnSearchArticle";
            this.btnSearchArticle.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem5.Text = "Artikel suchen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnSearchArticle.SuperTip = superToolTip5;
            this.btnSearchArticle.TabIndex = 4;
            this.btnSearchArticle.TabStop = false;
            this.btnSearchArticle.Text = "...";
            this.btnSearchArticle.Click += new System.EventHandler(this.btnSearchArticle_Click);
            // 
            // pcmbIdSalesRebatGroup
            // 
            this.pcmbIdSalesRebatGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbIdSalesRebatGroup.DataField = "IdSalesRebatGroup";
            this.pcmbIdSalesRebatGroup.DataSource = null;
            this.pcmbIdSalesRebatGroup.DisplayMember = "";
            this.pcmbIdSalesRebatGroup.EditValueAsSelected = false;
            this.pcmbIdSalesRebatGroup.Location = new System.Drawing.Point(192, 9);
            this.pcmbIdSalesRebatGroup.MaxLength = 0;
            this.pcmbIdSalesRebatGroup.Name = "pcmbIdSalesRebatGroup";
            this.pcmbIdSalesRebatGroup.Properties.Appearance.Options.UseFont = true;
            this.pcmbIdSalesRebatGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbIdSalesRebatGroup.ReadOnly = false;
            this.pcmbIdSalesRebatGroup.Size = new System.Drawing.Size(234, 21);
            this.pcmbIdSalesRebatGroup.TabIndex = 2;
            this.pcmbIdSalesRebatGroup.TypeCode = 0;
            this.pcmbIdSalesRebatGroup.ValueMember = "";
            // 
            // ptxtPurchasePrice
            // 
            this.ptxtPurchasePrice.DataField = "";
            this.ptxtPurchasePrice.Location = new System.Drawing.Point(78, 6);
            this.ptxtPurchasePrice.MaxLength = 40;
            this.ptxtPurchasePrice.Name = "ptxtPurchasePrice";
            this.ptxtPurchasePrice.Properties.Appearance.Options.UseFont = true;
            this.ptxtPurchasePrice.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPurchasePrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPurchasePrice.Properties.MaxLength = 40;
            this.ptxtPurchasePrice.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPurchasePrice.Size = new System.Drawing.Size(50, 21);
            this.ptxtPurchasePrice.TabIndex = 1000;
            this.ptxtPurchasePrice.TypeCode = 0;
            // 
            // ptxtNewPurchasePrice
            // 
            this.ptxtNewPurchasePrice.DataField = "";
            this.ptxtNewPurchasePrice.Location = new System.Drawing.Point(208, 6);
            this.ptxtNewPurchasePrice.MaxLength = 40;
            this.ptxtNewPurchasePrice.Name = "ptxtNewPurchasePrice";
            this.ptxtNewPurchasePrice.Properties.Appearance.Options.UseFont = true;
            this.ptxtNewPurchasePrice.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtNewPurchasePrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtNewPurchasePrice.Properties.MaxLength = 40;
            this.ptxtNewPurchasePrice.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtNewPurchasePrice.Size = new System.Drawing.Size(50, 21);
            this.ptxtNewPurchasePrice.TabIndex = 1001;
            this.ptxtNewPurchasePrice.TypeCode = 0;
            // 
            // lblPurchasePrice
            // 
            this.lblPurchasePrice.Appearance.Options.UseFont = true;
            this.lblPurchasePrice.Location = new System.Drawing.Point(27, 9);
            this.lblPurchasePrice.Name = "lblPurchasePrice";
            this.lblPurchasePrice.Size = new System.Drawing.Size(43, 14);
            this.lblPurchasePrice.TabIndex = 1002;
            this.lblPurchasePrice.Text = "EK Preis";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(154, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(44, 14);
            this.labelControl1.TabIndex = 1003;
            this.labelControl1.Text = "Resultat";
            // 
            // pnlPrice
            // 
            this.pnlPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPrice.Controls.Add(this.lblPurchasePrice);
            this.pnlPrice.Controls.Add(this.labelControl1);
            this.pnlPrice.Controls.Add(this.ptxtPurchasePrice);
            this.pnlPrice.Controls.Add(this.ptxtNewPurchasePrice);
            this.pnlPrice.Location = new System.Drawing.Point(0, 143);
            this.pnlPrice.Name = "pnlPrice";
            this.pnlPrice.Size = new System.Drawing.Size(431, 32);
            this.pnlPrice.TabIndex = 21;
            // 
            // frmPriceLists_Details
            // 
            this.Appearance.Options.UseFont = true;
            this.ClientSize = new System.Drawing.Size(433, 233);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pcmbKindOfRebats);
            this.Controls.Add(this.ptxtAmount);
            this.Controls.Add(this.pnlChoice);
            this.Controls.Add(this.pnlPrice);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "frmPriceLists_Details";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Position";
            this.Load += new System.EventHandler(this.frmPriceLists_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPriceLists_Details_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbKindOfRebats.Properties)).EndInit();
            this.pnlChoice.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAuswahl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAdditionalFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerAdditionalFunctions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdArticle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbIdSalesRebatGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtNewPurchasePrice.Properties)).EndInit();
            this.pnlPrice.ResumeLayout(false);
            this.pnlPrice.PerformLayout();
            this.ResumeLayout(false);
        }

        private void frmPriceLists_Load(object sender, EventArgs e)
        {
            try
            {
                // The article id field's length limit comes from the width of the articles' ID
                // field, overriding the 15 set in InitializeComponent.
                int iMaxLen = this.mclsArticles.FieldMaxLength("ID");
                this.ptxtIdArticle.MaxLength = iMaxLen;
                this.ptxtIdArticle.Properties.MaxLength = iMaxLen;

                ScreenHandler.DisplayDataRowAtForm(this, this.mdrPos);

                // The price panel only displays computed values and is never editable.
                ScreenHandler.SetEditMode(pnlPrice, false);

                barManagerAdditionalFunctions.Images = mclsAppSettings.ImageList16;
                this.barItemDeeplink.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 61);
                // Hides the deeplink item unless the user is an admin or has the article-dispo
                // menu permission.
                if (!mclsAppSettings.UserIsAdmin && !mclsAppSettings.UserHasPermission("MENU", "mnuInventory_ArticleDispo")) { this.barItemDeeplink.Visibility = BarItemVisibility.Never; }


                if (this.mclsPriceLists.IsUpdateable)
                {
                    ptxtAmount.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.Price);

                    toolTip1.SetToolTip(ptxtIdArticle, mclsAppSettings.ToolTipSearchWithStrgF);
                }
                else
                {
                    // For a list that is not updateable, the whole form becomes read-only, and the
                    // OK and search buttons are hidden.
                    ScreenHandler.SetEditMode(this, false);
                    btnOk.Visible = false;
                    btnSearchArticle.Visible = false;
                }

                // The stored row decides the mode. With no IdArticle the rebate-group choice is
                // used; otherwise the article choice is used and the article is read, with errors
                // suppressed.
                if (string.IsNullOrEmpty(DataHandler.CString(this.mdrPos["IdArticle"])))
                {
                    radioGroupAuswahl.SelectedIndex = 0;
                }
                else
                {
                    radioGroupAuswahl.SelectedIndex = 1;
                    this.ReadAndDisplayArticle(ExHandler.enuExHandling.Suppress);
                }
                // Called directly so that the enable states and the price panel are set even if
                // setting SelectedIndex raised no change event.
                this.Selection_Changed();

                this.mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.ShowFatal);
            }
        }

        /// <summary>
        /// CheckInput runs before the row is touched, so invalid input leaves the row unchanged and
        /// the dialog open. Both reads use Halt, so an unknown group or article is reported through
        /// ShowException and the form does not close.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                ScreenHandler.CheckInput(this);
                this.mdrPos = ScreenHandler.AcceptDataRowFromForm(this, this.mdrPos);

                if (radioGroupAuswahl.SelectedIndex == 0)
                {
                    // Group choice: IdArticle is blanked and Description comes from the sales
                    // group read with type "S".
                    mclsRebatGroups.Read("S", DataHandler.CString(this.pcmbIdSalesRebatGroup.SelectedValue), ExHandler.enuExHandling.Halt);
                    this.mdrPos["IdArticle"] = "";
                    this.mdrPos["Description"] = mclsRebatGroups.Description;
                }
                else
                {
                    // Article choice: IdSalesRebatGroup is blanked and Description comes from the
                    // article's first description line.
                    mclsArticles.Read(ptxtIdArticle.Text, ExHandler.enuExHandling.Halt);
                    this.mdrPos["IdSalesRebatGroup"] = "";
                    this.mdrPos["Description"] = mclsArticles.DescriptionLine1;
                }

                this.mbOkClicked = true;
                this.Close();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Re-reads only if the user typed in the field since the last successful read.
        /// </summary>
        private void ptxtIdArticle_Leave(object sender, EventArgs e)
        {
            if (mbReRead)
            {
                ReadAndDisplayArticle(ExHandler.enuExHandling.Suppress);
            }
        }

        /// <summary>
        /// Changing the rebate kind can show or hide the price panel, and the prices need
        /// recalculating.
        /// </summary>
        private void pcmbKindOfRebats_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetPriceVisibility();
            ReadAndDisplayArticle(ExHandler.enuExHandling.Suppress);
        }

        /// <summary>
        /// The search dialog opens with the current id as its default. If an id comes back, it is
        /// read with Halt so an error is shown, and focus moves on to the rebate kind.
        /// </summary>
        private void btnSearchArticle_Click(object sender, EventArgs e)
        {
            try
            {
                frmArticlesSearching frmSearch = new frmArticlesSearching(mclsAppSettings, true);
                frmSearch.msDefaultValue = ptxtIdArticle.Text;
                frmSearch.ShowDialog();
                string sSearchResult = frmSearch.SelectedID;
                frmSearch.Dispose();
                if (!string.IsNullOrEmpty(sSearchResult))
                {
                    ptxtIdArticle.Text = sSearchResult;
                    ReadAndDisplayArticle(ExHandler.enuExHandling.Halt);
                    pcmbKindOfRebats.Focus();
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Runs only while the field has focus. Text set by code, such as the load display or a
        /// search result, therefore neither clears the descriptions nor marks a re-read.
        /// </summary>
        private void ptxtIdArticle_TextChanged(object sender, EventArgs e)
        {
            if (ptxtIdArticle.Focused)
            {
                lblArticleDescription1.Text = "";
                lblArticleDescription2.Text = "";
                mbReRead = true;
            }
        }

        /// <summary>
        /// Opens the dispo details for the typed article id and does nothing when the id is empty.
        /// </summary>
        private void barItemDispo_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string sX = ptxtIdArticle.Text;
                if (sX != "")
                {
                    frmArticleDispo_Details frm = new frmArticleDispo_Details(mclsAppSettings, sX);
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

        /// <summary>
        /// Reads the article only if no article is loaded yet; if none can be found, it returns
        /// without a message.
        /// </summary>
        private void barItemMatrix_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (mclsArticles.IsNothing)
                {
                    mclsArticles.Read(this.ptxtIdArticle.Text, ExHandler.enuExHandling.Suppress);
                }
                if (mclsArticles.IsNothing)
                {
                    return;
                }

                frmArticles_Matrix frm = new frmArticles_Matrix(mclsAppSettings, mclsArticles);
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Halt);
            }
        }

        /// <summary>
        /// Passes the form's window handle along with the article id; an empty id does nothing.
        /// </summary>
        private void barItemStock_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string sX = this.ptxtIdArticle.Text;
                if (sX != "")
                {
                    AppRoutines.ShowArticleStock(mclsAppSettings, sX, this.Handle);
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Halt);
            }
        }

        /// <summary>
        /// Does nothing when the article id is empty.
        /// </summary>
        private void barItemDeeplink_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string sX = this.ptxtIdArticle.Text;
                if (sX != "")
                {
                    AppRoutines.ArticleDeeplink(sX, this.mclsAppSettings);
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        private void btnAdditionalFunctions_Click(object sender, EventArgs e)
        {
            btnAdditionalFunctions.ShowDropDown();
        }

        private void radioGroupAuswahl_SelectedIndexChanged(object sender, EventArgs e)
        {
            Selection_Changed();
        }

        /// <summary>
        /// Recalculates the new purchase price from the changed amount.
        /// </summary>
        private void ptxtAmount_EditValueChanged(object sender, EventArgs e)
        {
            ReadAndDisplayArticle(ExHandler.enuExHandling.Suppress);
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts work from any control: Ctrl+F runs the article
        /// search and Ctrl+S runs OK.
        /// </summary>
        private void frmPriceLists_Details_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.F && e.Control)
                {
                    btnSearchArticle.PerformClick();
                    e.Handled = true;
                }
                if (e.KeyCode == System.Windows.Forms.Keys.S && e.Control)
                {
                    btnOk.PerformClick();
                    e.Handled = true;
                }
            }
            catch
            {
            }
        }
    }
}
