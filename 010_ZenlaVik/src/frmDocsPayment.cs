/*
 * Runs a payment dialog for one document total, given to the constructor, in one of two modes
 * chosen by tab. On the single-payment tab the user picks a method in a radio group and types an
 * amount, and every edit recomputes the change. On the split tab each added line goes into
 * lstPayments as a ParamString, and FillGrid rebuilds the grid and the open amount from that list.
 * Confirming either tab by button or Escape runs Process or ProcessAlternate, which fill the
 * public result fields, and the form closes only when that returns true.
 */
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using ZallaFen;
using ZallaFen.Controls.IO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#nullable disable
namespace ZenlaVik;

public class frmDocsPayment : DevExpress.XtraEditors.XtraForm
{
  private AppSettings mclsAppSettings;
  /// <summary>
  /// Radio value 0 to 3 from the single tab; ProcessAlternate resets it to 0.
  /// </summary>
  public int miSelectedPayment = 0;
  /// <summary>
  /// Amount actually applied; Process caps it at the document total, the split path sets 0.
  /// </summary>
  public double mdblPaymentAmount = 0.0;
  /// <summary>
  /// Change shown on the single tab, or the still-open amount after a split confirmation.
  /// </summary>
  public double mdblRestAmount = 0.0;
  private PanelControl panelControl1;
  private SDTextBox ptxtDocSum;
  private Label lblDocSum;
  private SDCalcEdit ptxtRestAmount;
  private Label lblRestAmount;
  private SDTextBox ptxtPaymentAmount;
  private Label lblPaymentSum;
  private Panel line1;
  private IContainer components = (IContainer) null;
  /// <summary>
  /// Set by the constructor after InitializeComponent; Load and every calculation read it, mostly
  /// rounded to two decimals.
  /// </summary>
  private double dblDocSum = 0.0;
  /// <summary>
  /// Null until the first AddRecord; if filled before the form loads, the FillGrid call in Load
  /// shows those entries and subtracts them from the open amount.
  /// </summary>
  public List<ParamString> lstPayments;
  private SimpleButton btnCheck;
  private RadioGroup radioGroupPayment;
  private XtraTabControl xtraTabControl1;
  private XtraTabPage TabPageNormal;
  private XtraTabPage TabPageSplit;
  private Label lblDocSum2;
  private SDTextBox ptxtDocSum2;
  private SimpleButton btnCheck1;
  private Label lblOpenSum;
  private SDTextBox ptxtSumOpen;
  private GridControl grdRecords;
  private SimpleButton btnAddLine;
  private Label label1;
  private Label lblPaymentType;
  private SDCalcEdit ptxtPaymentPartAmount;
  private SDComboBox pcmbPaymentType;
  private BandedGridView GridView1;
  private GridBand gridBand1;
  private DevExpress.XtraEditors.GroupControl groupControlPayment;
  /// <summary>
  /// Read only in PrepareFormForLargeFont during Load, so it must be set before the form is shown.
  /// </summary>
  public bool mbUseStandardSize = true;

  /// <summary>
  /// SetFormValues runs before the controls exist and SetupForm after them; the total is only
  /// stored here and shown later by Load.
  /// </summary>
  public frmDocsPayment(AppSettings clsX, double DocSum)
  {
    this.mclsAppSettings = clsX;
    this.mclsAppSettings.SetFormValues(this);
    this.InitializeComponent();
    this.mclsAppSettings.SetupForm(this);
    this.dblDocSum = DocSum;
  }

