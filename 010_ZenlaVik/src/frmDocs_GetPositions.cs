/*
 * Lets the user find an existing document and copy selected detail lines (positions) from it into
 * the target document given to the constructor. Load fills the document-type combo, builds both
 * grids and calls SearchRecords, which loads matching documents into mdtblRecords for the upper
 * grid. Focusing a data row there calls FillGridPositions, which loads that document's detail rows
 * into mdtblPositions for the lower grid. The user marks rows through the Status column and may
 * edit Quantity; Status is toggled by clicks and double clicks, or set in bulk by the link labels.
 * Confirming with the button or Enter runs StartProcess, which, once the user confirms, calls
 * AddPositions to append every marked row to the target's details and then sets mbOkClicked.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.Skins;
using DevExpress.XtraBars.Ribbon.Drawing;

using ZallaFen;
using static ZallaFen.DataHandler;
using ZallaFen.DBConnection;
using ZenlaVik.Tables;
using SDImages;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

namespace ZenlaVik
{
 /// <summary>
 /// Picker form that works on the target document object it is given. After the form closes, a
 /// caller can read mbOkClicked to learn whether the copy step was started.
 /// </summary>
 public class frmDocs_GetPositions : DevExpress.XtraEditors.XtraForm
 {
  /// <summary>
  /// Set to true by StartProcess after AddPositions returns, once the confirmation dialog answered
  /// Yes. It stays false when the user cancels, presses Escape or declines the dialog.
  /// </summary>
  public  bool                       mbOkClicked;
  /// <summary>
  /// Documents found by SearchRecords. The table is replaced on each search, and it gains Sum and
  /// SumNet columns when the search finds between 1 and 99 documents.
  /// </summary>
  private DataTable                  mdtblRecords;
  /// <summary>
  /// Detail rows of the focused document, with the computed QDelivery, Delivery, Status and
  /// Matchcode columns. AddPositions walks this table and copies the rows whose Status counts as
  /// true.
  /// </summary>
  private DataTable                  mdtblPositions;
  /// <summary>
  /// Target document. Its Details cursor receives the copied rows. Its VAT settings, recipient
  /// address, employees and purchase/sales kind drive the VAT and price refresh.
  /// </summary>
  private DocsMerchandise            mclsDocs;
  /// <summary>
  /// Document types. Fills the type combo and turns the selected combo text into a type ID.
  /// </summary>
  private DocsTypes                  mclsDocsTypes;
  /// <summary>
  /// Article master, read once per copied row for the VAT ID, the prices and the list price.
  /// </summary>
  private Articles                   mclsArticles;
  private AppSettings                mclsAppSettings;
  /// <summary>
  /// Context menu of the positions grid. Load points its layout items at this form's save, restore
  /// and delete handlers.
  /// </summary>
  private ContextMenuStrip           coMenue;
  private System.Windows.Forms.Panel pnlSetup;
  private DevExpress.XtraEditors.CheckEdit chkDescriptionDetails;
  private System.Windows.Forms.LinkLabel lnkSelectTitles;
  private System.Windows.Forms.LinkLabel lnkSelectAll;
  private DevExpress.XtraGrid.GridControl grdPositions;
  private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridViewPositions;
  private DevExpress.XtraEditors.SimpleButton btnCheck;
  private DevExpress.XtraEditors.SimpleButton btnCancel;
  private DevExpress.XtraEditors.LabelControl labelControl1;
  private DevExpress.XtraEditors.RadioGroup radioGroupStatus;
  private DevExpress.XtraEditors.SimpleButton btnSearch;
  private DevExpress.XtraGrid.GridControl grdRecords;
  private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridViewRecords;
  private DevExpress.XtraEditors.SplitContainerControl splitContainerControlGrids;
  private DevExpress.XtraEditors.LabelControl lblType;
  private DevExpress.XtraEditors.ComboBoxEdit cmbDocType;
  private ZallaFen.Controls.IO.SDTextBox txtSearchValue;
  private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandRecords;
  private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandPositions;
  private System.Windows.Forms.LinkLabel lnkSelectArticles;
  private DevExpress.XtraEditors.CheckEdit chkUpdatePrices;
  private DevExpress.XtraEditors.LabelControl lblCompany;
  private ZallaFen.Controls.IO.SDComboBox cmbCompany;
  private System.ComponentModel.IContainer components = null;

  /// <summary>
  /// SetFormValues is called before the controls exist, and SetupForm after InitializeComponent has
  /// created them. Loading data waits for the Load event, so the constructor only stores the target
  /// document and opens the type and article tables on the shared connection.
  /// </summary>
  public frmDocs_GetPositions(AppSettings clsX, DocsMerchandise clsDocs)
  {
   this.mclsAppSettings     = clsX;
   mclsAppSettings.SetFormValues(this);
   InitializeComponent();
   mclsAppSettings.SetupForm(this);
   mclsDocs                 = clsDocs;
   mclsDocsTypes            = new DocsTypes(mclsAppSettings.Connection);
   mclsArticles             = new Articles(mclsAppSettings.Connection);
  }

  /// <summary>
  /// Layout has a bottom panel with the selection links, the option checkboxes and the confirm and
  /// cancel buttons, and a search row across the top. Between them, a vertical split holds the
  /// document grid above the positions grid. The event wiring here joins the UI to the methods
  /// below. KeyPreview lets the form's KeyDown handler see Enter and Escape before the focused
  /// control does.
  /// </summary>
  private void InitializeComponent()
  {
   DevExpress.Utils.SuperToolTip superToolTipCancel        = new DevExpress.Utils.SuperToolTip();
   DevExpress.Utils.ToolTipTitleItem toolTipTitleCancel    = new DevExpress.Utils.ToolTipTitleItem();
   DevExpress.Utils.SuperToolTip superToolTipCheck         = new DevExpress.Utils.SuperToolTip();
   DevExpress.Utils.ToolTipTitleItem toolTipTitleCheck     = new DevExpress.Utils.ToolTipTitleItem();
   DevExpress.Utils.SuperToolTip superToolTipSearch        = new DevExpress.Utils.SuperToolTip();
   DevExpress.Utils.ToolTipTitleItem toolTipTitleSearch    = new DevExpress.Utils.ToolTipTitleItem();
   this.pnlSetup = new System.Windows.Forms.Panel();
   this.chkUpdatePrices = new DevExpress.XtraEditors.CheckEdit();
   this.lnkSelectArticles = new System.Windows.Forms.LinkLabel();
   this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
   this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
   this.lnkSelectAll = new System.Windows.Forms.LinkLabel();
   this.lnkSelectTitles = new System.Windows.Forms.LinkLabel();
   this.chkDescriptionDetails = new DevExpress.XtraEditors.CheckEdit();
   this.grdPositions = new DevExpress.XtraGrid.GridControl();
   this.GridViewPositions = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
   this.gridBandPositions = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
   this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
   this.radioGroupStatus = new DevExpress.XtraEditors.RadioGroup();
   this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
   this.grdRecords = new DevExpress.XtraGrid.GridControl();
   this.GridViewRecords = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
   this.gridBandRecords = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
   this.splitContainerControlGrids = new DevExpress.XtraEditors.SplitContainerControl();
   this.lblType = new DevExpress.XtraEditors.LabelControl();
   this.cmbDocType = new DevExpress.XtraEditors.ComboBoxEdit();
   this.txtSearchValue = new ZallaFen.Controls.IO.SDTextBox();
   this.lblCompany = new DevExpress.XtraEditors.LabelControl();
   this.cmbCompany = new ZallaFen.Controls.IO.SDComboBox();
   this.pnlSetup.SuspendLayout();
   ((System.ComponentModel.ISupportInitialize)(this.chkUpdatePrices.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.chkDescriptionDetails.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.grdPositions)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.GridViewPositions)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.radioGroupStatus.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.GridViewRecords)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlGrids)).BeginInit();
   this.splitContainerControlGrids.SuspendLayout();
   ((System.ComponentModel.ISupportInitialize)(this.cmbDocType.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(this.txtSearchValue.Properties)).BeginInit();
   ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.ComboBoxEdit)this.cmbCompany).Properties)).BeginInit();
   this.SuspendLayout();
   //
   // pnlSetup
   //
   this.pnlSetup.Controls.Add(this.chkUpdatePrices);
   this.pnlSetup.Controls.Add(this.lnkSelectArticles);
   this.pnlSetup.Controls.Add(this.btnCancel);
   this.pnlSetup.Controls.Add(this.btnCheck);
   this.pnlSetup.Controls.Add(this.lnkSelectAll);
   this.pnlSetup.Controls.Add(this.lnkSelectTitles);
   this.pnlSetup.Controls.Add(this.chkDescriptionDetails);
   this.pnlSetup.Dock = System.Windows.Forms.DockStyle.Bottom;
   this.pnlSetup.Location = new System.Drawing.Point(0, 328);
   this.pnlSetup.Name = "pnlSetup";
   this.pnlSetup.Size = new System.Drawing.Size(695, 61);
   this.pnlSetup.TabIndex = 4;
   //
   // chkUpdatePrices
   //
   this.chkUpdatePrices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
   this.chkUpdatePrices.Location = new System.Drawing.Point(218, 4);
   this.chkUpdatePrices.Name = "chkUpdatePrices";
   this.chkUpdatePrices.Properties.Appearance.Options.UseFont = true;
   this.chkUpdatePrices.Properties.Caption = "  Preise aktualisieren";
   this.chkUpdatePrices.Size = new System.Drawing.Size(156, 19);
   this.chkUpdatePrices.TabIndex = 9;
   //
   // lnkSelectArticles
   //
   this.lnkSelectArticles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
   this.lnkSelectArticles.LinkColor = System.Drawing.Color.DarkBlue;
   this.lnkSelectArticles.Location = new System.Drawing.Point(11, 23);
   this.lnkSelectArticles.Name = "lnkSelectArticles";
   this.lnkSelectArticles.Size = new System.Drawing.Size(179, 17);
   this.lnkSelectArticles.TabIndex = 8;
   this.lnkSelectArticles.TabStop = true;
   this.lnkSelectArticles.Text = "Nur Artikel auswählen";
   this.lnkSelectArticles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectArticles_LinkClicked);
   //
   // btnCancel
   //
   this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
   this.btnCancel.Location = new System.Drawing.Point(648, 16);
   this.btnCancel.Name = "btnCancel";
   this.btnCancel.Size = new System.Drawing.Size(40, 40);
   toolTipTitleCancel.Text = "Abbrechen";
   superToolTipCancel.Items.Add(toolTipTitleCancel);
   this.btnCancel.SuperTip = superToolTipCancel;
   this.btnCancel.TabIndex = 6;
   this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
   //
   // btnCheck
   //
   this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
   this.btnCheck.Location = new System.Drawing.Point(602, 16);
   this.btnCheck.Name = "btnCheck";
   this.btnCheck.Size = new System.Drawing.Size(40, 40);
   toolTipTitleCheck.Text = "Übernehmen";
   superToolTipCheck.Items.Add(toolTipTitleCheck);
   this.btnCheck.SuperTip = superToolTipCheck;
   this.btnCheck.TabIndex = 5;
   this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
   //
   // lnkSelectAll
   //
   this.lnkSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
   this.lnkSelectAll.LinkColor = System.Drawing.Color.DarkBlue;
   this.lnkSelectAll.Location = new System.Drawing.Point(11, 6);
   this.lnkSelectAll.Name = "lnkSelectAll";
   this.lnkSelectAll.Size = new System.Drawing.Size(197, 17);
   this.lnkSelectAll.TabIndex = 4;
   this.lnkSelectAll.TabStop = true;
   this.lnkSelectAll.Text = "Alle Zeilen aus-/abwählen";
   this.lnkSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectAll_LinkClicked);
   //
   // lnkSelectTitles
   //
   this.lnkSelectTitles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
   this.lnkSelectTitles.LinkColor = System.Drawing.Color.DarkBlue;
   this.lnkSelectTitles.Location = new System.Drawing.Point(11, 40);
   this.lnkSelectTitles.Name = "lnkSelectTitles";
   this.lnkSelectTitles.Size = new System.Drawing.Size(197, 17);
   this.lnkSelectTitles.TabIndex = 3;
   this.lnkSelectTitles.TabStop = true;
   this.lnkSelectTitles.Text = "Nur Gruppen auswählen";
   this.lnkSelectTitles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelectTitles_LinkClicked);
   //
   // chkDescriptionDetails
   //
   this.chkDescriptionDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
   this.chkDescriptionDetails.EditValue = true;
   this.chkDescriptionDetails.Location = new System.Drawing.Point(218, 38);
   this.chkDescriptionDetails.Name = "chkDescriptionDetails";
   this.chkDescriptionDetails.Properties.Appearance.Options.UseFont = true;
   this.chkDescriptionDetails.Properties.Caption = "  Langtexte mitübernehmen";
   this.chkDescriptionDetails.Size = new System.Drawing.Size(195, 19);
   this.chkDescriptionDetails.TabIndex = 2;
   //
   // grdPositions
   //
   this.grdPositions.Dock = System.Windows.Forms.DockStyle.Fill;
   this.grdPositions.Location = new System.Drawing.Point(0, 0);
   this.grdPositions.MainView = this.GridViewPositions;
   this.grdPositions.Name = "grdPositions";
   this.grdPositions.Size = new System.Drawing.Size(695, 138);
   this.grdPositions.TabIndex = 0;
   this.grdPositions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
   this.GridViewPositions});
   this.grdPositions.DoubleClick += new System.EventHandler(this.grdPositions_DoubleClick);
   //
   // GridViewPositions
   //
   this.GridViewPositions.GridControl = this.grdPositions;
   this.GridViewPositions.Name = "GridViewPositions";
   this.GridViewPositions.OptionsFilter.UseNewCustomFilterDialog = true;
   this.GridViewPositions.OptionsView.ShowGroupPanel = false;
   //
   // gridBandPositions
   //
   this.gridBandPositions.Name = "gridBandPositions";
   //
   // labelControl1
   //
   this.labelControl1.Appearance.Options.UseFont = true;
   this.labelControl1.Location = new System.Drawing.Point(11, 5);
   this.labelControl1.Name = "labelControl1";
   this.labelControl1.Size = new System.Drawing.Size(62, 14);
   this.labelControl1.TabIndex = 22;
   this.labelControl1.Text = "Suchbegriff";
   //
   // radioGroupStatus
   //
   this.radioGroupStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
   this.radioGroupStatus.EditValue = 0;
   this.radioGroupStatus.Location = new System.Drawing.Point(400, 12);
   this.radioGroupStatus.Name = "radioGroupStatus";
   this.radioGroupStatus.Properties.Appearance.Options.UseFont = true;
   this.radioGroupStatus.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
   new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
   new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Erledigte"),
   new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Offene")});
   this.radioGroupStatus.Size = new System.Drawing.Size(238, 30);
   this.radioGroupStatus.TabIndex = 24;
   //
   // btnSearch
   //
   this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
   this.btnSearch.Location = new System.Drawing.Point(647, 4);
   this.btnSearch.Name = "btnSearch";
   this.btnSearch.Size = new System.Drawing.Size(40, 40);
   toolTipTitleSearch.Text = "Suchen";
   superToolTipSearch.Items.Add(toolTipTitleSearch);
   this.btnSearch.SuperTip = superToolTipSearch;
   this.btnSearch.TabIndex = 23;
   this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
   //
   // grdRecords
   //
   this.grdRecords.Dock = System.Windows.Forms.DockStyle.Fill;
   this.grdRecords.Location = new System.Drawing.Point(0, 0);
   this.grdRecords.MainView = this.GridViewRecords;
   this.grdRecords.Name = "grdRecords";
   this.grdRecords.Size = new System.Drawing.Size(695, 130);
   this.grdRecords.TabIndex = 25;
   this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
   this.GridViewRecords});
   //
   // GridViewRecords
   //
   this.GridViewRecords.GridControl = this.grdRecords;
   this.GridViewRecords.Name = "GridViewRecords";
   this.GridViewRecords.OptionsFilter.UseNewCustomFilterDialog = true;
   this.GridViewRecords.OptionsView.ShowBands = false;
   this.GridViewRecords.OptionsView.ShowGroupPanel = false;
   this.GridViewRecords.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridViewRecords_FocusedRowChanged);
   //
   // gridBandRecords
   //
   this.gridBandRecords.Name = "gridBandRecords";
   //
   // splitContainerControlGrids
   //
   this.splitContainerControlGrids.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
   | System.Windows.Forms.AnchorStyles.Left)
   | System.Windows.Forms.AnchorStyles.Right)));
   this.splitContainerControlGrids.Horizontal = false;
   this.splitContainerControlGrids.Location = new System.Drawing.Point(0, 48);
   this.splitContainerControlGrids.Name = "splitContainerControlGrids";
   this.splitContainerControlGrids.Panel1.Controls.Add(this.grdRecords);
   this.splitContainerControlGrids.Panel1.Text = "Panel1";
   this.splitContainerControlGrids.Panel2.Controls.Add(this.grdPositions);
   this.splitContainerControlGrids.Panel2.Text = "Panel2";
   this.splitContainerControlGrids.Size = new System.Drawing.Size(695, 274);
   this.splitContainerControlGrids.SplitterPosition = 130;
   this.splitContainerControlGrids.TabIndex = 26;
   this.splitContainerControlGrids.Text = "splitContainerControl1";
   //
   // lblType
   //
   this.lblType.Appearance.Options.UseFont = true;
   this.lblType.Location = new System.Drawing.Point(138, 5);
   this.lblType.Name = "lblType";
   this.lblType.Size = new System.Drawing.Size(21, 14);
   this.lblType.TabIndex = 27;
   this.lblType.Text = "Typ";
   //
   // cmbDocType
   //
   this.cmbDocType.Location = new System.Drawing.Point(138, 22);
   this.cmbDocType.Name = "cmbDocType";
   this.cmbDocType.Properties.Appearance.Options.UseFont = true;
   this.cmbDocType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
   this.cmbDocType.Size = new System.Drawing.Size(114, 21);
   this.cmbDocType.TabIndex = 28;
   this.cmbDocType.SelectedIndexChanged += new System.EventHandler(this.cmbDocType_SelectedIndexChanged);
   //
   // txtSearchValue
   //
   this.txtSearchValue.DataField = "";
   this.txtSearchValue.Location = new System.Drawing.Point(9, 22);
   this.txtSearchValue.MaxLength = 0;
   this.txtSearchValue.Name = "txtSearchValue";
   this.txtSearchValue.Properties.Appearance.Options.UseFont = true;
   this.txtSearchValue.Properties.NullValuePromptAlwaysVisible = false;
   this.txtSearchValue.Size = new System.Drawing.Size(116, 21);
   this.txtSearchValue.TabIndex = 29;
   this.txtSearchValue.TypeCode = 0;
   //
   // lblCompany
   //
   this.lblCompany.Appearance.Options.UseFont = true;
   this.lblCompany.Location = new System.Drawing.Point(268, 5);
   this.lblCompany.Name = "lblCompany";
   this.lblCompany.Size = new System.Drawing.Size(47, 14);
   this.lblCompany.TabIndex = 30;
   this.lblCompany.Text = "Mandant";
   this.lblCompany.Visible = false;
   //
   // cmbCompany
   //
   this.cmbCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
   | System.Windows.Forms.AnchorStyles.Right)));
   this.cmbCompany.DataField = "";
   this.cmbCompany.DataSource = null;
   this.cmbCompany.DisplayMember = "";
   this.cmbCompany.EditValueAsSelected = false;
   this.cmbCompany.Location = new System.Drawing.Point(268, 22);
   this.cmbCompany.MaxLength = 0;
   this.cmbCompany.Name = "cmbCompany";
   ((DevExpress.XtraEditors.ComboBoxEdit)this.cmbCompany).Properties.Appearance.Options.UseFont = true;
   ((DevExpress.XtraEditors.ComboBoxEdit)this.cmbCompany).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
   this.cmbCompany.ReadOnly = false;
   this.cmbCompany.Size = new System.Drawing.Size(123, 21);
   this.cmbCompany.TabIndex = 16;
   this.cmbCompany.TypeCode = 0;
   this.cmbCompany.ValueMember = "";
   this.cmbCompany.Visible = false;
   //
   // frmDocs_GetPositions
   //
   this.ClientSize = new System.Drawing.Size(695, 389);
   this.Controls.Add(this.cmbCompany);
   this.Controls.Add(this.lblCompany);
   this.Controls.Add(this.txtSearchValue);
   this.Controls.Add(this.cmbDocType);
   this.Controls.Add(this.lblType);
   this.Controls.Add(this.splitContainerControlGrids);
   this.Controls.Add(this.radioGroupStatus);
   this.Controls.Add(this.btnSearch);
   this.Controls.Add(this.labelControl1);
   this.Controls.Add(this.pnlSetup);
   this.KeyPreview = true;
   this.Name = "frmDocs_GetPositions";
   this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
   this.Text = "Positionen kopieren";
   this.Load += new System.EventHandler(this.frmDocs_GetPositions_Load);
   this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocs_GetPositions_KeyDown);
   this.pnlSetup.ResumeLayout(false);
   ((System.ComponentModel.ISupportInitialize)(this.chkUpdatePrices.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.chkDescriptionDetails.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.grdPositions)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.GridViewPositions)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.radioGroupStatus.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.GridViewRecords)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlGrids)).EndInit();
   this.splitContainerControlGrids.ResumeLayout(false);
   ((System.ComponentModel.ISupportInitialize)(this.cmbDocType.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(this.txtSearchValue.Properties)).EndInit();
   ((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.ComboBoxEdit)this.cmbCompany).Properties)).EndInit();
   this.ResumeLayout(false);
   this.PerformLayout();
  }

  /// <summary>
  /// Reads the record that matches the selected combo text with Read2 and returns its ID field as
  /// text. It returns an empty string when no item is selected or the read returns false, and
  /// callers treat empty as "no document-type filter".
  /// </summary>
  private string GetDocTypeFromCombo
  {
   get
   {
    string s = "";
    if((cmbDocType.SelectedItem != null) &&
       mclsDocsTypes.Read2(cmbDocType.SelectedItem.ToString(),ZallaFen.ExHandler.enuExHandling.Exceptions)
       )
    {
     s = mclsDocsTypes.FieldValGet("ID").ToString();
    }
    return s;
   }
  }

  /// <summary>
  /// Indices of the rows selected in the positions grid, as reported by the grid helper.
  /// </summary>
  private int[] SelectedPosRows
  {
   get
   {
    return SDGridHelper.SelectedRowIndex(grdPositions);
   }
  }

  /// <summary>
  /// Returns the first selected position row, or -1 when the selection is empty. An empty array
  /// makes the index throw, and the catch turns that, or any other failure, into -1.
  /// </summary>
  private int CurrentPosRowIndex
  {
   get
   {
    try
    {
     return  SelectedPosRows[0];
    }
    catch
    {
     return -1;
    }
   }
   // Selects the given row in the positions grid through the helper.
   set
   {
    SDGridHelper.SetSelectedRowIndex(grdPositions,value);
   }
  }

  private int[] SelectedRecRows
  {
   get
   {
    return SDGridHelper.SelectedRowIndex(grdRecords);
   }
  }

  /// <summary>
  /// Returns the first selected document row, or -1 when none is selected. FillGridPositions uses
  /// the -1 to skip loading.
  /// </summary>
  private int CurrentRecRowIndex
  {
   get
   {
    try
    {
     return  SelectedRecRows[0];
    }
    catch
    {
     return -1;
    }
   }
   set
   {
    SDGridHelper.SetSelectedRowIndex(grdRecords,value);
   }
  }

  /// <summary>
  /// Draws the form border with the painter from the shared library, using the application's
  /// default font.
  /// </summary>
  protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
  {
   return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
  }

  /// <summary>
  /// Writes the form's values back through the settings object before the components are released.
  /// This runs on every Dispose call, whether or not disposing is true.
  /// </summary>
  protected override void Dispose( bool disposing )
  {
   mclsAppSettings.SetIniFormValues(this);
   if( disposing && (components != null) )
   {
    components.Dispose();
   }
   base.Dispose( disposing );
  }

  /// <summary>
  /// Reloads mdtblPositions from tblDocs_Details for the focused document row. Status starts as '0'
  /// for PosType 'L' and '1' for every other type, so those rows come pre-marked. Delivery is the
  /// undelivered quantity, floored at zero: Quantity 10 with QuantityDelivered 4 gives 6, and
  /// QuantityDelivered 12 gives 0. Rows are ordered by Line, and ToggleStatus depends on that order
  /// when it walks forward from a group row.
  /// </summary>
  private void FillGridPositions()
  {
   try
   {
    // Cleared first, so the table is empty when no document row is selected. Without a selected
    // row the block below is skipped and the old rows are not left behind.
    mdtblPositions.Clear();

    // Positions filtern falls gewünscht
    if(CurrentRecRowIndex != -1)
    {
     string sQry;
     // The focused record's document ID, type and company are placed straight into the SQL text
     // below.
     string s            = GridViewRecords.GetFocusedRowCellValue("IdDoc").ToString();
     string sDocType     = GridViewRecords.GetFocusedRowCellValue("IdDocType").ToString();
     string sIdCompany   = GridViewRecords.GetFocusedRowCellValue("IdCompany").ToString();

     // The Access SQL branch uses IIF and reuses the alias QDelivery inside the same SELECT. The
     // MSSQL/MySQL branch repeats the subtraction inside CASE.
     if(mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
     {
      sQry = @"SELECT P.*,(Quantity - QuantityDelivered) AS QDelivery,IIF(QDelivery > 0,QDelivery,0) AS Delivery,IIF (PosType='L', '0','1') AS Status, A.Matchcode " +
             @"FROM tblDocs_Details P LEFT OUTER JOIN tblArticles AS A ON P.IdArticle = A.ID WHERE IdCompany=" + sIdCompany + "";
     }
     else
     {  // MSSQL, MySql
      sQry = @"SELECT P.*,(Quantity - QuantityDelivered) AS QDelivery, CASE WHEN (Quantity - QuantityDelivered) > 0 THEN (Quantity - QuantityDelivered) ELSE 0 END AS Delivery, CASE WHEN PosType = 'L' THEN '0' ELSE '1' END AS Status, A.Matchcode " +
             @"FROM tblDocs_Details P LEFT OUTER JOIN tblArticles AS A ON P.IdArticle = A.ID WHERE IdCompany=" + sIdCompany + "";
     }

     // An empty type or ID leaves that filter out, which widens the result to more detail rows of
     // the company.
     if(sDocType != "")
     {
      sQry = sQry + @" AND IdDocType=" + sDocType;
     }

     if(s != "")
     {
      sQry = sQry + @" AND IdDoc=" + s;
     }

     sQry = sQry + @" ORDER BY Line ASC";

     IDataAdapter adp     = SDDBConnection.GetAdapter(mclsAppSettings.Connection, sQry);
     DataSet      dts     = new DataSet();
     adp.Fill(dts);
     // The new table from the adapter replaces the cleared one. AllowNew set to false keeps the
     // grid from offering an append row.
     mdtblPositions    = dts.Tables[0];
     mdtblPositions.DefaultView.AllowNew = false;

     grdPositions.Visible    = false;
     grdPositions.DataSource = (object)mdtblPositions;
     grdPositions.Visible    = true;
    }

    // Focus moves to the positions grid only when the document has detail rows.
    if(mdtblPositions.Rows.Count > 0)
    {
     grdPositions.Focus();
    }
   }
   catch(Exception ex)
   {
    mclsAppSettings.ExHandler.ShowException(ex);
   }
  }

  /// <summary>
  /// Shows the library's start-process confirmation. Only a Yes answer runs AddPositions and sets
  /// mbOkClicked. The confirm button calls this, and so does Enter when focus is outside the search
  /// box.
  /// </summary>
  private void StartProcess()
  {
   try
   {
    if(mclsAppSettings.ExHandler.DlgStartProcess() == DialogResult.Yes)
    {
     AddPositions();
     mbOkClicked = true;
    }
   }
   catch(Exception ex)
   {
    mclsAppSettings.ExHandler.ShowException(ex);
   }
  }

  /// <summary>
  /// For each row of mdtblPositions whose Status counts as true, adds a new detail to the target
  /// and fills it from the source row. It then renumbers the line, resets delivery and company,
  /// clones any assembly data, changes PosType 'L' to 'A', refreshes VAT and, if chosen, prices
  /// from the article master, and recalculates PiecePrice when configured. Finally it writes the
  /// detail. With no marked rows it calls ThrowException with NoPosSelected; a throw from there
  /// lands in the catch, which shows it and skips Close.
  /// </summary>
  private void AddPositions()
  {
   IDbTransaction ta = null;

   try
   {
    // wird intern von Classobjekt behandelt
    int nLine                  = mclsDocs.Details.Count2();
    int I                      = 0;
    int nSelected              = 0;
    bool bUpdateDetailPrice    = false;

    // Alle selektierten Positionen durlaufen und in den Zieldocument einfügen!
    foreach(DataRow r in mdtblPositions.Rows)
    {
     // Status holds the text '1'/'0' from the query and the check editor, or the integer 1/0 after
     // a link-label handler has run. CBoolean decides from either form which rows are copied.
     if(CBoolean(r["Status"]))
     {
      // Reset for each row, so a price refresh on one row does not force a recalculation of the
      // next.
      bUpdateDetailPrice = false;

      mclsDocs.Details.Add();
      // The new detail takes the source DataRow. Later steps read PosType, IdArticle, Minutes,
      // Surcharge and prices from the detail, so this assignment must come first. The lines that
      // follow then override selected fields.
      mclsDocs.Details.dataRow   = r;

      // Langtext ggf. nicht übertragen!
      if(!chkDescriptionDetails.Checked)
      {
       // The long description is blanked only when the checkbox is cleared; it is checked by
       // default.
       mclsDocs.Details.DescriptionDetails = "";
      }

      nLine +=1;
      mclsDocs.Details.Line       = nLine;

      // Quantity comes from the row as it may have been edited in the grid's calc editor, so an
      // amount changed by the user is the one copied.
      float f                     = CFloat(r["Quantity"]);
      mclsDocs.Details.Quantity   = f;
      // The copy starts with nothing delivered and belongs to the current company, not to the
      // source document's company.
      mclsDocs.Details.QuantityDelivered = 0;
      mclsDocs.Details.IdCompany = mclsAppSettings.IdCompany;

      // BuVersion prüfen und ggf. Kopieren der Stückliste
      string sBuVers              = r["AssemblyVersion"].ToString();
      // An assembly version of '0' or empty means there is nothing to clone. Any other value makes
      // the source header and its items be copied under a new version, so the target does not
      // share them with the source.
      if(sBuVers != "0"
          && sBuVers != "")
      {
       DocsMerchandise_Details_AssembliesHeader buAbles  = new DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection);
       DocsMerchandise_Details_AssembliesHeader buZiel   = new DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection);
       // The new version ID is taken from FreeId before the source is read. If the source header
       // cannot be read, the detail still gets the new ID, but no header or items are written for
       // it.
       mclsDocs.Details.AssemblyVersion   = buZiel.FreeId;
       if(buAbles.Read(sBuVers,ZallaFen.ExHandler.enuExHandling.SuppressAll))
       {
        buZiel.Add();
        buZiel.ParamString = buAbles.ParamString;
        buZiel.AssemblyVersion = mclsDocs.Details.AssemblyVersion;
        buZiel.Update();

        // Kopf holen und entsprechend umsetzen
        DataTable table = buAbles.Assembly.Query("",ZallaFen.ExHandler.enuExHandling.SuppressAll);
        // Each item row of the source assembly becomes a new item, bound to the target's new
        // version.
        for(int i = 0;i < table.Rows.Count;i++)
        {
         buZiel.Assembly.Add();
         buZiel.Assembly.ParamString = ParamString.FromDataRow(table.Rows[i]);
         buZiel.Assembly.AssemblyVersion = mclsDocs.Details.AssemblyVersion;
         buZiel.Assembly.Update();
        }
       }
      }

      // A PosType of 'L' is stored as 'A' on the copied detail; every other type is kept.
      if(mclsDocs.Details.PosType.ToString() == "L")
      {
       mclsDocs.Details.PosType = "A";
      }

      // Einzelpreis, VatSatz: vom Artikelstamm setzen
      string sVatSettings         = mclsDocs.VATSettings.ToString();
      // If the article cannot be read, the VAT and prices stay as they were in the source row and
      // bUpdateDetailPrice stays false.
      if(mclsArticles.Read(mclsDocs.Details.IdArticle.ToString(),ZallaFen.ExHandler.enuExHandling.Exceptions))
      {
       // Vat
       string sIdVat              = CString(mclsAppSettings.GetIdVATfromIDs(CInt(mclsArticles.IdVAT),sVatSettings,null));
       // An empty mapping result keeps the VAT ID that came with the source row.
       if(!string.IsNullOrEmpty(sIdVat))
       {
        mclsDocs.Details.IdVAT   = sIdVat;
       }

       // Preise
       if(chkUpdatePrices.Checked)
       {
        mclsDocs.Details.PurchaseRebatMisc = mclsArticles.PurchaseRebat;
        mclsDocs.Details.PurchasePriceMisc = mclsArticles.PurchasePrice;

        if(!mclsDocs.IsPurchaseDoc())
        {
         int         nAlternatePriceIndex  = 0;
         double      dSalesPrice;
         double      dSalesPriceFixed      = CDouble(mclsArticles.SalesPriceFixed);

         // den Correctwert für die Abfrage vom entsprechenden Alternativpreis holen!
         if(mclsDocs.Recipient.Adress.Read(mclsDocs.IdAdress.ToString(), ZallaFen.ExHandler.enuExHandling.Exceptions))
         {
          nAlternatePriceIndex = CInt(mclsDocs.Recipient.Adress.UseAlternateSalesPrice);
         }

         dSalesPrice = 0;
         // Example: index 2 reads the column SalesPriceAlternate2. If that value is 0 or less, the
         // fixed sales price is used instead, and index 0 goes straight to the fixed price.
         if(nAlternatePriceIndex > 0)
         {
          dSalesPrice = CDouble(mclsArticles.FieldValGet("SalesPriceAlternate" + nAlternatePriceIndex.ToString()));
         }

         // Wenn Alternativpreis belegt, dann diesen setzen sonst den SalesPriceFixed Wert
         if(nAlternatePriceIndex > 0 && dSalesPrice > 0)
         {
          mclsDocs.Details.SalesPriceMisc  = dSalesPrice;
         }
         else
         {
          mclsDocs.Details.SalesPriceMisc  = dSalesPriceFixed;
         }
        }
        // Set only after the prices were refreshed. It forces the recalculation below even when
        // the ini switch for recalculating on copy is off.
        bUpdateDetailPrice = true;
       }
      }

      // PiecePrice und SurchargePercent muss neu Calculiert werden, falls im Kopf Zuschläge definiert sind, welche
      // beim pos. Update nun einbezogen werden müssen!
      if(mclsAppSettings.IniValues.Docs_RecalcPosOnCopy || bUpdateDetailPrice)
      {
       // The header's surcharge values are copied into the detail before the piece-price
       // calculation reads them.
       mclsDocs.Details.SurchargePercent     = mclsDocs.CalcSurchargePercent;
       mclsDocs.Details.CalcNetPlusSurcharge = mclsDocs.CalcNetPlusSurcharge;

       // Calcalation input parameters...
       double dListPrice              = 0;
       // The article is read again to get its list price; if that read fails, the list price stays
       // 0.
       if(mclsArticles.Read(mclsDocs.Details.IdArticle.ToString(),ZallaFen.ExHandler.enuExHandling.Exceptions))
       {
        dListPrice  = CDouble(mclsArticles.ListPrice);
       }
       double dCostingPerHour         = 0;
       double dMinutes                = CDouble(mclsDocs.Details.Minutes);

       // The employee ID is padded to four digits before the lookup, so 7 becomes "0007".
       if(mclsDocs.Employees.Read(mclsDocs.Details.IdEmployee.ToString().PadLeft(4,Convert.ToChar("0")),ZallaFen.ExHandler.enuExHandling.Exceptions))
       {
        dCostingPerHour  = CDouble(mclsDocs.Employees.FieldValGet("CostingPerHour"));
       }

       // When the employee is missing or has no hourly cost, the hourly cost from the ini file is
       // used.
       if(dCostingPerHour == 0)
       {
        dCostingPerHour      = CDouble(mclsAppSettings.IniValues.SalaryCostingPerHour);
       }

       // Purchase shows Purchase price anyway
       if(mclsDocs.IsPurchaseDoc())
       {
        mclsDocs.Details.PiecePrice   = mclsDocs.Details.PurchasePriceMisc;
       }
       else if(mclsAppSettings.IniValues.DocsUseOldCalculationType)
       {
        mclsDocs.Details.PiecePrice    = Routines.CalcPiecePrice(CFloat(mclsDocs.Details.Quantity),
                                                                 CDouble(mclsDocs.Details.PurchasePriceMisc),
                                                                 dListPrice,
                                                                 CDouble(mclsDocs.Details.SalesPriceMisc),
                                                                 Convert.ToUInt32(mclsDocs.Details.PriceUnit),
                                                                 CDouble(mclsDocs.Details.Surcharge),
                                                                 dCostingPerHour,
                                                                 dMinutes,
                                                                 CDouble(mclsDocs.Details.AdditionalCosts),
                                                                 CFloat(mclsDocs.Details.PlusMinusPercent),
                                                                 CFloat(mclsDocs.Details.PlusMinusPercent2),
                                                                 CInt(mclsDocs.Details.CalcNetPlusSurcharge),
                                                                 CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
       }
       else
       {
        mclsDocs.Details.PiecePrice    = Routines.CalcPiecePriceP(CFloat(mclsDocs.Details.Quantity),
                                                                  CDouble(mclsDocs.Details.PurchasePriceMisc),
                                                                  dListPrice,
                                                                  CDouble(mclsDocs.Details.SalesPriceMisc),
                                                                  Convert.ToUInt32(mclsDocs.Details.PriceUnit),
                                                                  CDouble(mclsDocs.Details.SurchargePercent),
                                                                  dCostingPerHour,
                                                                  dMinutes,
                                                                  CDouble(mclsDocs.Details.AdditionalCosts),
                                                                  CFloat(mclsDocs.Details.PlusMinusPercent),
                                                                  CFloat(mclsDocs.Details.PlusMinusPercent2),
                                                                  CInt(mclsDocs.Details.CalcNetPlusSurcharge),
                                                                  CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
       }
      }

      // Writes the detail row. nSelected counts the rows written, so that a run with zero marked
      // rows can be reported.
      mclsDocs.Details.Update();
      nSelected += 1;
     }
     ++I;
    }
    if(nSelected == 0)
    {
     mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.NoPosSelected);
    }

    mclsDocs.Transaction       = ta;
    if(ta != null)
    {
     ta.Commit();
     ta = null;
    }
    // Reached only after every marked row has been written. The form closes here, not in
    // StartProcess.
    this.Close();
   }
   catch(Exception ex)
   {
    if(ta != null)
    {
     ta.Rollback();
    }
    mclsAppSettings.ExHandler.ShowException(ex);
   }
  }

  /// <summary>
  /// Searches documents joined with their recipients, addresses and details. It filters by company,
  /// optional type, free text and completion status, newest first. DISTINCT folds the
  /// one-row-per-detail join back into one row per document and recipient. For 1 to 99 hits a
  /// second, extended query supplies net and gross sums, and a progress form appears when there are
  /// more than five hits.
  /// </summary>
  private void SearchRecords()
  {
   ProgressForm      fp      = null;

   try
   {
    DataSet ads      = new DataSet();
    // Clear needs mdtblRecords to exist already; Load creates it before its first call here.
    mdtblRecords.Clear();

    // SQL zur Selektierung
    string s         = "SELECT DISTINCT D.IdCompany, D.DocDate, D.IdDoc, D.IdDocType, D.Ordertext, D.CompletelyProcessed, D.Subject, D.DeliveryYear, D.DeliveryWeek, D.Deliverydate, " +
                        "R.IdAdress, A.CompanyName1, R.ZIP, R.City, A.Matchcode, A.CompanyName2, R.Email, R.LastDateOfShipment, R.EmailFrom " +
                        "FROM (tblDocs AS D INNER JOIN (tblAdress AS A INNER JOIN tblDocs_Recipients AS R ON A.ID = R.IdAdress) " +
                        "ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)) INNER JOIN tblDocs_Details AS P " +
                        "ON (D.IdDoc = P.IdDoc) AND (D.IdDocType = P.IdDocType) AND (D.IdCompany = P.IdCompany) ";

    // WHERE-Teil for Querying
    string sSqlWhere = "";
    string sIdCompany = "";

    // When the companies combo is hidden, the search uses the current company. When the companies
    // module makes the combo visible, it uses the combo's selection.
    if(!cmbCompany.Visible)
    {
     sIdCompany = mclsAppSettings.IdCompany.ToString();
    }
    else
    {
     sIdCompany = cmbCompany.SelectedValue.ToString();
    }

    sSqlWhere = @" WHERE D.IdCompany=" + sIdCompany;

    // An empty type, from no selection or a failed lookup, adds no type filter.
    string sDocType                = GetDocTypeFromCombo;
    if(!string.IsNullOrEmpty(sDocType))
    {
     sSqlWhere = sSqlWhere + @" AND D.IdDocType=" + sDocType;
    }

    // Bedingungen einbauen
    string sValue                  = TableHandler.EscapeLikeValue(txtSearchValue.Text);
    string sSql                    = "";

    // Concat support
    string strConcat = " + ";
    if(mclsAppSettings.mDatabaseType == SupportedDatabases.MySql_Connector
    || mclsAppSettings.mDatabaseType == SupportedDatabases.MySql_Odbc)
    {
     strConcat = ", ";
    }
    // Every searchable column goes through ISNULLCondition and is joined into one text expression,
    // so the search value can match any of them. The extra true argument is passed only for
    // D.IdDoc and D.SourceIdDoc.
    sSql = SQLSearchHelper.ISNULLCondition("D.IdDoc", mclsAppSettings.mDatabaseType, true);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("R.CompanyName1", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("R.CompanyName2", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("R.ZIP", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("R.City", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("R.Street", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("D.Ordertext", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("D.Subject", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("A.Matchcode", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("D.SourceIdDoc", mclsAppSettings.mDatabaseType, true);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("D.DeliveryAdress1", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("D.DeliveryAdress2", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("D.DeliveryStreet", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("D.DeliveryZip", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("D.DeliveryCity", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("R.FreeTextField1", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("R.FreeTextField2", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("P.DescriptionLine1", mclsAppSettings.mDatabaseType);
    sSql = sSql + strConcat + SQLSearchHelper.ISNULLCondition("P.DescriptionLine2", mclsAppSettings.mDatabaseType);

    // Workaround bug 'isnull not allowed' on MySql...
    if(mclsAppSettings.mDatabaseType == SupportedDatabases.MySql_Connector
    || mclsAppSettings.mDatabaseType == SupportedDatabases.MySql_Odbc)
    {
     // On MySQL the comma-separated pieces become one CONCAT call, which gives the single
     // expression that ANDCondition expects.
     sSql = "CONCAT(" + sSql + ")";
    }

    // ANDCondition builds the text match from the escaped search value and the combined
    // expression. The result is put in parentheses so that it joins the other filters with AND.
    sSqlWhere = sSqlWhere + " AND (" + SQLSearchHelper.ANDCondition(sValue, sSql) + ")";

    // Liefer/Rechnungsstatus berücksichtigen
    switch (radioGroupStatus.SelectedIndex)
    {
     // Access stores a true Yes/No value as -1, while the other databases store 1. "Open" means 0
     // on all of them.
     case 1:    // Completely processed
      if(mclsAppSettings.DatabaseType == SupportedDatabases.Access)
      {
       sSqlWhere += " AND (D.CompletelyProcessed = -1)";
      }
      else
      {
       sSqlWhere += " AND (D.CompletelyProcessed = 1)";
      }
      break;
     case 2:    // Not completely processed
      sSqlWhere += " AND (D.CompletelyProcessed = 0)";
      break;
     default:   // show all...
      break;
    }

    sSqlWhere += " ORDER BY D.DocDate DESC";

    IDataAdapter adp     = SDDBConnection.GetAdapter(mclsAppSettings.Connection, s + sSqlWhere);
    adp.Fill(ads);
    // Copy gives a table that does not depend on the adapter's DataSet. The Sum and SumNet columns
    // are added to this copy below.
    mdtblRecords         = ads.Tables[0].Copy();


    // mysql insert workaround for bool fields (only on mysql, because select table is the orginal table)
    if(mclsAppSettings.ConnectionType == SDDBConnection.DBConnectionType.MySQL)
    {
     // On MySQL connections the table passes through the library's transform for bool fields
     // before it is displayed.
     mdtblRecords = SDTableHelper.Transform_MySqlTable(mdtblRecords);
    }

    int nRecords         = mdtblRecords.Rows.Count;

    // Display sum if records < 100 only
    if(nRecords < 100
       && (nRecords > 0))
    {
     GridViewRecords.Columns["SumNet"].Visible    = true;
     GridViewRecords.Columns["Sum"].Visible       = true;

     DataRow   dr;
     // Adding these columns is safe on every search, because mdtblRecords was just replaced by a
     // fresh copy that does not have them.
     DataColumn dc        = new DataColumn("Sum",System.Type.GetType("System.Double"));
     mdtblRecords.Columns.Add(dc);
     dc    = new DataColumn("SumNet",System.Type.GetType("System.Double"));
     mdtblRecords.Columns.Add(dc);

     // Create new section object
     int nDocType           = CInt(GetDocTypeFromCombo);
     // The sums come from the extended query of a separate document object built for the combo's
     // type and the current company. The Select below matches rows on the same type value.
     DocsMerchandise clsD   = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, nDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
     DataSet ds             = new DataSet("tblSums");

     string  sNewWhere      = "D.IdDocType=" + nDocType + " AND D.IdCompany=" + sIdCompany;

     // Querying only part of documents
     if(!string.IsNullOrEmpty(txtSearchValue.Text))
     {
      string sIdDocs     = SDTableHelper.SqlInString(mdtblRecords,"IdDoc");
      sNewWhere          = sNewWhere + " AND D.IdDoc " + sIdDocs;
     }

     adp                    = SDDBConnection.GetAdapter(mclsAppSettings.Connection, clsD.GetDocsExtendedQuery(sNewWhere,"",false,mclsAppSettings.IniValues.Docs_CalculateDistinctSums));
     adp.Fill(ds);

     // On MySQL the adapter is filled a second time if the first Fill left the DataSet without
     // tables.
     if(mclsAppSettings.DatabaseType == SupportedDatabases.MySql_Connector
     || mclsAppSettings.DatabaseType == SupportedDatabases.MySql_Odbc)
     {
      // mysql workaround
      if(ds.Tables.Count == 0)
      {
       adp.Fill(ds);
      }
     }

     DataTable dtblSums     = ds.Tables[0].Copy();

     for(int i = 0;i < mdtblRecords.Rows.Count; i++)
     {
      // The progress form is created on the first pass and only when there are more than five
      // hits: 6 hits show it, 5 do not.
      if(i == 0 && nRecords > 5)
      {
       fp     = new ProgressForm("lade zusätzliche Dokumente...","",nRecords,9);
       fp.Show();
      }

      // Current Record
      dr               = mdtblRecords.Rows[i];
      // Looks up the sum row by IdDoc, type and company. A document with no sum row gets 0 for
      // both sums.
      DataRow[] drs    = dtblSums.Select("IdDoc=" + dr["IdDoc"].ToString() + " AND IdDocType=" + nDocType.ToString() + " AND IdCompany=" + dr["IdCompany"].ToString());

      if(drs.Length != 0)
      {
       // SumNet takes SumPos_Final and Sum takes SumPosInclVat_FinalTTB from the first matching
       // row.
       dr["SumNet"]        = CDouble(drs[0]["SumPos_Final"]);
       dr["Sum"]           = CDouble(drs[0]["SumPosInclVat_FinalTTB"]);
      }
      else
      {
       dr["SumNet"]        = 0;
       dr["Sum"]           = 0;
      }

      if(fp != null)
      {
       fp.StepAndStatus("Dokument " + (i + 1).ToString() + " von " + nRecords.ToString());
      }
     }

     if(fp != null)
     {
      fp.CloseAndDispose();
     }
    }
    else
    {
     GridViewRecords.Columns["SumNet"].Visible     = false;
     GridViewRecords.Columns["Sum"].Visible        = false;
    }

    grdRecords.Visible      = false;
    grdRecords.DataSource   = (object)mdtblRecords;
    grdRecords.Visible      = true;

    // With hits, focus goes to the document grid; with none, it goes back to the search box for a
    // new term.
    if(mdtblRecords.Rows.Count > 0)
    {
     grdRecords.Focus();
    }
    else
    {
     txtSearchValue.Focus();
    }
   }
   catch(Exception ex)
   {
    // The progress form is closed on failure as well, so that it does not remain open after the
    // error is shown.
    if(fp != null)
    {
     fp.CloseAndDispose();
    }
    mclsAppSettings.ExHandler.ShowException(ex);
   }
  }

  /// <summary>
  /// Flips the focused position's Status between '1' and '0'. For PosType A, M, G, R, S, V or L
  /// only that row changes. Any other type acts as a group start, and the new value is also written
  /// to the following rows until a stop. An 'H' row stops any walk, a 'T' row stops a walk that
  /// began on 'T', and an 'S' row with Indent 0 stops a walk that did not begin on 'H'. Example:
  /// toggling a 'T' at index 2 over rows A, A, T updates rows 2, 3 and 4.
  /// </summary>
  private void ToggleStatus()
  {
   try
   {
    int i           = this.CurrentPosRowIndex;

    if(i >= 0)
    {
     string sStatus  = GridViewPositions.GetRowCellValue(i, "Status").ToString();
     string sType    = GridViewPositions.GetRowCellValue(i, "PosType").ToString();
     if(CBoolean(sStatus))
     {
      sStatus        = "0";
     }
     else
     {
      sStatus        = "1";
     }

     // Abhängigkeiten setzen!
     if(sType == "A"
        || sType == "M"
        || sType == "G"
        || sType == "R"
        || sType == "S"
        || sType == "V"
        || sType == "L"
        )
     {
      // direkt hier normale Checkbox
      GridViewPositions.SetRowCellValue(i,"Status",sStatus);
     }
     else
     {
      // The walk reads the DataTable and writes the view using the same index y. That assumes the
      // view shows the rows in table order, which is Line order from FillGridPositions.
      DataTable dt   = (DataTable)grdPositions.DataSource;
      int nCount     = dt.Rows.Count;
      for(int y = i;y < nCount;y ++)
      {
       if(y == i)
       {
        GridViewPositions.SetRowCellValue(y,"Status",sStatus);
       }
       else
       {
        string sRowType     = CString(dt.Rows[y]["PosType"]);
        if(sRowType == "H")
        {
         break;
        }
        if(sRowType == "T")
        {
         if(sType == "T")
         {
          break;
         }
        }
        if(sRowType == "S")
        {
         if(CInt(dt.Rows[y]["Indent"]) == 0
            && sType != "H")
         {
          break;
         }

         GridViewPositions.SetRowCellValue(y,"Status",sStatus);
        }
        else
        {
         GridViewPositions.SetRowCellValue(y,"Status",sStatus);
        }
       }
      }
     }
    }
   }
   catch(Exception ex)
   {
    // Errors here go to the internal-exception handler and are not shown as dialogs like the rest
    // of the form's errors.
    mclsAppSettings.HandleInternalException(ex);
   }
  }

  /// <summary>
  /// Builds the positions grid in a single band. The first column is Status, a check column with
  /// user-defined images that stores the text '1'/'0', matching the Status strings from the query.
  /// It is followed by line, position number, article, short texts, prices, Quantity with a calc
  /// editor, and unit. The editors are named 'rep_&lt;FieldName&gt;' because ReloadGridLayout
  /// splits these names on '_' to find each column again.
  /// </summary>
  private void SetupGridPos()
  {
   try
   {
    // gridband1
    gridBandPositions.Caption                      = "Selektieren Sie die gewünschten Positionen und korrigieren Sie ggf. die Menge";
    gridBandPositions.Name                         = "gridBand1";
    gridBandPositions.OptionsBand.ShowCaption      = true;

    gridBandPositions.OptionsBand.AllowMove        = false;
    // The band and the view are emptied first, so that running setup again does not duplicate
    // columns or bands.
    gridBandPositions.Columns.Clear();

    // gridView
    GridViewPositions.Bands.Clear();
    GridViewPositions.Columns.Clear();

    // Status
    BandedGridColumn l_col            = AppRoutines.GetDefaultColumn("Status","Auswahl",true,30);
    DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rep = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
    rep.Name             = "rep_Status";
    grdPositions.RepositoryItems.Add(rep);

    rep.PictureChecked           = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,  40);
    rep.PictureUnchecked         = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,  15);
    rep.CheckStyle               = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
    // String values, because the query returns Status as '0'/'1' text and AddPositions and
    // ToggleStatus read the same text.
    rep.ValueChecked             = "1";
    rep.ValueUnchecked           = "0";
    l_col.ColumnEdit             = rep;
    l_col.OptionsColumn.AllowEdit = true;
    SDGridHelper.AddGridColumn(GridViewPositions,gridBandPositions,l_col);

    // Zeile
    SDGridHelper.AddGridColumn(GridViewPositions,gridBandPositions,AppRoutines.GetDefaultColumn("Line","Zeile",true,30));

    // PosNr
    SDGridHelper.AddGridColumn(GridViewPositions,gridBandPositions,AppRoutines.GetDefaultColumn("PosNr","Pos Nr.",true,40));

    // Artikelnr.
    SDGridHelper.AddGridColumn(GridViewPositions,gridBandPositions,AppRoutines.GetDefaultColumn("IdArticle","Artikel Nr.",true,80));

    // Kurztext Zeile 1/2
    SDGridHelper.AddGridColumn(GridViewPositions,gridBandPositions,AppRoutines.GetDefaultColumn("DescriptionLine1","Kurztext 1",true,150));
    SDGridHelper.AddGridColumn(GridViewPositions,gridBandPositions,AppRoutines.GetDefaultColumn("DescriptionLine2","Kurztext 2",true,100));

    // Suchbegriff
    SDGridHelper.AddGridColumn(GridViewPositions,gridBandPositions,AppRoutines.GetDefaultColumn("Matchcode","Suchbegriff",false,100));

    // Einkaufspreis
    l_col                     = AppRoutines.GetDefaultColumn("PurchasePriceMisc","Einkaufspreis",true,70);
    l_col.AppearanceCell.TextOptions.HAlignment   = DevExpress.Utils.HorzAlignment.Far;
    l_col.AppearanceCell.Options.UseTextOptions   = true;
    l_col.AppearanceCell.BackColor                = mclsAppSettings.ListColor_PurchasePrice;
    l_col.AppearanceCell.Options.UseBackColor     = true;
    l_col.DisplayFormat.FormatType                = FormatType.Custom;
    // The prices are shown with the first currency symbol from the ini file after the raw value,
    // for example "12.5 €".
    l_col.DisplayFormat.FormatString              = "{0} " + mclsAppSettings.IniValues.CurrencySymbol1;
    SDGridHelper.AddGridColumn(GridViewPositions,gridBandPositions,l_col);

    // Verkaufspreis
    l_col                       = AppRoutines.GetDefaultColumn("SalesPriceMisc","Verkaufspreis",true,70);
    l_col.AppearanceCell.TextOptions.HAlignment   = DevExpress.Utils.HorzAlignment.Far;
    l_col.AppearanceCell.Options.UseTextOptions   = true;
    l_col.AppearanceCell.BackColor                = mclsAppSettings.ListColor_SalesPrice;
    l_col.AppearanceCell.Options.UseBackColor     = true;
    l_col.DisplayFormat.FormatType                = FormatType.Custom;
    l_col.DisplayFormat.FormatString              = "{0} " + mclsAppSettings.IniValues.CurrencySymbol1;
    SDGridHelper.AddGridColumn(GridViewPositions,gridBandPositions,l_col);

    // Einzelpreis
    l_col                   = AppRoutines.GetDefaultColumn("PiecePrice","Einzelpreis",true,70);
    l_col.AppearanceCell.TextOptions.HAlignment   = DevExpress.Utils.HorzAlignment.Far;
    l_col.AppearanceCell.Options.UseTextOptions   = true;
    l_col.DisplayFormat.FormatType                = FormatType.Custom;
    l_col.DisplayFormat.FormatString              = "{0} " + mclsAppSettings.IniValues.CurrencySymbol1;
    SDGridHelper.AddGridColumn(GridViewPositions,gridBandPositions,l_col);

    // Menge
    l_col                     = AppRoutines.GetDefaultColumn("Quantity","Menge",true,70);
    DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repD = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
    repD.Name                    = "rep_Delivery";
    grdPositions.RepositoryItems.Add(repD);
    l_col.ColumnEdit                  = repD;
    SDGridHelper.AddGridColumn(GridViewPositions,gridBandPositions,l_col);

    // Einheit
    SDGridHelper.AddGridColumn(GridViewPositions,gridBandPositions,AppRoutines.GetDefaultColumn("Measure","Einheit",true,50));

    // Add band an view
    GridViewPositions.Bands.Add(gridBandPositions);

    // Reset layout
    if(mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
    {
     ReloadGridLayout(grdPositions);
    }
   }
   catch(Exception ex)
   {
    mclsAppSettings.ExHandler.ShowException(ex);
   }
  }

  /// <summary>
  /// Restores the user's saved layout for a grid and then rebuilds the check and rich-text editors,
  /// so they are bound to their columns again. Before the restore it records each repository item
  /// and the field name taken from its name. Afterwards, for check and rich-text items, it removes
  /// the old item and, if a column with that field name exists, makes a new one, sets it as the
  /// column editor and adds it. Without a layout file nothing changes.
  /// </summary>
  private void ReloadGridLayout(GridControl grd)
  {
   string sOpenPath = "";
   try
   {
    // Check if positions contains extended columns, which would be lost on automatic relayout
    bool bEditors    = false;
    ArrayList alRepNames = new ArrayList();
    ArrayList alRepItems = new ArrayList();
    if(grd.RepositoryItems.Count > 0)
    {
     bEditors     = true;
     for(int i = 0;i < grd.RepositoryItems.Count;i++)
     {
      // Takes the text after the first underscore: "rep_Status" gives "Status". A name without '_'
      // throws here, and the catch reports the error with the relayout message.
      alRepNames.Add(grd.RepositoryItems[i].Name.Split(new char[] {'_',}) [1]);
      alRepItems.Add(grd.RepositoryItems[i]);
     }
    }

    // Layout files are kept per grid, form and user. For the positions grid and user 5 the file is
    // AppPath\Layout\grdPositions_frmDocs_GetPositions_5.xml.
    sOpenPath                     = AppSettings.AppPath + @"\Layout\" + grd.Name + "_" + grd.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
    if(File.Exists(sOpenPath))
    {
     AppRoutines.RestoreGridLayout(grd,sOpenPath, false);

     // Check if editors (pictures, memos etc.) are used
     if(bEditors)
     {
      for(int i = 0;i < alRepItems.Count;i++)
      {
       string sType;

       // Takes the original editors in the order recorded before the restore, the same order as
       // alRepNames. A replacement is added to the end.
       sType       = alRepItems[i].GetType().Name;
       switch(sType)
       {
        case "RepositoryItemRichTextEdit":
         DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit repR      = (DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit)alRepItems[i];
         grd.RepositoryItems.Remove(repR);

         DevExpress.XtraGrid.Columns.GridColumn gridC  =  ((AdvBandedGridView)grd.DefaultView).Columns[alRepNames[i].ToString()];

         if(gridC != null)
         {
          DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit repRR    = grd.RepositoryItems.Add("RichTextEdit") as DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit;
          repRR.Name                                    = "rep_" + alRepNames[i].ToString();
          repRR.ExportMode                              = DevExpress.XtraEditors.Repository.ExportMode.DisplayText;
          repRR.DocumentFormat                          = DevExpress.XtraRichEdit.DocumentFormat.Rtf;

          gridC.ColumnEdit                              = repRR;
          grd.RepositoryItems.Add(repRR);
         }
         break;

        case "RepositoryItemCheckEdit":
         DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repC         = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)alRepItems[i];
         grd.RepositoryItems.Remove(repC);

         gridC                                          =  ((AdvBandedGridView)grd.DefaultView).Columns[alRepNames[i].ToString()];
         if(gridC != null)
         {
          DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repCC       = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
          repCC.Name                                     = "rep_" + alRepNames[i].ToString();
          repCC.ExportMode                               = DevExpress.XtraEditors.Repository.ExportMode.DisplayText;
          gridC.ColumnEdit                               = repCC;

          // The Status editor gets its images and its '1'/'0' values back, so that the restored
          // column still reads and writes the same text values.
          if(repCC.Name == "rep_Status")
          {
           repCC.PictureChecked           = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,  40);
           repCC.PictureUnchecked         = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,  15);
           repCC.CheckStyle               = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
           repCC.ValueChecked             = "1";
           repCC.ValueUnchecked           = "0";
          }

          grd.RepositoryItems.Add(repCC);
         }
         break;
       }
      }
     }
    }
   }
   catch(Exception ex)
   {
    // The user sees a note that the grid layout has to be rebuilt because columns were extended,
    // followed by the original error message.
    Exception ez    = new Exception("Durch die Erweiterung an Spalten muss das Tabellenlayout neu erstellt werden!" + Environment.NewLine + ex.Message,ex.InnerException);
    mclsAppSettings.ExHandler.ShowException(ez);
   }
  }

  /// <summary>
  /// Builds the document grid's columns in one band. nCount gives the shown columns their order,
  /// starting at 1 for IdDoc. The Sum and SumNet columns are defined here even though their data
  /// columns exist only after SearchRecords adds them. A saved layout is applied only if the ini
  /// switch is on and the user's file exists.
  /// </summary>
  private void SetupGrid()
  {
   try
   {
    // gridband1
    gridBandRecords.Columns.Clear();
    GridViewRecords.Columns.Clear();
    GridViewRecords.Bands.Clear();

    int nCount      = 1;

    // Mandant
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords,AppRoutines.GetDefaultColumn("IdCompany","Mandant",false,50));

    // IdDoc
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords,AppRoutines.GetDefaultColumn("IdDoc","ID","GridColumnId",true,75, nCount));

    nCount++;

    // IdDocType
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords,AppRoutines.GetDefaultColumn("IdDocType","DocType",false,50));

    // Datum
    BandedGridColumn col                = AppRoutines.GetDefaultColumn("DocDate","Datum",true,70);
    // Document dates are shown as day.month.year, for example 03.11.2023.
    col.DisplayFormat.FormatString      = "dd.MM.yyyy";
    col.DisplayFormat.FormatType        = FormatType.DateTime;
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords, col);

    // Betreff
    col                               = AppRoutines.GetDefaultColumn("Subject","Betreff",true,100);
    col.VisibleIndex                  = nCount;
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords, col);
    nCount++;

    // Ordertext
    col                               = AppRoutines.GetDefaultColumn("Ordertext","Bestelldaten",true,100);
    col.VisibleIndex                  = nCount;
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords, col);
    nCount++;

    // Adress
    col                               = AppRoutines.GetDefaultColumn("IdAdress","Empfänger",true,60);
    col.VisibleIndex                  = nCount;
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords, col);
    nCount++;
    col                               = AppRoutines.GetDefaultColumn("CompanyName1",mclsAppSettings.IniValues.AdressCompanyName1,true,80);
    col.VisibleIndex                  = nCount;
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords, col);
    nCount++;
    col                               = AppRoutines.GetDefaultColumn("CompanyName2",mclsAppSettings.IniValues.AdressCompanyName2,true,80);
    col.VisibleIndex                  = nCount;
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords, col);
    nCount++;
    col                               = AppRoutines.GetDefaultColumn("Matchcode","Suchbegriff",true,70);
    col.VisibleIndex                  = nCount;
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords, col);
    nCount++;
    col                               = AppRoutines.GetDefaultColumn("Street","Strasse",true,80);
    col.VisibleIndex                  = nCount;
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords, col);
    nCount++;
    col                               = AppRoutines.GetDefaultColumn("ZIP","PLZ",true,80);
    col.VisibleIndex                  = nCount;
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords, col);
    nCount++;
    col                               = AppRoutines.GetDefaultColumn("City","Ort",true,80);
    col.VisibleIndex                  = nCount;
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords, col);
    nCount++;

    // Summen netto/brutto
    col                               = AppRoutines.GetDefaultColumn("SumNet","Summe netto",true,80);
    col.VisibleIndex                  = nCount;
    col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    col.AppearanceCell.Options.UseTextOptions = true;
    col.DisplayFormat.FormatType              = FormatType.Numeric;
    // "c2" formats the sums as currency with two decimals in the current culture.
    col.DisplayFormat.FormatString            = "c2";
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords, col);
    nCount++;

    col                                     = AppRoutines.GetDefaultColumn("Sum","Summe brutto","GridColumnSumNetVAT",true,80);
    col.VisibleIndex                        = nCount;
    col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
    col.AppearanceCell.Options.UseTextOptions = true;
    col.DisplayFormat.FormatType            = FormatType.Numeric;
    col.DisplayFormat.FormatString          = "c2";
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords, col);
    nCount++;

    // Erledigt
    col                               = AppRoutines.GetDefaultColumn("CompletelyProcessed","Erledigt",true,20);
    // CompletelyProcessed is shown with the same user-defined check images as Status. For MySQL
    // ODBC, ExtendMySQlCheckEdit first sets the checked and unchecked values this column compares
    // against.
    DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repCheck = grdRecords.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
    repCheck.Name= "rep_CompletelyProcessed";
    ExtendMySQlCheckEdit(repCheck);
    repCheck.PictureChecked           = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,  40);
    repCheck.PictureUnchecked         = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,  15);
    repCheck.CheckStyle               = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
    col.ColumnEdit                    = repCheck;
    // The column is as wide as one 16-pixel-list image plus 2 pixels.
    col.Width                         = mclsAppSettings.ImageList16.ImageSize.Width + 2;
    col.VisibleIndex                  = nCount;
    SDGridHelper.AddGridColumn(GridViewRecords,gridBandRecords, col);
    nCount++;

    // Add band
    GridViewRecords.Bands.AddRange(new GridBand[] { gridBandRecords });

    // Reload grid layout if necessary
    if(mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
    {
     // Without a saved file the method returns early. With one, the shared
     // AppRoutines.ReloadGridLayout applies it, not this form's ReloadGridLayout.
     string sLayoutPath           = AppSettings.AppPath + @"\Layout\" + grdRecords.Name + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
     if(!File.Exists(sLayoutPath))
     {
      return;
     }

     // Reset layout
     AppRoutines.ReloadGridLayout(grdRecords,mclsAppSettings.UserId,sLayoutPath);
    }
   }
   catch(Exception ex)
   {
    mclsAppSettings.ExHandler.ShowException(ex);
   }
  }

  /// <summary>
  /// Adds extended settings for mysql odbc driver
  /// </summary>
  private void ExtendMySQlCheckEdit(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit)
  {
   // valuechecked workaround for mysql odbc
   if(mclsAppSettings.mDatabaseType == SupportedDatabases.MySql_Odbc)
   {
    // Only under MySQL ODBC are the checked and unchecked values set to ulong 1 and 0, so the
    // editor matches cells holding unsigned 64-bit numbers. Other database types keep the editor's
    // defaults.
    edit.ValueChecked             = 1UL;
    edit.ValueUnchecked           = 0UL;
   }
  }

  /// <summary>
  /// Fills the type combo, builds both grids and rewires the layout menu. It shows the companies
  /// combo if that module is installed and presets the type from the target document. It then
  /// creates the two tables before SearchRecords runs, because SearchRecords and FillGridPositions
  /// call Clear on them. Setting cmbDocType.Text here does not start a search, because the
  /// SelectedIndexChanged handler returns when the editor does not have focus.
  /// </summary>
  private void frmDocs_GetPositions_Load(object sender, EventArgs e)
  {
   try
   {
    mclsDocsTypes.FillListControl2(this.cmbDocType,"");
    SetupGrid();
    SetupGridPos();

    SDGridHelper.SetFont(grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
    SDGridHelper.SetFont(grdPositions, ZallaFen.GlobalSettings.WinFormsDefaultFontName);

    // Kontextmenü für Grid
    coMenue                             = mclsAppSettings.ContextMenue("GridStandard",false,false,true);
    // The layout items of the shared menu are switched from the settings object's handler to this
    // form's handlers, so they act on grdPositions. The document grid gets its own standard menu
    // without this rewiring.
    ToolStripMenuItem miSave            = (ToolStripMenuItem)coMenue.Items["SaveLayout"];
    miSave.Click                        -= new System.EventHandler(mclsAppSettings.ToolStripMenuItem_Click);
    miSave.Click                        += new System.EventHandler(SaveLayoutGetPositions);

    ToolStripMenuItem tsmRestore        = (ToolStripMenuItem)coMenue.Items["RestoreLayout"];
    tsmRestore.Click                    -= new System.EventHandler(mclsAppSettings.ToolStripMenuItem_Click);
    tsmRestore.Click                    += new System.EventHandler(RestoreLayoutGetPositions);

    ToolStripMenuItem tsmDelete         = (ToolStripMenuItem)coMenue.Items["DeleteLayout"];
    tsmDelete.Click                     -= new System.EventHandler(mclsAppSettings.ToolStripMenuItem_Click);
    tsmDelete.Click                     += new System.EventHandler(DeleteLayoutGetPositions);

    grdPositions.ContextMenuStrip       = coMenue;

    // Mandanten
    if(mclsAppSettings.IsCompaniesModulInstalled)
    {
     // Both the label and the combo become visible together. Once the combo is visible,
     // SearchRecords takes the company from it instead of from the current setting.
     lblCompany.Visible                  =
     cmbCompany.Visible                  = true;
     mclsAppSettings.Companies.FillListControl(cmbCompany);
     ScreenHandler.ComboLocate(cmbCompany,mclsAppSettings.IdCompany);
    }

    grdRecords.ContextMenuStrip          = mclsAppSettings.ContextMenue("GridStandard",false,false,true);
    cmbDocType.Text                      = mclsDocs.DocText();

    // The handler is attached here, after the grids are built, so that edits other than Quantity
    // turn into Status toggles.
    GridViewPositions.ShowingEditor      += new System.ComponentModel.CancelEventHandler(GridViewPositions_ShowingEditor);

    // for disallow adding new row...
    mdtblRecords     = new DataTable(mclsDocs.Tablename);
    mdtblPositions   = new DataTable(mclsDocs.Details.Tablename);

    SearchRecords();
    mclsAppSettings.IndivAfterOpen(this,true);
   }
   catch(Exception ex)
   {
    mclsAppSettings.ExHandler.ShowException(ex);
   }
  }

  /// <summary>
  /// Any attempt to edit a column other than Quantity is cancelled and turned into a Status toggle.
  /// Opening an editor on such a cell therefore flips the row's selection.
  /// </summary>
  private void GridViewPositions_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
  {
   try
   {
    if(GridViewPositions.FocusedColumn.FieldName != "Quantity")
    {
     e.Cancel    = true;
     ToggleStatus();
    }
   }
   catch(Exception ex)
   {
    mclsAppSettings.ExHandler.ShowException(ex);
   }
  }

  private void SaveLayoutGetPositions(object sender, EventArgs e)
  {
   try
   {
    // Uses the same per-user file name as ReloadGridLayout, so the restore and delete handlers
    // find the layout saved here.
    string sPath = AppSettings.AppPath + @"\Layout\" + grdPositions.Name + "_" + grdPositions.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
    AppRoutines.SaveGridLayout(grdPositions,sPath);
   }
   catch(Exception ex)
   {
    mclsAppSettings.ExHandler.ShowException(ex);
   }
  }

  private void RestoreLayoutGetPositions(object sender, EventArgs e)
  {
   try
   {
    // Reset layout
    ReloadGridLayout(grdPositions);
   }
   catch(Exception ex)
   {
    mclsAppSettings.ExHandler.ShowException(ex);
   }
  }

  private void DeleteLayoutGetPositions(object sender, EventArgs e)
  {
   try
   {
    string sPath = AppSettings.AppPath + @"\Layout\" + grdPositions.Name + "_" + grdPositions.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
    // Deleting a missing file is skipped. The next automatic reload then finds no file and keeps
    // the columns built in code.
    if(File.Exists(sPath))
    {
     File.Delete(sPath);
    }
   }
   catch(Exception ex)
   {
    mclsAppSettings.ExHandler.ShowException(ex);
   }
  }

  private void GridViewRecords_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
  {
   // Group rows and other non-data rows are ignored. Focusing any data row reloads the positions,
   // which throws away the marks made for the previous document.
   if(GridViewRecords.IsDataRow(e.FocusedRowHandle))
   {
    FillGridPositions();
   }
  }

  private void frmDocs_GetPositions_KeyDown(object sender, KeyEventArgs e)
  {
   try
   {
    // Escape closes the form without copying. Enter searches when the search box has focus and
    // otherwise starts the copy. Errors from either path are swallowed here.
    if(e.KeyCode == Keys.Escape)
    {
     this.Close();
     return;
    }

    if(e.KeyCode == Keys.Return)
    {
     if( txtSearchValue.EditorContainsFocus
      ||
         (txtSearchValue.Focused)
       )
     {
      SearchRecords();
     }
     else
     {
      StartProcess();
     }
    }
   }
   catch
   {
   }
  }

  private void btnCancel_Click(object sender, EventArgs e)
  {
   this.Close();
  }

  /// <summary>
  /// A double click toggles the focused row in the same way as ToggleStatus, and any error is
  /// ignored.
  /// </summary>
  private void grdPositions_DoubleClick(object sender, EventArgs e)
  {
   try
   {
    this.ToggleStatus();
   }
   catch
   {
   }
  }

  private void lnkSelectTitles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
  {
   try
   {
    // Marks only the 'T' and 'H' rows and unmarks every other row. The values are written directly
    // to the DataRows as the integers 1 and 0.
    foreach (DataRow dr in ((DataTable)grdPositions.DataSource).Rows)
    {
     string sPosType     = dr["PosType"].ToString();
     if(sPosType == "T"
        || sPosType == "H"
       )
     {
      dr["Status"]       = 1;
     }
     else
     {
      dr["Status"]       = 0;
     }
    }
   }
   catch
   {
   }
  }

  private void lnkSelectArticles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
  {
   try
   {
    // Marks only the 'A' and 'M' rows and unmarks every other row, writing the integers 1 and 0
    // directly.
    foreach (DataRow dr in ((DataTable)grdPositions.DataSource).Rows)
    {
     string sPosType     = dr["PosType"].ToString();
     if(sPosType == "A"
        || sPosType == "M"
       )
     {
      dr["Status"]       = 1;
     }
     else
     {
      dr["Status"]       = 0;
     }
    }
   }
   catch
   {
   }
  }

  private void lnkSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
  {
   try
   {
    // Inverts each row on its own instead of setting one value for all rows. Statuses 1, 0, 1
    // become 0, 1, 0, and any value other than 1 becomes 1.
    foreach (DataRow dr in ((DataTable)grdPositions.DataSource).Rows)
    {
     if(CInt(dr["Status"]) == 1)
     {
      dr["Status"]       = 0;
     }
     else
     {
      dr["Status"]       = 1;
     }
    }
   }
   catch
   {
   }
  }

  private void btnCheck_Click(object sender, EventArgs e)
  {
   this.StartProcess();
  }

  private void btnSearch_Click(object sender, EventArgs e)
  {
   SearchRecords();
  }

  private void cmbDocType_SelectedIndexChanged(object sender, EventArgs e)
  {
   // Searches only when the change comes from the user with the editor focused. The Text
   // assignment made in Load therefore does not trigger a second search.
   if(!this.cmbDocType.EditorContainsFocus)
   {
    return;
   }
   this.SearchRecords();
  }
 }
}