  /// <summary>
  /// The radio item values 0 to 3 match the IdPayment values SetupCombo gives the split combo, so
  /// both tabs report methods with the same numbers.
  /// </summary>
  private void InitializeComponent()
  {
    SuperToolTip superToolTip1 = new SuperToolTip();
    ToolTipTitleItem toolTipTitleItem1 = new ToolTipTitleItem();
    SuperToolTip superToolTip2 = new SuperToolTip();
    ToolTipTitleItem toolTipTitleItem2 = new ToolTipTitleItem();
    SuperToolTip superToolTip3 = new SuperToolTip();
    ToolTipTitleItem toolTipTitleItem3 = new ToolTipTitleItem();
    SuperToolTip superToolTip4 = new SuperToolTip();
    ToolTipTitleItem toolTipTitleItem4 = new ToolTipTitleItem();
    this.panelControl1 = new PanelControl();
    this.xtraTabControl1 = new XtraTabControl();
    this.TabPageNormal = new XtraTabPage();
    this.lblDocSum = new Label();
    this.btnCheck = new SimpleButton();
    this.groupControlPayment = new GroupControl();
    this.radioGroupPayment = new RadioGroup();
    this.ptxtDocSum = new SDTextBox();
    this.lblPaymentSum = new Label();
    this.line1 = new Panel();
    this.ptxtPaymentAmount = new SDTextBox();
    this.ptxtRestAmount = new SDCalcEdit();
    this.lblRestAmount = new Label();
    this.TabPageSplit = new XtraTabPage();
    this.label1 = new Label();
    this.lblPaymentType = new Label();
    this.ptxtPaymentPartAmount = new SDCalcEdit();
    this.pcmbPaymentType = new SDComboBox();
    this.btnAddLine = new SimpleButton();
    this.lblOpenSum = new Label();
    this.ptxtSumOpen = new SDTextBox();
    this.grdRecords = new GridControl();
    this.GridView1 = new BandedGridView();
    this.gridBand1 = new GridBand();
    this.lblDocSum2 = new Label();
    this.ptxtDocSum2 = new SDTextBox();
    this.btnCheck1 = new SimpleButton();
    ((ISupportInitialize) this.panelControl1).BeginInit();
    this.panelControl1.SuspendLayout();
    ((ISupportInitialize) this.xtraTabControl1).BeginInit();
    this.xtraTabControl1.SuspendLayout();
    this.TabPageNormal.SuspendLayout();
    ((ISupportInitialize) this.groupControlPayment).BeginInit();
    this.groupControlPayment.SuspendLayout();
    this.radioGroupPayment.Properties.BeginInit();
    this.ptxtDocSum.Properties.BeginInit();
    this.ptxtPaymentAmount.Properties.BeginInit();
    this.ptxtRestAmount.Properties.BeginInit();
    this.TabPageSplit.SuspendLayout();
    this.ptxtPaymentPartAmount.Properties.BeginInit();
    this.pcmbPaymentType.Properties.BeginInit();
    this.ptxtSumOpen.Properties.BeginInit();
    ((ISupportInitialize) this.grdRecords).BeginInit();
    ((System.ComponentModel.ISupportInitialize) this.GridView1).BeginInit();
    this.ptxtDocSum2.Properties.BeginInit();
    this.SuspendLayout();
    this.panelControl1.Controls.Add((Control) this.xtraTabControl1);
    this.panelControl1.Dock = DockStyle.Fill;
    this.panelControl1.Location = new Point(0, 0);
    this.panelControl1.Name = "panelControl1";
    this.panelControl1.Size = new Size(303, 314);
    this.panelControl1.TabIndex = 5;
    this.xtraTabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
    this.xtraTabControl1.Location = new Point(7, 7);
    this.xtraTabControl1.Name = "xtraTabControl1";
    this.xtraTabControl1.SelectedTabPage = this.TabPageNormal;
    this.xtraTabControl1.Size = new Size(289, 301);
    this.xtraTabControl1.TabIndex = 6;
    this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[2]
    {
      this.TabPageNormal,
      this.TabPageSplit
    });
    this.TabPageNormal.Controls.Add((Control) this.lblDocSum);
    this.TabPageNormal.Controls.Add((Control) this.btnCheck);
    this.TabPageNormal.Controls.Add((Control) this.groupControlPayment);
    this.TabPageNormal.Controls.Add((Control) this.ptxtDocSum);
    this.TabPageNormal.Controls.Add((Control) this.lblPaymentSum);
    this.TabPageNormal.Controls.Add((Control) this.line1);
    this.TabPageNormal.Controls.Add((Control) this.ptxtPaymentAmount);
    this.TabPageNormal.Controls.Add((Control) this.ptxtRestAmount);
    this.TabPageNormal.Controls.Add((Control) this.lblRestAmount);
    this.TabPageNormal.Name = "TabPageNormal";
    this.TabPageNormal.Size = new Size(282, 271);
    this.TabPageNormal.Text = "Einzelbuchung";
    this.lblDocSum.BackColor = Color.Transparent;
    this.lblDocSum.Location = new Point(13, 16);
    this.lblDocSum.Name = "lblDocSum";
    this.lblDocSum.Size = new Size(121, 21);
    this.lblDocSum.TabIndex = 72 /*0x48*/;
    this.lblDocSum.Text = "Belegsumme:";
    this.btnCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.btnCheck.Location = new Point(230, 222);
    this.btnCheck.Name = "btnCheck";
    this.btnCheck.Size = new Size(40, 40);
    toolTipTitleItem1.Text = "Übernehmen";
    superToolTip1.Items.Add((BaseToolTipItem) toolTipTitleItem1);
    this.btnCheck.SuperTip = superToolTip1;
    this.btnCheck.TabIndex = 12;
    this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
    this.groupControlPayment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.groupControlPayment.AppearanceCaption.Options.UseFont = true;
    this.groupControlPayment.AppearanceCaption.Options.UseTextOptions = true;
    this.groupControlPayment.AppearanceCaption.TextOptions.HAlignment = HorzAlignment.Center;
    this.groupControlPayment.Controls.Add((Control) this.radioGroupPayment);
    this.groupControlPayment.Location = new Point(16 /*0x10*/, 119);
    this.groupControlPayment.Name = "groupControlPayment";
    this.groupControlPayment.Size = new Size(254, 97);
    this.groupControlPayment.TabIndex = 201;
    this.groupControlPayment.Text = "Bezahlung durch:";
    this.radioGroupPayment.Dock = DockStyle.Fill;
    this.radioGroupPayment.EditValue = (object) 0;
    this.radioGroupPayment.Location = new Point(2, 23);
    this.radioGroupPayment.Name = "radioGroupPayment";
    this.radioGroupPayment.Properties.Appearance.Options.UseFont = true;
    this.radioGroupPayment.Properties.Items.AddRange(new RadioGroupItem[4]
    {
      new RadioGroupItem((object) 0, "  Bar"),
      new RadioGroupItem((object) 1, "  Bankomat"),
      new RadioGroupItem((object) 2, "  Kreditkarte"),
      new RadioGroupItem((object) 3, "  Sonstige")
    });
    this.radioGroupPayment.Size = new Size(250, 72 /*0x48*/);
    toolTipTitleItem2.Text = "Bezahlung durch";
    superToolTip2.Items.Add((BaseToolTipItem) toolTipTitleItem2);
    this.radioGroupPayment.SuperTip = superToolTip2;
    this.radioGroupPayment.TabIndex = 120;
    this.radioGroupPayment.SelectedIndexChanged += new EventHandler(this.radioGroupPayment_SelectedIndexChanged);
    this.ptxtDocSum.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.ptxtDocSum.DataField = "";
    this.ptxtDocSum.Location = new Point(140, 13);
    this.ptxtDocSum.MaxLength = 0;
    this.ptxtDocSum.Name = "ptxtDocSum";
    this.ptxtDocSum.Properties.Appearance.Options.UseFont = true;
    this.ptxtDocSum.Properties.CharacterCasing = CharacterCasing.Upper;
    this.ptxtDocSum.Properties.NullValuePromptAlwaysVisible = false;
    this.ptxtDocSum.Properties.ReadOnly = true;
    this.ptxtDocSum.Size = new Size(130, 21);
    this.ptxtDocSum.TabIndex = 71;
    this.ptxtDocSum.TabStop = false;
    this.ptxtDocSum.TypeCode = 0;
    this.lblPaymentSum.BackColor = Color.Transparent;
    this.lblPaymentSum.Location = new Point(13, 44);
    this.lblPaymentSum.Name = "lblPaymentSum";
    this.lblPaymentSum.Size = new Size(121, 23);
    this.lblPaymentSum.TabIndex = 74;
    this.lblPaymentSum.Text = "Zahlungsbetrag:";
    this.line1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.line1.BackColor = Color.DimGray;
    this.line1.Location = new Point(136, 69);
    this.line1.Name = "line1";
    this.line1.Size = new Size(137, 3);
    this.line1.TabIndex = 119;
    this.ptxtPaymentAmount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.ptxtPaymentAmount.DataField = "";
    this.ptxtPaymentAmount.Location = new Point(140, 41);
    this.ptxtPaymentAmount.MaxLength = 0;
    this.ptxtPaymentAmount.Name = "ptxtPaymentAmount";
    this.ptxtPaymentAmount.Properties.Appearance.Options.UseFont = true;
    this.ptxtPaymentAmount.Properties.CharacterCasing = CharacterCasing.Upper;
    this.ptxtPaymentAmount.Properties.NullValuePromptAlwaysVisible = false;
    this.ptxtPaymentAmount.Size = new Size(130, 21);
    this.ptxtPaymentAmount.TabIndex = 0;
    this.ptxtPaymentAmount.TypeCode = 0;
    this.ptxtPaymentAmount.EditValueChanged += new EventHandler(this.ptxtPaymentAmount_EditValueChanged);
    this.ptxtRestAmount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.ptxtRestAmount.DataField = "";
    this.ptxtRestAmount.Location = new Point(140, 81);
    this.ptxtRestAmount.MaxLength = 0;
    this.ptxtRestAmount.Name = "ptxtRestAmount";
    this.ptxtRestAmount.Properties.Appearance.Options.UseFont = true;
    this.ptxtRestAmount.Properties.CharacterCasing = CharacterCasing.Upper;
    this.ptxtRestAmount.Properties.CloseUpKey = new KeyShortcut(Keys.F11);
    this.ptxtRestAmount.Size = new Size(130, 21);
    this.ptxtRestAmount.TabIndex = 2;
    this.ptxtRestAmount.TypeCode = 0;
    this.lblRestAmount.BackColor = Color.Transparent;
    this.lblRestAmount.Location = new Point(13, 84);
    this.lblRestAmount.Name = "lblRestAmount";
    this.lblRestAmount.Size = new Size(121, 23);
    this.lblRestAmount.TabIndex = 76;
    this.lblRestAmount.Text = "Restgeld:";
    this.TabPageSplit.Controls.Add((Control) this.label1);
    this.TabPageSplit.Controls.Add((Control) this.lblPaymentType);
    this.TabPageSplit.Controls.Add((Control) this.ptxtPaymentPartAmount);
    this.TabPageSplit.Controls.Add((Control) this.pcmbPaymentType);
    this.TabPageSplit.Controls.Add((Control) this.btnAddLine);
    this.TabPageSplit.Controls.Add((Control) this.lblOpenSum);
    this.TabPageSplit.Controls.Add((Control) this.ptxtSumOpen);
    this.TabPageSplit.Controls.Add((Control) this.grdRecords);
    this.TabPageSplit.Controls.Add((Control) this.lblDocSum2);
    this.TabPageSplit.Controls.Add((Control) this.ptxtDocSum2);
    this.TabPageSplit.Controls.Add((Control) this.btnCheck1);
    this.TabPageSplit.Name = "TabPageSplit";
    this.TabPageSplit.Size = new Size(282, 271);
    this.TabPageSplit.Text = "Splittbuchung";
    this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    this.label1.BackColor = Color.Transparent;
    this.label1.Location = new Point(136, 71);
    this.label1.Name = "label1";
    this.label1.Size = new Size(121, 21);
    this.label1.TabIndex = 82;
    this.label1.Text = "Zahlungsbetrag";
    this.lblPaymentType.BackColor = Color.Transparent;
    this.lblPaymentType.Location = new Point(8, 71);
    this.lblPaymentType.Name = "lblPaymentType";
    this.lblPaymentType.Size = new Size(121, 21);
    this.lblPaymentType.TabIndex = 81 /*0x51*/;
    this.lblPaymentType.Text = "Zahlungsart";
    this.ptxtPaymentPartAmount.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    this.ptxtPaymentPartAmount.DataField = "";
    this.ptxtPaymentPartAmount.Location = new Point(139, 95);
    this.ptxtPaymentPartAmount.MaxLength = 0;
    this.ptxtPaymentPartAmount.Name = "ptxtPaymentPartAmount";
    this.ptxtPaymentPartAmount.Properties.Appearance.Options.UseFont = true;
    this.ptxtPaymentPartAmount.Properties.CloseUpKey = new KeyShortcut(Keys.F11);
    this.ptxtPaymentPartAmount.Size = new Size(111, 21);
    this.ptxtPaymentPartAmount.TabIndex = 80 /*0x50*/;
    this.ptxtPaymentPartAmount.TypeCode = 0;
    this.pcmbPaymentType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.pcmbPaymentType.DataField = "";
    this.pcmbPaymentType.DataSource = (object) null;
    this.pcmbPaymentType.DisplayMember = "";
    this.pcmbPaymentType.EditValueAsSelected = false;
    this.pcmbPaymentType.Location = new Point(6, 95);
    this.pcmbPaymentType.MaxLength = 0;
    this.pcmbPaymentType.Name = "pcmbPaymentType";
    this.pcmbPaymentType.Properties.Appearance.Options.UseFont = true;
    this.pcmbPaymentType.Properties.Buttons.AddRange(new EditorButton[1]
    {
      new EditorButton(ButtonPredefines.Combo)
    });
    this.pcmbPaymentType.ReadOnly = false;
    this.pcmbPaymentType.Size = new Size(127, 21);
    this.pcmbPaymentType.TabIndex = 79;
    this.pcmbPaymentType.TypeCode = 0;
    this.pcmbPaymentType.ValueMember = "";
    this.btnAddLine.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    this.btnAddLine.Location = new Point(256 /*0x0100*/, 95);
    this.btnAddLine.Name = "btnAddLine";
    this.btnAddLine.Size = new Size(20, 20);
    toolTipTitleItem3.Text = "Zeile hinzufügen";
    superToolTip3.Items.Add((BaseToolTipItem) toolTipTitleItem3);
    this.btnAddLine.SuperTip = superToolTip3;
    this.btnAddLine.TabIndex = 78;
    this.btnAddLine.Click += new EventHandler(this.btnAdd_Click);
    this.lblOpenSum.BackColor = Color.Transparent;
    this.lblOpenSum.Location = new Point(13, 44);
    this.lblOpenSum.Name = "lblOpenSum";
    this.lblOpenSum.Size = new Size(121, 21);
    this.lblOpenSum.TabIndex = 77;
    this.lblOpenSum.Text = "noch offen:";
    this.ptxtSumOpen.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.ptxtSumOpen.DataField = "";
    this.ptxtSumOpen.Location = new Point(140, 41);
    this.ptxtSumOpen.MaxLength = 0;
    this.ptxtSumOpen.Name = "ptxtSumOpen";
    this.ptxtSumOpen.Properties.Appearance.Options.UseFont = true;
    this.ptxtSumOpen.Properties.CharacterCasing = CharacterCasing.Upper;
    this.ptxtSumOpen.Properties.NullValuePromptAlwaysVisible = false;
    this.ptxtSumOpen.Properties.ReadOnly = true;
    this.ptxtSumOpen.Size = new Size(130, 21);
    this.ptxtSumOpen.TabIndex = 76;
    this.ptxtSumOpen.TabStop = false;
    this.ptxtSumOpen.TypeCode = 0;
    this.grdRecords.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.grdRecords.Location = new Point(6, 123);
    this.grdRecords.MainView = (BaseView) this.GridView1;
    this.grdRecords.Name = "grdRecords";
    this.grdRecords.Size = new Size(270, 93);
    this.grdRecords.TabIndex = 75;
    this.grdRecords.ViewCollection.AddRange(new BaseView[1]
    {
      (BaseView) this.GridView1
    });
    this.GridView1.Bands.AddRange(new GridBand[1]
    {
      this.gridBand1
    });
    this.GridView1.GridControl = this.grdRecords;
    this.GridView1.Name = "GridView1";
    this.GridView1.OptionsCustomization.AllowFilter = false;
    this.GridView1.OptionsCustomization.AllowGroup = false;
    this.GridView1.OptionsView.ShowBands = false;
    this.GridView1.OptionsView.ShowGroupPanel = false;
    this.gridBand1.Caption = "Zahlungen";
    this.gridBand1.Name = "gridBand1";
    this.lblDocSum2.BackColor = Color.Transparent;
    this.lblDocSum2.Location = new Point(13, 16);
    this.lblDocSum2.Name = "lblDocSum2";
    this.lblDocSum2.Size = new Size(121, 21);
    this.lblDocSum2.TabIndex = 74;
    this.lblDocSum2.Text = "Belegsumme:";
    this.ptxtDocSum2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.ptxtDocSum2.DataField = "";
    this.ptxtDocSum2.Location = new Point(140, 13);
    this.ptxtDocSum2.MaxLength = 0;
    this.ptxtDocSum2.Name = "ptxtDocSum2";
    this.ptxtDocSum2.Properties.Appearance.Options.UseFont = true;
    this.ptxtDocSum2.Properties.CharacterCasing = CharacterCasing.Upper;
    this.ptxtDocSum2.Properties.NullValuePromptAlwaysVisible = false;
    this.ptxtDocSum2.Properties.ReadOnly = true;
    this.ptxtDocSum2.Size = new Size(130, 21);
    this.ptxtDocSum2.TabIndex = 73;
    this.ptxtDocSum2.TabStop = false;
    this.ptxtDocSum2.TypeCode = 0;
    this.btnCheck1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
    this.btnCheck1.Location = new Point(230, 222);
    this.btnCheck1.Name = "btnCheck1";
    this.btnCheck1.Size = new Size(40, 40);
    toolTipTitleItem4.Text = "Übernehmen";
    superToolTip4.Items.Add((BaseToolTipItem) toolTipTitleItem4);
    this.btnCheck1.SuperTip = superToolTip4;
    this.btnCheck1.TabIndex = 13;
    this.btnCheck1.Click += new EventHandler(this.btnCheck1_Click);
    this.ClientSize = new Size(303, 314);
    this.Controls.Add((Control) this.panelControl1);
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.KeyPreview = true;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = nameof (frmDocsPayment);
    this.SizeGripStyle = SizeGripStyle.Hide;
    this.StartPosition = FormStartPosition.Manual;
    this.Tag = (object) "LoadDevExSpellChecker=False";
    this.Text = "Zahlung";
    this.TopMost = true;
    this.Activated += new EventHandler(this.frmDocsPayment_Activated);
    this.Load += new EventHandler(this.frmDocsPayment_Load);
    this.Shown += new EventHandler(this.frmDocsPayment_Shown);
    this.KeyDown += new KeyEventHandler(this.frmDocsPayment_KeyDown);
    ((ISupportInitialize) this.panelControl1).EndInit();
    this.panelControl1.ResumeLayout(false);
    ((ISupportInitialize) this.xtraTabControl1).EndInit();
    this.xtraTabControl1.ResumeLayout(false);
    this.TabPageNormal.ResumeLayout(false);
    ((ISupportInitialize) this.groupControlPayment).EndInit();
    this.groupControlPayment.ResumeLayout(false);
    this.radioGroupPayment.Properties.EndInit();
    this.ptxtDocSum.Properties.EndInit();
    this.ptxtPaymentAmount.Properties.EndInit();
    this.ptxtRestAmount.Properties.EndInit();
    this.TabPageSplit.ResumeLayout(false);
    this.ptxtPaymentPartAmount.Properties.EndInit();
    this.pcmbPaymentType.Properties.EndInit();
    this.ptxtSumOpen.Properties.EndInit();
    ((ISupportInitialize) this.grdRecords).EndInit();
    ((System.ComponentModel.ISupportInitialize) this.GridView1).EndInit();
    this.ptxtDocSum2.Properties.EndInit();
    this.ResumeLayout(false);
  }

  /// <summary>
  /// Order matters: SetupGrid must add columns before FillGrid binds data, and the part amount
  /// reads ptxtSumOpen, which FillGrid has just written. Any exception here is swallowed.
  /// </summary>
  private void frmDocsPayment_Load(object sender, EventArgs e)
  {
    try
    {
      this.ptxtDocSum.Text = DataHandler.FormatPrice(this.dblDocSum, 2);
      this.ptxtDocSum2.Text = this.ptxtDocSum.Text;
      // Prefilling the full total makes the change start at zero.
      this.ptxtPaymentAmount.Text = DataHandler.FormatPrice(this.dblDocSum, 2);
      this.CalcDifference();
      this.SetupGrid();
      this.FillGrid();
      SDGridHelper.SetFont(this.grdRecords, GlobalSettings.WinFormsDefaultFontName, -1f);
      this.SetupCombo();
      this.ptxtPaymentPartAmount.EditValue = (object) DataHandler.CDouble((object) this.ptxtSumOpen.Text);
      this.PrepareFormForLargeFont();
      this.Activate();
      this.TopMost = true;
    }
    catch
    {
    }
  }

  private void ptxtPaymentAmount_EditValueChanged(object sender, EventArgs e)
  {
    this.CalcDifference();
  }

  /// <summary>
  /// Escape confirms rather than cancels; KeyPreview lets the form see it before the focused
  /// editor, and the form stays open when processing returns false.
  /// </summary>
  private void frmDocsPayment_KeyDown(object sender, KeyEventArgs e)
  {
    if (e.KeyCode != Keys.Escape)
      return;
    if ((XtraTabPage) this.xtraTabControl1.SelectedTabPage == this.TabPageNormal)
    {
      e.Handled = this.Process();
      if (!e.Handled)
        return;
      this.Close();
    }
    else
    {
      e.Handled = this.ProcessAlternate();
      if (!e.Handled)
        return;
      this.Close();
    }
  }

  private void btnCheck_Click(object sender, EventArgs e)
  {
    if (!this.Process())
      return;
    this.Close();
  }

  private void btnCheck1_Click(object sender, EventArgs e)
  {
    if (!this.ProcessAlternate())
      return;
    this.Close();
  }

  private void radioGroupPayment_SelectedIndexChanged(object sender, EventArgs e)
  {
  }

  private void frmDocsPayment_Shown(object sender, EventArgs e)
  {
  }

  /// <summary>
  /// Each activation puts focus back on the single-payment amount field.
  /// </summary>
  private void frmDocsPayment_Activated(object sender, EventArgs e)
  {
    this.ptxtPaymentAmount.Focus();
  }

  private void btnAdd_Click(object sender, EventArgs e) => this.AddRecord();

  /// <summary>
  /// Paints the form border with the application's default font name.
  /// </summary>
  protected override FormPainter CreateFormBorderPainter()
  {
    return (FormPainter) new ZallaFen.XtraFormPainter((Control) this, (ISkinProvider) this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// Ids 0 to 3 match the radio values; AddRecord looks the display text up by IdPayment in this
  /// same table.
  /// </summary>
  private void SetupCombo()
  {
    try
    {
      System.Data.DataTable dataTable = new System.Data.DataTable();
      dataTable.Columns.Add("IdPayment", typeof (int));
      dataTable.Columns.Add("Payment", typeof (string));
      dataTable.Rows.Add((object) 0, (object) "Bar");
      dataTable.Rows.Add((object) 1, (object) "Bankomat");
      dataTable.Rows.Add((object) 2, (object) "Kreditkarte");
      dataTable.Rows.Add((object) 3, (object) "Sonstiges");
      this.pcmbPaymentType.DisplayMember = "Payment";
      this.pcmbPaymentType.ValueMember = "IdPayment";
      this.pcmbPaymentType.DataSource = (object) dataTable;
    }
    catch (Exception ex)
    {
      this.mclsAppSettings.ExHandler.ShowException(ex);
    }
  }

  /// <summary>
  /// A line needs a selected method and an amount other than zero; negative amounts pass. Example:
  /// total 100, add 30 Bar, then the open amount becomes 70, the combo resets to its first entry
  /// and 70 is prefilled as the next part.
  /// </summary>
  private void AddRecord()
  {
    try
    {
      ParamString paramString = (ParamString) null;
      if (this.pcmbPaymentType.SelectedValue != null && DataHandler.CDouble((object) this.ptxtPaymentPartAmount.Text) != 0.0)
      {
        paramString = new ParamString("");
        int num = DataHandler.CInt(this.pcmbPaymentType.SelectedValue);
        // The id comes from the combo bound to this table, so the filter finds its row.
        string str = DataHandler.CString(((System.Data.DataTable) this.pcmbPaymentType.DataSource).Select("IdPayment=" + num.ToString(), "")[0]["Payment"]);
        double dblVal = DataHandler.CDouble(this.ptxtPaymentPartAmount.EditValue);
        // These keys match the columns FillGrid creates, so each entry fills one grid row.
        paramString.SetValue("IdPayment", (object) num);
        paramString.SetValue("Payment", (object) str);
        paramString.SetValue("PaymentAmount", (object) dblVal);
        if (paramString != null)
        {
          if (this.lstPayments == null)
            this.lstPayments = new List<ParamString>();
          this.lstPayments.Add(paramString);
          this.FillGrid();
          this.pcmbPaymentType.SelectedIndex = 0;
          // Reads the open amount FillGrid has just recalculated.
          this.ptxtPaymentPartAmount.EditValue = (object) DataHandler.CDouble((object) this.ptxtSumOpen.Text);
        }
      }
      else
        this.mclsAppSettings.DisplayMessage("Bitte Daten eingeben !");
    }
    catch (Exception ex)
    {
      this.mclsAppSettings.ExHandler.ShowException(ex);
    }
  }

  private void FillGrid()
  {
    try
    {
      System.Data.DataTable dataTable = new System.Data.DataTable();
      dataTable.Columns.Add("IdPayment", typeof (int));
      dataTable.Columns.Add("Payment", typeof (string));
      dataTable.Columns.Add("PaymentAmount", typeof (double));
      if (this.lstPayments != null)
      {
        for (int index = 0; index < this.lstPayments.Count; ++index)
        {
          DataRow row = dataTable.NewRow();
          ParamString.ToDataRow(this.lstPayments[index], ref row);
          dataTable.Rows.Add(row);
        }
      }
      this.grdRecords.BeginUpdate();
      this.grdRecords.DataSource = (object) dataTable;
      this.grdRecords.EndUpdate();
      double num1 = DataHandler.CDouble(dataTable.Compute("SUM(PaymentAmount)", ""));
      this.ptxtSumOpen.Text = DataHandler.FormatPrice(Math.Round(this.dblDocSum, 2) - num1, 2);
    }
    catch (Exception ex)
    {
      this.mclsAppSettings.ExHandler.ShowException(ex);
    }
  }

  /// <summary>
  /// Only the controls listed here change font; all of them share one 11-point Tahoma instance.
  /// </summary>
  private void PrepareFormForLargeFont()
  {
    try
    {
      if (this.mbUseStandardSize)
        return;
      Font font = new Font("Tahoma", 11f);
      this.lblDocSum.Font = font;
      this.lblDocSum2.Font = font;
      this.lblPaymentSum.Font = font;
      this.lblOpenSum.Font = font;
      this.lblRestAmount.Font = font;
      this.ptxtDocSum.Font = font;
      this.ptxtDocSum2.Font = font;
      this.ptxtPaymentAmount.Font = font;
      this.ptxtRestAmount.Font = font;
      this.pcmbPaymentType.Font = font;
      this.ptxtPaymentPartAmount.Font = font;
      this.ptxtSumOpen.Font = font;
      this.groupControlPayment.AppearanceCaption.Font = font;
      this.radioGroupPayment.Font = font;
      this.grdRecords.Font = font;
    }
    catch (Exception ex)
    {
      this.mclsAppSettings.ExHandler.ShowException(ex);
    }
  }

  /// <summary>
  /// Change is the typed amount minus the total rounded to two places: total 47.50, typed 50 gives
  /// 2.50; typing too little gives a negative value. Runs on every edit, so parse errors are
  /// ignored.
  /// </summary>
  private void CalcDifference()
  {
    try
    {
      double num = DataHandler.CDouble((object) this.ptxtPaymentAmount.Text) - Math.Round(this.dblDocSum, 2);
      this.ptxtRestAmount.Text = DataHandler.FormatPrice(num, 2);
    }
    catch
    {
    }
  }

  /// <summary>
  /// Reads the values the controls show instead of recalculating them. Example: total 47.50, typed
  /// 50 gives mdblPaymentAmount 47.50 and mdblRestAmount 2.50. An exception leaves false and keeps
  /// the dialog open.
  /// </summary>
  private bool Process()
  {
    bool flag = false;
    try
    {
      this.miSelectedPayment = DataHandler.CInt(this.radioGroupPayment.EditValue);
      this.mdblPaymentAmount = DataHandler.CDouble((object) this.ptxtPaymentAmount.Text);
      // The cap compares with the unrounded total.
      if (this.mdblPaymentAmount > this.dblDocSum)
        this.mdblPaymentAmount = this.dblDocSum;
      this.mdblRestAmount = DataHandler.CDouble((object) this.ptxtRestAmount.Text);
      flag = true;
    }
    catch (Exception ex)
    {
      this.mclsAppSettings.ExHandler.ShowException(ex);
    }
    return flag;
  }

  /// <summary>
  /// Only a positive open amount asks for confirmation; a negative one, from overpaying, passes
  /// silently. The split lines stay in lstPayments, and the remainder goes to mdblRestAmount.
  /// </summary>
  private bool ProcessAlternate()
  {
    bool flag = false;
    try
    {
      if (DataHandler.CDouble((object) this.ptxtSumOpen.Text) > 0.0 && this.mclsAppSettings.DisplayDialog("Es wurde noch nicht der komplette Betrag gebucht !" + Environment.NewLine + "Wollen Sie trotzdem fortfahren ?") == DialogResult.No)
        return false;
      this.miSelectedPayment = 0;
      this.mdblPaymentAmount = 0.0;
      this.mdblRestAmount = DataHandler.CDouble((object) this.ptxtSumOpen.Text);
      flag = true;
    }
    catch (Exception ex)
    {
      this.mclsAppSettings.ExHandler.ShowException(ex);
    }
    return flag;
  }

  /// <summary>
  /// Clears existing columns and repository items first, so a repeat call does not duplicate them;
  /// the field names match the table FillGrid binds.
  /// </summary>
  private void SetupGrid()
  {
    try
    {
      this.GridView1.BeginUpdate();
      this.GridView1.Columns.Clear();
      this.gridBand1.Columns.Clear();
      this.grdRecords.RepositoryItems.Clear();
      SDGridHelper.AddGridColumn((GridView) this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdPayment", "IdZahlung", false, 20, false));
      SDGridHelper.AddGridColumn((GridView) this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Payment", "Zahlung", true, 20, false));
      SDGridHelper.AddGridColumn((GridView) this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("PaymentAmount", "Zahlungsbetrag", true, 50, false));
      this.GridView1.EndUpdate();
    }
    catch (Exception ex)
    {
      this.mclsAppSettings.ExHandler.ShowException(ex);
    }
  }
}
