/*
 * Runs a five-page label wizard: a welcome page, a data source page, a page for sheet geometry, a
 * page for line layout and a completion page. Records from a chosen table are loaded into
 * mdtRecords with a Status column that marks them for printing. The user sets sheet geometry
 * (rows, columns, label size, margins, spacing) and up to five text lines that may hold
 * {ColumnName} tokens and per-line fonts. GetValues copies the geometry into the m_ fields and
 * psValues holds the line texts and fonts. Both are handed to AppRoutines.PrintLabels in a report
 * editor window, either as a sample preview or, on Finish, for the selected records. A layout can
 * be saved to or loaded from an XML file. A loaded layout is pushed back into the controls as the
 * user moves between pages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using ZallaFen;
using AlneZo;
using SDImages;
using ZallaFen.Controls.IO;

namespace ZenlaVik
{
		public class frmLabelWizard : DevExpress.XtraEditors.XtraForm
		{
				private DevExpress.XtraWizard.WizardControl wizardControl1;
				private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
				private DevExpress.XtraWizard.WizardPage wizardPageLabelProperties;
				private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
				private DevExpress.XtraEditors.GroupControl groupBox2;
				private DevExpress.XtraEditors.LabelControl label10;
				private DevExpress.XtraEditors.LabelControl label9;
				private SDTextBox txtLabelWidth;
				private SDTextBox txtLabelHeight;
				private DevExpress.XtraEditors.LabelControl label3;
				private DevExpress.XtraEditors.LabelControl label4;
				private DevExpress.XtraEditors.GroupControl groupBox1;
				private DevExpress.XtraEditors.LabelControl label2;
				private DevExpress.XtraEditors.LabelControl label1;
				private DevExpress.XtraEditors.GroupControl groupBox3;
				private DevExpress.XtraEditors.LabelControl label12;
				private DevExpress.XtraEditors.LabelControl label11;
				private SDTextBox txtPageMarginTop;
				private SDTextBox txtPageMarginLeft;
				private DevExpress.XtraEditors.LabelControl label5;
				private DevExpress.XtraEditors.LabelControl label6;
				private DevExpress.XtraEditors.GroupControl groupBox4;
				private DevExpress.XtraEditors.LabelControl label14;
				private DevExpress.XtraEditors.LabelControl label13;
				private SDTextBox txtSpaceVertical;
				private SDTextBox txtSpaceHorizontal;
				private DevExpress.XtraEditors.LabelControl label7;
				private DevExpress.XtraEditors.LabelControl label8;
				private DevExpress.XtraEditors.SimpleButton btnPreview;
				private DevExpress.XtraWizard.WizardPage wizardPageDataSource;
				private DevExpress.XtraEditors.SpinEdit updownNoOfColumns;
				private DevExpress.XtraEditors.SpinEdit updownNoOfRows;
				private DevExpress.XtraEditors.LabelControl labelControl1;
				private DevExpress.XtraEditors.ComboBoxEdit cmbDataSource;
				/// <summary>
				/// Settings object passed in by the constructor; every error path in this form
				/// reports through its ExHandler or HandleInternalException.
				/// </summary>
				private AppSettings mclsAppSettings;
				/// <summary>
				/// Records of the chosen table, created by LoadData; stays null until a load
				/// succeeds, and the data source page keeps Next disabled while it is null.
				/// </summary>
				private DataTable mdtRecords;
				/// <summary>
				/// Per-line layout (LineNText, LineNFontName, LineNFontSize, LineNFontBold,
				/// LineNFontItalic for N = 1..5), created in SetupParamString and replaced as a
				/// whole when a layout file is loaded.
				/// </summary>
				private ZallaFen.ParamString psValues;
				/// <summary>
				/// Sheet geometry filled by GetValues from the controls or by LoadLabelSheet from a
				/// file; the public read-only properties below expose these values.
				/// </summary>
				private int m_NoOfColumns;
				private int m_NoOfRows;
				private int m_LabelWidth;
				private int m_LabelHeight;
				private int m_PageMarginLeft;
				private int m_PageMarginTop;
				private int m_SpaceHorizontal;
				private int m_SpaceVertical;
				/// <summary>
				/// Page size passed on with the geometry; these defaults stay in force unless a
				/// loaded layout file overrides them.
				/// </summary>
				private int m_PageWidth = 830;
				private int m_PageHeight = 1170;
				private frmReportsEditor m_frmEditor;
				/// <summary>
				/// Delay in milliseconds that Load gives both timers, replacing the 500 set in the
				/// designer code.
				/// </summary>
				private int iTimerIntervall = 300;
				private System.Windows.Forms.Timer timerPreview;
				/// <summary>
				/// Set once a layout file has been read; from then on, entering the data source,
				/// properties and layout pages re-applies the stored values to the controls.
				/// </summary>
				private bool mbLayoutLoaded;
				private DevExpress.XtraGrid.GridControl grdRecords;
				private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
				private DevExpress.XtraEditors.SimpleButton btnLoadData;
				private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
				private DevExpress.XtraEditors.SimpleButton btnToggleSelection;
				private DevExpress.XtraWizard.WizardPage wizardPageLabelLayout;
				private ZallaFen.Controls.IO.SDTextControl sdTextControl1;
				private DevExpress.XtraEditors.LabelControl labelControl5;
				private DevExpress.XtraEditors.LabelControl labelControl4;
				private DevExpress.XtraEditors.LabelControl labelControl3;
				private DevExpress.XtraEditors.LabelControl labelControl2;
				private SDTextBox txtLine5;
				private DevExpress.XtraEditors.LabelControl labelControl6;
				private SDTextBox txtLine4;
				private SDTextBox txtLine3;
				private SDTextBox txtLine2;
				private SDTextBox txtLine1;
				private DevExpress.XtraEditors.SimpleButton btnFont1;
				private DevExpress.XtraEditors.SimpleButton btnFont5;
				private DevExpress.XtraEditors.SimpleButton btnFont4;
				private DevExpress.XtraEditors.SimpleButton btnFont3;
				private DevExpress.XtraEditors.SimpleButton btnFont2;
				private DevExpress.XtraEditors.SimpleButton btnLoadXML;
				private DevExpress.XtraEditors.LabelControl labelControl7;
				private DevExpress.XtraEditors.LabelControl labelControl8;
				private DevExpress.XtraEditors.SimpleButton btnSaveXML;
				private System.Windows.Forms.Timer timerPrint;

				/// <summary>
				/// SetFormValues runs before the controls exist and SetupForm after
				/// InitializeComponent, so keep InitializeComponent between the two calls.
				/// </summary>
				public frmLabelWizard(AppSettings clsX)
				{
						mclsAppSettings = clsX;
						mclsAppSettings.SetFormValues(this);
						InitializeComponent();
						mclsAppSettings.SetupForm(this);
				}

				public int NoOfColumns
				{
						get { return m_NoOfColumns; }
				}
				public int NoOfRows
				{
						get { return m_NoOfRows; }
				}
				public int LabelWidth
				{
						get { return m_LabelWidth; }
				}
				public int LabelHeight
				{
						get { return m_LabelHeight; }
				}
				public int PageMarginLeft
				{
						get { return m_PageMarginLeft; }
				}
				public int PageMarginTop
				{
						get { return m_PageMarginTop; }
				}
				private frmReportsEditor frmEditor
				{
						get { return m_frmEditor; }
						set { m_frmEditor = value; }
				}
				public int SpaceHorizontal
				{
						get { return m_SpaceHorizontal; }
				}
				public int SpaceVertical
				{
						get { return m_SpaceVertical; }
				}
				public int PageWidth
				{
						get { return this.m_PageWidth; }
						set { this.m_PageWidth = value; }
				}
				public int PageHeight
				{
						get { return this.m_PageHeight; }
						set { this.m_PageHeight = value; }
				}
				/// <summary>
				/// Index of the selected grid row, or -1 when SDGridHelper cannot supply one (for
				/// example when nothing is selected and the index lookup throws).
				/// </summary>
				private int CurrentRowIndex
				{
						get
						{
								try
								{
										// Only the first selected index is used, so with a
										// multi-row selection ToggleStatus acts on that row alone.
										return SDGridHelper.SelectedRowIndex(this.grdRecords)[0];
								}
								catch
								{
										return -1;
								}
						}
						set
						{
								SDGridHelper.SetSelectedRowIndex(this.grdRecords, value);
						}
				}

				/// <summary>
				/// Fills the table list and creates an empty psValues before any page can use them.
				/// </summary>
				private void frmLabelWizard_Load(object sender, EventArgs e)
				{
						SetupDataSourceCombo();
						SetupParamString();
						// Both timers are one-shot delays: each tick handler stops its timer
						// before doing the work.
						timerPreview.Interval = iTimerIntervall;
						timerPrint.Interval = iTimerIntervall;
						// The layout sample is shown in page view without scroll bars.
						this.sdTextControl1.TextControl.ViewMode = TXTextControl.ViewMode.PageView;
						this.sdTextControl1.TextControl.ScrollBars = ScrollBars.None;
				}
				private void frmLabelWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
				{
						AppRoutines.DisplayHelp(this, "Listendruck_Etikettendruck.htm");
						hlpevent.Handled = true;
				}
				private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
				{
						StartProcess();
				}
				private void btnPreview_Click(object sender, EventArgs e)
				{
						ShowPreview(false);
				}
				/// <summary>
				/// Runs page-specific setup each time a page becomes current; the page order
				/// (welcome, data source, properties, layout, completion) comes from Pages.AddRange
				/// in InitializeComponent.
				/// </summary>
				private void wizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
				{
						// DataSource auswählen
						if (e.Page == wizardPageDataSource)
						{
								// Next stays blocked until LoadData succeeds, which guarantees
								// mdtRecords is set by the time the layout page uses it.
								if (mdtRecords == null)
								{
										this.wizardPageDataSource.AllowNext = false;
								}
								// Writes the stored geometry into the properties page controls.
								// Because mbLayoutLoaded stays true, this happens on every entry
								// into this page and overwrites the controls with the last values
								// taken by GetValues or LoadLabelSheet.
								if (mbLayoutLoaded == true)
								{
										SetValues();
								}
						}
						// Etiketten Einstellungen
						if (e.Page == wizardPageLabelProperties)
						{
								// The preview button and the Next button follow the same validity
								// check, so an invalid number blocks both.
								btnPreview.Enabled = CheckValues();
								this.wizardPageLabelProperties.AllowNext = btnPreview.Enabled;
								if (mbLayoutLoaded == true)
								{
										// Fills the five line text boxes from psValues so they are
										// ready when the layout page opens.
										SetValuesX();
								}
						}
						// Etiketten Layout
						if (e.Page == wizardPageLabelLayout)
						{
								// Rebuilds the column-token menus from the current mdtRecords
								// columns, so a different table loaded on the data source page
								// yields a matching menu.
								AssigneContextMenues();
								if (mbLayoutLoaded == true)
								{
										// The preview is drawn only while this page is selected,
										// so it has to be called here after the page switch.
										DisplayLabelPreview();
								}
						}
				}

				/// <summary>
				/// Started by ShowPreview just before the blocking ShowDialog call; the tick then
				/// fills the already open modal editor.
				/// </summary>
				private void timerPreview_Tick(object sender, EventArgs e)
				{
						try
						{
								// ggf. notwendige Anzeigeverzögerung einbauen
								timerPreview.Stop();
								// Stopping first keeps the tick from repeating while the preview
								// is rendered.
								ShowPreviewX();
						}
						catch (Exception ex)
						{
								mclsAppSettings.ExHandler.ShowException(ex);
						}
				}
				/// <summary>
				/// Started by ShowPreview(true) before the editor is shown non-modally; fills it
				/// with the selected records and then closes the wizard, leaving the editor open.
				/// </summary>
				private void timerPrint_Tick(object sender, EventArgs e)
				{
						try
						{
								// ggf. notwendige Anzeigeverzögerung einbauen
								timerPrint.Stop();
								ShowPrintPreview();
								// Closing happens only after ShowPrintPreview returns; if it
								// throws, the catch reports the error and the wizard stays open.
								this.Close();
						}
						catch (Exception ex)
						{
								mclsAppSettings.ExHandler.ShowException(ex);
						}
				}

				private void btnLoadData_Click(object sender, EventArgs e)
				{
						LoadData();
				}
				private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
				{
						this.Close();
				}
				/// <summary>
				/// Every geometry control change re-runs CheckValues, so Next and the preview
				/// button stay disabled while any field fails to parse as a number.
				/// </summary>
				private void updownNoOfRows_ValueChanged(object sender, EventArgs e)
				{
						btnPreview.Enabled = CheckValues();
						this.wizardPageLabelProperties.AllowNext = btnPreview.Enabled;
				}
				private void updownNoOfColumns_ValueChanged(object sender, EventArgs e)
				{
						btnPreview.Enabled = CheckValues();
						this.wizardPageLabelProperties.AllowNext = btnPreview.Enabled;
				}
				private void txtPageMarginLeft_EditValueChanged(object sender, EventArgs e)
				{
						btnPreview.Enabled = CheckValues();
						this.wizardPageLabelProperties.AllowNext = btnPreview.Enabled;
				}
				private void txtPageMarginTop_EditValueChanged(object sender, EventArgs e)
				{
						btnPreview.Enabled = CheckValues();
						this.wizardPageLabelProperties.AllowNext = btnPreview.Enabled;
				}
				private void txtLabelWidth_EditValueChanged(object sender, EventArgs e)
				{
						btnPreview.Enabled = CheckValues();
						this.wizardPageLabelProperties.AllowNext = btnPreview.Enabled;
				}
				private void txtLabelHeight_EditValueChanged(object sender, EventArgs e)
				{
						btnPreview.Enabled = CheckValues();
						this.wizardPageLabelProperties.AllowNext = btnPreview.Enabled;
				}
				private void txtSpaceHorizontal_EditValueChanged(object sender, EventArgs e)
				{
						btnPreview.Enabled = CheckValues();
						this.wizardPageLabelProperties.AllowNext = btnPreview.Enabled;
				}
				private void txtSpaceVertical_EditValueChanged(object sender, EventArgs e)
				{
						btnPreview.Enabled = CheckValues();
						this.wizardPageLabelProperties.AllowNext = btnPreview.Enabled;
				}
				/// <summary>
				/// A double-click flips the print flag of the selected record only.
				/// </summary>
				private void grdRecords_DoubleClick(object sender, EventArgs e)
				{
						ToggleStatus();
				}

				private void btnToggleSelection_Click(object sender, EventArgs e)
				{
						ToggleSelection();
				}

				private void btnFont1_Click(object sender, EventArgs e)
				{
						ShowFontDialog(1);
				}
				private void btnFont2_Click(object sender, EventArgs e)
				{
						ShowFontDialog(2);
				}
				private void btnFont3_Click(object sender, EventArgs e)
				{
						ShowFontDialog(3);
				}
				private void btnFont4_Click(object sender, EventArgs e)
				{
						ShowFontDialog(4);
				}
				private void btnFont5_Click(object sender, EventArgs e)
				{
						ShowFontDialog(5);
				}
				private void txtLine1_EditValueChanged(object sender, EventArgs e)
				{
						DisplayLabelPreview();
				}
				private void txtLine2_EditValueChanged(object sender, EventArgs e)
				{
						DisplayLabelPreview();
				}
				private void txtLine3_EditValueChanged(object sender, EventArgs e)
				{
						DisplayLabelPreview();
				}
				private void txtLine4_EditValueChanged(object sender, EventArgs e)
				{
						DisplayLabelPreview();
				}
				private void txtLine5_EditValueChanged(object sender, EventArgs e)
				{
						DisplayLabelPreview();
				}
				/// <summary>
				/// Shared click handler for every column item of the context menu built by
				/// AssigneContextMenues; it appends a {ColumnName} token to the text box the menu
				/// was opened on.
				/// </summary>
				private void ToolStripMenuItem_Click(object sender, EventArgs e)
				{
						try
						{
								if (sender.GetType().Name == "ToolStripMenuItem")
								{
										ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
										// ContextMenuStrip ermitteln
										ToolStripMenuItem parent = menuItem;
										ContextMenuStrip cms = null;
										// Walks up through nested menu items until one whose Owner
										// is a ContextMenuStrip is found; the loop ends only when
										// such an owner is found.
										while (cms == null)
										{
												if (parent.Owner is ContextMenuStrip)
												{
														cms = parent.Owner as ContextMenuStrip;
												}
												parent = parent.OwnerItem as ToolStripMenuItem;
										}
										if (cms != null)
										{
												// SourceControl is the control the menu was opened
												// on; its Parent is treated as the TextEdit itself.
												Control c = cms.SourceControl;
												if ((menuItem.Name == "Barcode") && (c.Parent != null))
												{
														// Font für Barcodes setzen
														TextEdit tb = (TextEdit)c.Parent;
														// The line number is the last character of the
														// editor name, e.g. "txtLine3" gives "3" and keys
														// such as "Line3FontName".
														string sLine = tb.Name.Substring(tb.Name.Length - 1);
														psValues.SetValue("Line" + sLine + "FontName", "3 of 9 Barcode");
														// The size uses the same scale as ShowFontDialog
														// (points × 20), so 240 stands for a 12-point font.
														psValues.SetValue("Line" + sLine + "FontSize", "240");
												}
												// The item Name is the raw column name, so the token
												// matches the column that DisplayLabelPreview
												// replaces and PrintLabels receives.
												c.Text = c.Text + "{" + menuItem.Name + "}";
										}
								}
						}
						catch (Exception ex)
						{
								mclsAppSettings.ExHandler.ShowException(ex);
						}
				}
				private void btnSaveXML_Click(object sender, EventArgs e)
				{
						CreateLabelSheet();
				}
				private void btnLoadXML_Click(object sender, EventArgs e)
				{
						LoadLabelSheet();
				}

				/// <summary>
				/// Draws the form border with the application's default WinForms font name.
				/// </summary>
				protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
				{
						return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
				}

				#region " Designer "
				/// <summary> 
				/// Required designer variable.
				/// </summary>
				private System.ComponentModel.IContainer components = null;

				/// <summary> 
				/// Clean up any resources being used.
				/// </summary>
				protected override void Dispose(bool disposing)
				{
						// Designer components are disposed only on an explicit Dispose, not from
						// the finalizer path.
						if (disposing)
						{
								if (components != null)
								{
										components.Dispose();
								}
						}
						base.Dispose(disposing);
				}

				#region " Vom Windows Form Designer generierter Code "
				/// <summary>
				/// Builds the controls and wires the events. Defaults are: 5 rows, 3 columns (both
				/// limited to 1..20), label height 50 and width 40, margins 20 and spacing 5, all
				/// in mm. The two timers start at 500 ms here, and Load later sets them to 300 ms.
				/// </summary>
				private void InitializeComponent()
				{
						DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
						DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.btnLoadXML = new DevExpress.XtraEditors.SimpleButton();
            this.wizardPageLabelProperties = new DevExpress.XtraWizard.WizardPage();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.label11 = new DevExpress.XtraEditors.LabelControl();
            this.txtPageMarginTop = new ZallaFen.Controls.IO.SDTextBox();
            this.txtPageMarginLeft = new ZallaFen.Controls.IO.SDTextBox();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox4 = new DevExpress.XtraEditors.GroupControl();
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.label13 = new DevExpress.XtraEditors.LabelControl();
            this.txtSpaceVertical = new ZallaFen.Controls.IO.SDTextBox();
            this.txtSpaceHorizontal = new ZallaFen.Controls.IO.SDTextBox();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.txtLabelWidth = new ZallaFen.Controls.IO.SDTextBox();
            this.txtLabelHeight = new ZallaFen.Controls.IO.SDTextBox();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.updownNoOfColumns = new DevExpress.XtraEditors.SpinEdit();
            this.updownNoOfRows = new DevExpress.XtraEditors.SpinEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.btnSaveXML = new DevExpress.XtraEditors.SimpleButton();
            this.wizardPageDataSource = new DevExpress.XtraWizard.WizardPage();
            this.btnToggleSelection = new DevExpress.XtraEditors.SimpleButton();
            this.btnLoadData = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.cmbDataSource = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.wizardPageLabelLayout = new DevExpress.XtraWizard.WizardPage();
            this.btnFont5 = new DevExpress.XtraEditors.SimpleButton();
            this.btnFont4 = new DevExpress.XtraEditors.SimpleButton();
            this.btnFont3 = new DevExpress.XtraEditors.SimpleButton();
            this.btnFont2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnFont1 = new DevExpress.XtraEditors.SimpleButton();
            this.txtLine5 = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtLine4 = new ZallaFen.Controls.IO.SDTextBox();
            this.txtLine3 = new ZallaFen.Controls.IO.SDTextBox();
            this.txtLine2 = new ZallaFen.Controls.IO.SDTextBox();
            this.txtLine1 = new ZallaFen.Controls.IO.SDTextBox();
            this.sdTextControl1 = new ZallaFen.Controls.IO.SDTextControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.timerPreview = new System.Windows.Forms.Timer();
            this.timerPrint = new System.Windows.Forms.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.welcomeWizardPage1.SuspendLayout();
            this.wizardPageLabelProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageMarginTop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageMarginLeft.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpaceVertical.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpaceHorizontal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updownNoOfColumns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updownNoOfRows.Properties)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            this.wizardPageDataSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataSource.Properties)).BeginInit();
            this.wizardPageLabelLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLine5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLine4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLine3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLine2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLine1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Appearance.ExteriorPage.Options.UseFont = true;
            this.wizardControl1.Appearance.Page.Options.UseFont = true;
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageLabelProperties);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageDataSource);
            this.wizardControl1.Controls.Add(this.wizardPageLabelLayout);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageDataSource,
            this.wizardPageLabelProperties,
            this.wizardPageLabelLayout,
            this.completionWizardPage1});
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Controls.Add(this.labelControl7);
            this.welcomeWizardPage1.Controls.Add(this.btnLoadXML);
            this.welcomeWizardPage1.IntroductionText = "Dieser Assistent hilft Ihnen beim Erstellen von Etiketten";
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.ProceedText = "Um fortzufahren auf Weiter klicken";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(299, 198);
            this.welcomeWizardPage1.Text = "Willkommen zum Etiketten Assisten";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Location = new System.Drawing.Point(14, 84);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(195, 14);
            this.labelControl7.TabIndex = 1;
            this.labelControl7.Text = "Bestehendes Etikettenformat laden";
            // 
            // btnLoadXML
            // 
            this.btnLoadXML.Appearance.Options.UseFont = true;
            this.btnLoadXML.Location = new System.Drawing.Point(14, 103);
            this.btnLoadXML.Name = "btnLoadXML";
            this.btnLoadXML.Size = new System.Drawing.Size(80, 23);
            this.btnLoadXML.TabIndex = 0;
            this.btnLoadXML.Text = "laden ...";
            this.btnLoadXML.Click += new System.EventHandler(this.btnLoadXML_Click);
            // 
            // wizardPageLabelProperties
            // 
            this.wizardPageLabelProperties.Controls.Add(this.btnPreview);
            this.wizardPageLabelProperties.Controls.Add(this.groupBox3);
            this.wizardPageLabelProperties.Controls.Add(this.groupBox4);
            this.wizardPageLabelProperties.Controls.Add(this.groupBox2);
            this.wizardPageLabelProperties.Controls.Add(this.groupBox1);
            this.wizardPageLabelProperties.DescriptionText = "Treffen Sie die Einstellungen für die Etiketten";
            this.wizardPageLabelProperties.Name = "wizardPageLabelProperties";
            this.wizardPageLabelProperties.Size = new System.Drawing.Size(484, 209);
            this.wizardPageLabelProperties.Text = "Etiketten Einstellungen";
            // 
            // btnPreview
            // 
            this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreview.Location = new System.Drawing.Point(437, 164);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(40, 40);
            this.btnPreview.TabIndex = 6;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.AppearanceCaption.Options.UseFont = true;
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.txtPageMarginTop);
            this.groupBox3.Controls.Add(this.txtPageMarginLeft);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Location = new System.Drawing.Point(217, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(212, 86);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.Text = "Seiteneinstellungen";
            // 
            // label12
            // 
            this.label12.Appearance.Options.UseFont = true;
            this.label12.Location = new System.Drawing.Point(152, 58);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(20, 14);
            this.label12.TabIndex = 9;
            this.label12.Text = "mm";
            // 
            // label11
            // 
            this.label11.Appearance.Options.UseFont = true;
            this.label11.Location = new System.Drawing.Point(152, 32);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(20, 14);
            this.label11.TabIndex = 8;
            this.label11.Text = "mm";
            // 
            // txtPageMarginTop
            // 
            this.txtPageMarginTop.DataField = "";
            this.txtPageMarginTop.EditValue = "20";
            this.txtPageMarginTop.Location = new System.Drawing.Point(96, 53);
            this.txtPageMarginTop.MaxLength = 0;
            this.txtPageMarginTop.Name = "txtPageMarginTop";
            this.txtPageMarginTop.Properties.Appearance.Options.UseFont = true;
            this.txtPageMarginTop.Properties.NullValuePromptAlwaysVisible = false;
            this.txtPageMarginTop.Size = new System.Drawing.Size(40, 21);
            this.txtPageMarginTop.TabIndex = 7;
            this.txtPageMarginTop.TypeCode = 0;
            this.txtPageMarginTop.EditValueChanged += new System.EventHandler(this.txtPageMarginTop_EditValueChanged);
            // 
            // txtPageMarginLeft
            // 
            this.txtPageMarginLeft.DataField = "";
            this.txtPageMarginLeft.EditValue = "20";
            this.txtPageMarginLeft.Location = new System.Drawing.Point(96, 28);
            this.txtPageMarginLeft.MaxLength = 0;
            this.txtPageMarginLeft.Name = "txtPageMarginLeft";
            this.txtPageMarginLeft.Properties.Appearance.Options.UseFont = true;
            this.txtPageMarginLeft.Properties.NullValuePromptAlwaysVisible = false;
            this.txtPageMarginLeft.Size = new System.Drawing.Size(40, 21);
            this.txtPageMarginLeft.TabIndex = 6;
            this.txtPageMarginLeft.TypeCode = 0;
            this.txtPageMarginLeft.EditValueChanged += new System.EventHandler(this.txtPageMarginLeft_EditValueChanged);
            // 
            // label5
            // 
            this.label5.Appearance.Options.UseFont = true;
            this.label5.Location = new System.Drawing.Point(16, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 14);
            this.label5.TabIndex = 5;
            this.label5.Text = "Rand Oben:";
            // 
            // label6
            // 
            this.label6.Appearance.Options.UseFont = true;
            this.label6.Location = new System.Drawing.Point(16, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 14);
            this.label6.TabIndex = 4;
            this.label6.Text = "Rand Links:";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.AppearanceCaption.Options.UseFont = true;
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.txtSpaceVertical);
            this.groupBox4.Controls.Add(this.txtSpaceHorizontal);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Location = new System.Drawing.Point(217, 100);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(212, 104);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.Text = "Abstand zwischen Etiketten";
            // 
            // label14
            // 
            this.label14.Appearance.Options.UseFont = true;
            this.label14.Location = new System.Drawing.Point(152, 60);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(20, 14);
            this.label14.TabIndex = 9;
            this.label14.Text = "mm";
            // 
            // label13
            // 
            this.label13.Appearance.Options.UseFont = true;
            this.label13.Location = new System.Drawing.Point(152, 34);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(20, 14);
            this.label13.TabIndex = 8;
            this.label13.Text = "mm";
            // 
            // txtSpaceVertical
            // 
            this.txtSpaceVertical.DataField = "";
            this.txtSpaceVertical.EditValue = "5";
            this.txtSpaceVertical.Location = new System.Drawing.Point(96, 55);
            this.txtSpaceVertical.MaxLength = 0;
            this.txtSpaceVertical.Name = "txtSpaceVertical";
            this.txtSpaceVertical.Properties.Appearance.Options.UseFont = true;
            this.txtSpaceVertical.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSpaceVertical.Size = new System.Drawing.Size(40, 21);
            this.txtSpaceVertical.TabIndex = 7;
            this.txtSpaceVertical.TypeCode = 0;
            this.txtSpaceVertical.EditValueChanged += new System.EventHandler(this.txtSpaceVertical_EditValueChanged);
            // 
            // txtSpaceHorizontal
            // 
            this.txtSpaceHorizontal.DataField = "";
            this.txtSpaceHorizontal.EditValue = "5";
            this.txtSpaceHorizontal.Location = new System.Drawing.Point(96, 30);
            this.txtSpaceHorizontal.MaxLength = 0;
            this.txtSpaceHorizontal.Name = "txtSpaceHorizontal";
            this.txtSpaceHorizontal.Properties.Appearance.Options.UseFont = true;
            this.txtSpaceHorizontal.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSpaceHorizontal.Size = new System.Drawing.Size(40, 21);
            this.txtSpaceHorizontal.TabIndex = 6;
            this.txtSpaceHorizontal.TypeCode = 0;
            this.txtSpaceHorizontal.EditValueChanged += new System.EventHandler(this.txtSpaceHorizontal_EditValueChanged);
            // 
            // label7
            // 
            this.label7.Appearance.Options.UseFont = true;
            this.label7.Location = new System.Drawing.Point(16, 60);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 14);
            this.label7.TabIndex = 5;
            this.label7.Text = "Vertikal";
            // 
            // label8
            // 
            this.label8.Appearance.Options.UseFont = true;
            this.label8.Location = new System.Drawing.Point(16, 34);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 14);
            this.label8.TabIndex = 4;
            this.label8.Text = "Horizontal";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.AppearanceCaption.Options.UseFont = true;
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtLabelWidth);
            this.groupBox2.Controls.Add(this.txtLabelHeight);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(3, 100);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(208, 104);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.Text = "Etiketten Größe";
            // 
            // label10
            // 
            this.label10.Appearance.Options.UseFont = true;
            this.label10.Location = new System.Drawing.Point(152, 58);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(20, 14);
            this.label10.TabIndex = 7;
            this.label10.Text = "mm";
            // 
            // label9
            // 
            this.label9.Appearance.Options.UseFont = true;
            this.label9.Location = new System.Drawing.Point(152, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 14);
            this.label9.TabIndex = 6;
            this.label9.Text = "mm";
            // 
            // txtLabelWidth
            // 
            this.txtLabelWidth.DataField = "";
            this.txtLabelWidth.EditValue = "40";
            this.txtLabelWidth.Location = new System.Drawing.Point(96, 53);
            this.txtLabelWidth.MaxLength = 0;
            this.txtLabelWidth.Name = "txtLabelWidth";
            this.txtLabelWidth.Properties.Appearance.Options.UseFont = true;
            this.txtLabelWidth.Properties.NullValuePromptAlwaysVisible = false;
            this.txtLabelWidth.Size = new System.Drawing.Size(40, 21);
            this.txtLabelWidth.TabIndex = 5;
            this.txtLabelWidth.TypeCode = 0;
            this.txtLabelWidth.EditValueChanged += new System.EventHandler(this.txtLabelHeight_EditValueChanged);
            // 
            // txtLabelHeight
            // 
            this.txtLabelHeight.DataField = "";
            this.txtLabelHeight.EditValue = "50";
            this.txtLabelHeight.Location = new System.Drawing.Point(96, 28);
            this.txtLabelHeight.MaxLength = 0;
            this.txtLabelHeight.Name = "txtLabelHeight";
            this.txtLabelHeight.Properties.Appearance.Options.UseFont = true;
            this.txtLabelHeight.Properties.NullValuePromptAlwaysVisible = false;
            this.txtLabelHeight.Size = new System.Drawing.Size(40, 21);
            this.txtLabelHeight.TabIndex = 4;
            this.txtLabelHeight.TypeCode = 0;
            this.txtLabelHeight.EditValueChanged += new System.EventHandler(this.txtLabelWidth_EditValueChanged);
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseFont = true;
            this.label3.Location = new System.Drawing.Point(16, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 14);
            this.label3.TabIndex = 3;
            this.label3.Text = "Breite:";
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseFont = true;
            this.label4.Location = new System.Drawing.Point(16, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 14);
            this.label4.TabIndex = 2;
            this.label4.Text = "Höhe:";
            // 
            // groupBox1
            // 
            this.groupBox1.AppearanceCaption.Options.UseFont = true;
            this.groupBox1.Controls.Add(this.updownNoOfColumns);
            this.groupBox1.Controls.Add(this.updownNoOfRows);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(208, 86);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.Text = "Anzahl Etiketten";
            // 
            // updownNoOfColumns
            // 
            this.updownNoOfColumns.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.updownNoOfColumns.Location = new System.Drawing.Point(128, 53);
            this.updownNoOfColumns.Name = "updownNoOfColumns";
            this.updownNoOfColumns.Properties.Appearance.Options.UseFont = true;
            this.updownNoOfColumns.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.updownNoOfColumns.Properties.EditFormat.FormatString = "0:0";
            this.updownNoOfColumns.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.updownNoOfColumns.Properties.IsFloatValue = false;
            this.updownNoOfColumns.Properties.Mask.EditMask = "N00";
            this.updownNoOfColumns.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.updownNoOfColumns.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updownNoOfColumns.Size = new System.Drawing.Size(40, 21);
            this.updownNoOfColumns.TabIndex = 8;
            this.updownNoOfColumns.EditValueChanged += new System.EventHandler(this.updownNoOfColumns_ValueChanged);
            // 
            // updownNoOfRows
            // 
            this.updownNoOfRows.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.updownNoOfRows.Location = new System.Drawing.Point(128, 27);
            this.updownNoOfRows.Name = "updownNoOfRows";
            this.updownNoOfRows.Properties.Appearance.Options.UseFont = true;
            this.updownNoOfRows.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.updownNoOfRows.Properties.IsFloatValue = false;
            this.updownNoOfRows.Properties.Mask.EditMask = "N00";
            this.updownNoOfRows.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.updownNoOfRows.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.updownNoOfRows.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updownNoOfRows.Size = new System.Drawing.Size(40, 21);
            this.updownNoOfRows.TabIndex = 7;
            this.updownNoOfRows.EditValueChanged += new System.EventHandler(this.updownNoOfRows_ValueChanged);
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseFont = true;
            this.label2.Location = new System.Drawing.Point(16, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "Anzahl Spalten:";
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Location = new System.Drawing.Point(16, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Anzahl Zeilen:";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.labelControl8);
            this.completionWizardPage1.Controls.Add(this.btnSaveXML);
            this.completionWizardPage1.FinishText = "Sie haben den Assistenten erfolgreich abgeschlossen";
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.ProceedText = "Klicken Sie auf Fertigstellen, um den Assistenten zu beenden";
            this.completionWizardPage1.Size = new System.Drawing.Size(299, 221);
            this.completionWizardPage1.Text = "Fertigstellen des Assistenten";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Location = new System.Drawing.Point(17, 99);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(143, 14);
            this.labelControl8.TabIndex = 3;
            this.labelControl8.Text = "Etikettenformat speichern";
            // 
            // btnSaveXML
            // 
            this.btnSaveXML.Appearance.Options.UseFont = true;
            this.btnSaveXML.Location = new System.Drawing.Point(17, 118);
            this.btnSaveXML.Name = "btnSaveXML";
            this.btnSaveXML.Size = new System.Drawing.Size(80, 23);
            this.btnSaveXML.TabIndex = 2;
            this.btnSaveXML.Text = "speichern ...";
            this.btnSaveXML.Click += new System.EventHandler(this.btnSaveXML_Click);
            // 
            // wizardPageDataSource
            // 
            this.wizardPageDataSource.Controls.Add(this.btnToggleSelection);
            this.wizardPageDataSource.Controls.Add(this.btnLoadData);
            this.wizardPageDataSource.Controls.Add(this.grdRecords);
            this.wizardPageDataSource.Controls.Add(this.cmbDataSource);
            this.wizardPageDataSource.Controls.Add(this.labelControl1);
            this.wizardPageDataSource.DescriptionText = "Aus welcher Tabelle wollen Sie Daten für die Etiketten laden ...";
            this.wizardPageDataSource.Name = "wizardPageDataSource";
            this.wizardPageDataSource.Size = new System.Drawing.Size(484, 209);
            this.wizardPageDataSource.Text = "Datenquelle wählen";
            // 
            // btnToggleSelection
            // 
            this.btnToggleSelection.Appearance.Options.UseFont = true;
            this.btnToggleSelection.Location = new System.Drawing.Point(390, 8);
            this.btnToggleSelection.Name = "btnToggleSelection";
            this.btnToggleSelection.Size = new System.Drawing.Size(75, 23);
            toolTipTitleItem1.Text = "Selektion umkehren";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnToggleSelection.SuperTip = superToolTip1;
            this.btnToggleSelection.TabIndex = 11;
            this.btnToggleSelection.Text = "Selektion";
            this.btnToggleSelection.Click += new System.EventHandler(this.btnToggleSelection_Click);
            // 
            // btnLoadData
            // 
            this.btnLoadData.Appearance.Options.UseFont = true;
            this.btnLoadData.Location = new System.Drawing.Point(299, 8);
            this.btnLoadData.Name = "btnLoadData";
            this.btnLoadData.Size = new System.Drawing.Size(75, 23);
            this.btnLoadData.TabIndex = 10;
            this.btnLoadData.Text = "Daten laden";
            this.btnLoadData.Click += new System.EventHandler(this.btnLoadData_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(1, 43);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(480, 163);
            this.grdRecords.TabIndex = 9;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            // 
            // GridView1
            // 
            this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Daten";
            this.gridBand1.Name = "gridBand1";
            // 
            // cmbDataSource
            // 
            this.cmbDataSource.Location = new System.Drawing.Point(107, 11);
            this.cmbDataSource.Name = "cmbDataSource";
            this.cmbDataSource.Properties.Appearance.Options.UseFont = true;
            this.cmbDataSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDataSource.Size = new System.Drawing.Size(163, 21);
            this.cmbDataSource.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(10, 14);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(86, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Tabelle wählen:";
            // 
            // wizardPageLabelLayout
            // 
            this.wizardPageLabelLayout.Controls.Add(this.btnFont5);
            this.wizardPageLabelLayout.Controls.Add(this.btnFont4);
            this.wizardPageLabelLayout.Controls.Add(this.btnFont3);
            this.wizardPageLabelLayout.Controls.Add(this.btnFont2);
            this.wizardPageLabelLayout.Controls.Add(this.btnFont1);
            this.wizardPageLabelLayout.Controls.Add(this.txtLine5);
            this.wizardPageLabelLayout.Controls.Add(this.labelControl6);
            this.wizardPageLabelLayout.Controls.Add(this.txtLine4);
            this.wizardPageLabelLayout.Controls.Add(this.txtLine3);
            this.wizardPageLabelLayout.Controls.Add(this.txtLine2);
            this.wizardPageLabelLayout.Controls.Add(this.txtLine1);
            this.wizardPageLabelLayout.Controls.Add(this.sdTextControl1);
            this.wizardPageLabelLayout.Controls.Add(this.labelControl5);
            this.wizardPageLabelLayout.Controls.Add(this.labelControl4);
            this.wizardPageLabelLayout.Controls.Add(this.labelControl3);
            this.wizardPageLabelLayout.Controls.Add(this.labelControl2);
            this.wizardPageLabelLayout.DescriptionText = "Legen Sie das Layout der Etiketten fest";
            this.wizardPageLabelLayout.Name = "wizardPageLabelLayout";
            this.wizardPageLabelLayout.Size = new System.Drawing.Size(484, 209);
            this.wizardPageLabelLayout.Text = "Etiketten Layout";
            // 
            // btnFont5
            // 
            this.btnFont5.Location = new System.Drawing.Point(236, 137);
            this.btnFont5.Name = "btnFont5";
            this.btnFont5.Size = new System.Drawing.Size(24, 23);
            this.btnFont5.TabIndex = 16;
            this.btnFont5.Click += new System.EventHandler(this.btnFont5_Click);
            // 
            // btnFont4
            // 
            this.btnFont4.Location = new System.Drawing.Point(236, 109);
            this.btnFont4.Name = "btnFont4";
            this.btnFont4.Size = new System.Drawing.Size(24, 23);
            this.btnFont4.TabIndex = 15;
            this.btnFont4.Click += new System.EventHandler(this.btnFont4_Click);
            // 
            // btnFont3
            // 
            this.btnFont3.Location = new System.Drawing.Point(236, 81);
            this.btnFont3.Name = "btnFont3";
            this.btnFont3.Size = new System.Drawing.Size(24, 23);
            this.btnFont3.TabIndex = 14;
            this.btnFont3.Click += new System.EventHandler(this.btnFont3_Click);
            // 
            // btnFont2
            // 
            this.btnFont2.Location = new System.Drawing.Point(236, 53);
            this.btnFont2.Name = "btnFont2";
            this.btnFont2.Size = new System.Drawing.Size(24, 23);
            this.btnFont2.TabIndex = 13;
            this.btnFont2.Click += new System.EventHandler(this.btnFont2_Click);
            // 
            // btnFont1
            // 
            this.btnFont1.Location = new System.Drawing.Point(236, 25);
            this.btnFont1.Name = "btnFont1";
            this.btnFont1.Size = new System.Drawing.Size(24, 23);
            this.btnFont1.TabIndex = 12;
            this.btnFont1.Click += new System.EventHandler(this.btnFont1_Click);
            // 
            // txtLine5
            // 
            this.txtLine5.DataField = "";
            this.txtLine5.Location = new System.Drawing.Point(60, 140);
            this.txtLine5.MaxLength = 0;
            this.txtLine5.Name = "txtLine5";
            this.txtLine5.Properties.Appearance.Options.UseFont = true;
            this.txtLine5.Properties.NullValuePromptAlwaysVisible = false;
            this.txtLine5.Size = new System.Drawing.Size(170, 21);
            this.txtLine5.TabIndex = 11;
            this.txtLine5.TypeCode = 0;
            this.txtLine5.EditValueChanged += new System.EventHandler(this.txtLine5_EditValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new System.Drawing.Point(13, 143);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(40, 14);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "5. Zeile";
            // 
            // txtLine4
            // 
            this.txtLine4.DataField = "";
            this.txtLine4.Location = new System.Drawing.Point(60, 112);
            this.txtLine4.MaxLength = 0;
            this.txtLine4.Name = "txtLine4";
            this.txtLine4.Properties.Appearance.Options.UseFont = true;
            this.txtLine4.Properties.NullValuePromptAlwaysVisible = false;
            this.txtLine4.Size = new System.Drawing.Size(170, 21);
            this.txtLine4.TabIndex = 9;
            this.txtLine4.TypeCode = 0;
            this.txtLine4.EditValueChanged += new System.EventHandler(this.txtLine4_EditValueChanged);
            // 
            // txtLine3
            // 
            this.txtLine3.DataField = "";
            this.txtLine3.Location = new System.Drawing.Point(60, 84);
            this.txtLine3.MaxLength = 0;
            this.txtLine3.Name = "txtLine3";
            this.txtLine3.Properties.Appearance.Options.UseFont = true;
            this.txtLine3.Properties.NullValuePromptAlwaysVisible = false;
            this.txtLine3.Size = new System.Drawing.Size(170, 21);
            this.txtLine3.TabIndex = 8;
            this.txtLine3.TypeCode = 0;
            this.txtLine3.EditValueChanged += new System.EventHandler(this.txtLine3_EditValueChanged);
            // 
            // txtLine2
            // 
            this.txtLine2.DataField = "";
            this.txtLine2.Location = new System.Drawing.Point(60, 56);
            this.txtLine2.MaxLength = 0;
            this.txtLine2.Name = "txtLine2";
            this.txtLine2.Properties.Appearance.Options.UseFont = true;
            this.txtLine2.Properties.NullValuePromptAlwaysVisible = false;
            this.txtLine2.Size = new System.Drawing.Size(170, 21);
            this.txtLine2.TabIndex = 7;
            this.txtLine2.TypeCode = 0;
            this.txtLine2.EditValueChanged += new System.EventHandler(this.txtLine2_EditValueChanged);
            // 
            // txtLine1
            // 
            this.txtLine1.DataField = "";
            this.txtLine1.Location = new System.Drawing.Point(60, 28);
            this.txtLine1.MaxLength = 0;
            this.txtLine1.Name = "txtLine1";
            this.txtLine1.Properties.Appearance.Options.UseFont = true;
            this.txtLine1.Properties.NullValuePromptAlwaysVisible = false;
            this.txtLine1.Size = new System.Drawing.Size(170, 21);
            this.txtLine1.TabIndex = 6;
            this.txtLine1.TypeCode = 0;
            this.txtLine1.EditValueChanged += new System.EventHandler(this.txtLine1_EditValueChanged);
            // 
            // sdTextControl1
            // 
            this.sdTextControl1.AdvancedErrorMessages = false;
            this.sdTextControl1.AllowUndo = true;
            this.sdTextControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sdTextControl1.AppPath = null;
            this.sdTextControl1.DetailTableEditable = false;
            this.sdTextControl1.DetailTableId = 1000;
            this.sdTextControl1.Enabled = false;
            this.sdTextControl1.FieldsPath = "Templates\\Fields\\";
            this.sdTextControl1.FormattingPrinter = "Standard";
            this.sdTextControl1.FormType = "label";
            this.sdTextControl1.HasButtonBar = false;
            this.sdTextControl1.HasHorizontalRulerBar = false;
            this.sdTextControl1.HasStatusBar = false;
            this.sdTextControl1.HasVerticalRulerBar = false;
            this.sdTextControl1.HtmlRowTemplateRaw = "";
            this.sdTextControl1.HtmlTableTemplate = "";
            this.sdTextControl1.IsModified = false;
            this.sdTextControl1.Location = new System.Drawing.Point(279, 9);
            this.sdTextControl1.Name = "sdTextControl1";
            this.sdTextControl1.PosDatas = null;
            this.sdTextControl1.RowAllowPageBreak = true;
            this.sdTextControl1.Size = new System.Drawing.Size(194, 175);
            this.sdTextControl1.SpellChecker = null;
            this.sdTextControl1.TabIndex = 5;
            this.sdTextControl1.TabStop = false;
            this.sdTextControl1.TemplatesName = null;
            this.sdTextControl1.TemplatesPath = "Templates\\";
            this.sdTextControl1.UsedPrinter = null;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(13, 115);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(40, 14);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "4. Zeile";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(13, 87);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(40, 14);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "3. Zeile";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(13, 59);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(40, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "2. Zeile";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(13, 31);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(40, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "1. Zeile";
            // 
            // timerPreview
            // 
            this.timerPreview.Interval = 500;
            this.timerPreview.Tick += new System.EventHandler(this.timerPreview_Tick);
            // 
            // timerPrint
            // 
            this.timerPrint.Interval = 500;
            this.timerPrint.Tick += new System.EventHandler(this.timerPrint_Tick);
            // 
            // frmLabelWizard
            // 
            this.Appearance.Options.UseFont = true;
            this.ClientSize = new System.Drawing.Size(516, 354);
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmLabelWizard";
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Etiketten Assistent";
            this.Load += new System.EventHandler(this.frmLabelWizard_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmLabelWizard_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.welcomeWizardPage1.ResumeLayout(false);
            this.welcomeWizardPage1.PerformLayout();
            this.wizardPageLabelProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageMarginTop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageMarginLeft.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpaceVertical.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpaceHorizontal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updownNoOfColumns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updownNoOfRows.Properties)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            this.completionWizardPage1.PerformLayout();
            this.wizardPageDataSource.ResumeLayout(false);
            this.wizardPageDataSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataSource.Properties)).EndInit();
            this.wizardPageLabelLayout.ResumeLayout(false);
            this.wizardPageLabelLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLine5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLine4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLine3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLine2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLine1.Properties)).EndInit();
            this.ResumeLayout(false);

				}
				#endregion
				#endregion

				//###########################################################################################
				//###########################################################################################
				//###################  Eigener Code           ###############################################
				//###########################################################################################
				//###########################################################################################

				#region " Routinen "
				/// <summary>
				/// Werte in die Klassen-Member schreiben
				/// </summary>
				private void GetValues()
				{
						// Convert.ToInt32 throws on empty or non-integer text; both callers,
						// ShowPreview and CreateLabelSheet, run this inside a try, and CheckValues
						// screens the same fields beforehand.
						m_NoOfColumns = Convert.ToInt32(updownNoOfColumns.Text);
						m_NoOfRows = Convert.ToInt32(updownNoOfRows.Text);
						m_LabelWidth = Convert.ToInt32(txtLabelWidth.Text);
						m_LabelHeight = Convert.ToInt32(txtLabelHeight.Text);
						m_PageMarginLeft = Convert.ToInt32(txtPageMarginLeft.Text);
						m_PageMarginTop = Convert.ToInt32(txtPageMarginTop.Text);
						m_SpaceHorizontal = Convert.ToInt32(txtSpaceHorizontal.Text);
						m_SpaceVertical = Convert.ToInt32(txtSpaceVertical.Text);
				}
				/// <summary>
				/// Werte in die Felder schreiben
				/// </summary>
				private void SetValues()
				{
						// Inverse of GetValues; the resulting EditValueChanged events re-run
						// CheckValues for each field.
						try
						{
								updownNoOfColumns.Text = m_NoOfColumns.ToString();
								updownNoOfRows.Text = m_NoOfRows.ToString();
								txtLabelWidth.Text = m_LabelWidth.ToString();
								txtLabelHeight.Text = m_LabelHeight.ToString();
								txtPageMarginLeft.Text = m_PageMarginLeft.ToString();
								txtPageMarginTop.Text = m_PageMarginTop.ToString();
								txtSpaceHorizontal.Text = m_SpaceHorizontal.ToString();
								txtSpaceVertical.Text = m_SpaceVertical.ToString();
						}
						catch (Exception e)
						{
								mclsAppSettings.ExHandler.ShowException(e);
						}
				}
				/// <summary>
				/// Werte aus einem xml-Dokument in die Felder schreiben
				/// </summary>
				private void SetValuesX()
				{
						try
						{
								// Line texts are copied only if psValues holds any value at all
								// once the field separators are removed; a freshly initialised
								// psValues, with all values empty, leaves the text boxes
								// untouched.
								if (!string.IsNullOrEmpty(psValues.StringWithoutFieldNames.Replace("|", "")))
								{
										txtLine1.Text = psValues.GetValue("Line1Text").ToString();
										txtLine2.Text = psValues.GetValue("Line2Text").ToString();
										txtLine3.Text = psValues.GetValue("Line3Text").ToString();
										txtLine4.Text = psValues.GetValue("Line4Text").ToString();
										txtLine5.Text = psValues.GetValue("Line5Text").ToString();
								}
						}
						catch (Exception e)
						{
								mclsAppSettings.ExHandler.ShowException(e);
						}
				}
				/// <summary>
				/// prüft die Einstellungen - Gültigkeit + Funktionstüchtigkeit
				/// </summary>
				/// <returns></returns>
				private bool CheckValues()
				{
						// Returns false on the first field that does not convert; otherwise boRes
						// stays true.
						bool boRes = true;
						try
						{
								// Test auf Verwendbarkeit
								Convert.ToInt32(txtPageMarginLeft.Text);
								// The spin editors are checked through EditValue, while GetValues
								// later reads their Text.
								Convert.ToDouble(updownNoOfColumns.EditValue);
								Convert.ToInt32(txtLabelHeight.Text);
								Convert.ToDouble(updownNoOfColumns.EditValue);
								Convert.ToInt32(txtSpaceHorizontal.Text);
								Convert.ToInt32(txtPageMarginTop.Text);
								Convert.ToInt32(updownNoOfRows.EditValue);
								Convert.ToInt32(txtLabelWidth.Text);
								Convert.ToInt32(updownNoOfRows.EditValue);
								Convert.ToInt32(txtSpaceVertical.Text);
						}
						catch
						{
								return false;
						}
						
						return boRes;
				}
				/// <summary>
				/// Datensätze aus der aktuell ausgewählten Tabelle laden
				/// </summary>
				private void LoadData()
				{
						try
						{
								// With no table chosen nothing happens and Next stays blocked.
								if (cmbDataSource.EditValue != null)
								{
										string sSource = cmbDataSource.EditValue.ToString();
										string sSQL = "";
										// The case labels must match the items added in
										// SetupDataSourceCombo; an unmatched name leaves sSQL
										// empty and the load is skipped.
										switch (sSource)
										{
												case "Adressen":
														// Every query starts with the constant 1 AS Status,
														// so all records are marked for printing after a
														// load, and with the ID repeated as Barcode for the
														// barcode line. Contacts are joined only when they
														// have no employee id.
														sSQL = "SELECT 1 AS Status,A.ID AS Barcode, A.ID, A.Matchcode,A.CompanyName1,A.CompanyName2,A.City,A.Zip,A.Street,A.Phone,A.Phone2,A.Email,A.IsClient,A.IsSupplier,A.Salutation,A.Title,A.Appelation,A.FreeTextField1,A.FreeTextField2,A.FreeTextField3,A.FreeTextField4,A.FreeTextField5, C.IdAdress,C.CompanyName1 AS C_CompanyName1,C.CompanyName2 AS C_CompanyName2, C.Street AS C_Street,C.ZIP AS C_ZIP,C.City AS C_City,C.UseCompanyAdress, C.PhoneBusiness,C.PhonePrivat,C.FaxBusiness,C.FaxPrivat,C.CellPhoneBusiness, C.CellPhonePrivat,C.eMailBusiness,C.eMailPrivat,C.Birthday,C.Forename,C.Surname, (SELECT tblCountries.Country FROM tblCountries WHERE tblCountries.Nr=A.IdCountry) AS Country, (SELECT tblCountries.Country FROM tblCountries WHERE tblCountries.Nr=C.IdCountry) AS C_Country FROM (((tblAdress AS A LEFT JOIN tblAdress_Contacts AS C ON (A.ID = C.IdAdress AND (C.IdEmployee='' OR C.IdEmployee IS NULL)))))";
														break;
												case "Artikel":
														sSQL = " SELECT 1 AS Status,ID,ID AS Barcode,Matchcode,DescriptionLine1,DescriptionLine2,EAN,SalesPriceFixed,PurchasePrice,ListPrice";
														// Holds the company's country number (not a rate)
														// for the VAT lookups below; it stays "0" when the
														// company record cannot be read.
														string sTaxRate = "0";
														if (mclsAppSettings.Companies.Read(mclsAppSettings.IdCompany.ToString(), ZallaFen.ExHandler.enuExHandling.ShowMessage))
														{
																sTaxRate = mclsAppSettings.Companies.IdCountry.ToString();
														}
														// if database = access
														if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.ACCESS)
														{
																// The Access form uses nested IIf to pick VAT1..VAT4
																// for IdVAT 1..4 and VAT5 for anything else, then
																// adds the percentage to the fixed price. Example:
																// 100 with a rate of 19 gives 100 + 100 × 19 / 100 =
																// 119.
																sSQL += ", tblArticles.SalesPriceFixed + tblArticles.SalesPriceFixed * (IIf(tblArticles.IdVAT=1,(Select VAT1 From tblCountries WHERE Nr=" + sTaxRate + "),IIf(tblArticles.IdVAT=2,(Select VAT2 From tblCountries WHERE Nr=" + sTaxRate + "),IIf(tblArticles.IdVAT=3,(Select VAT3 From tblCountries WHERE Nr=" + sTaxRate + "),IIf(tblArticles.IdVAT=4,(Select VAT4 From tblCountries WHERE Nr=" + sTaxRate + "),(Select VAT5 From tblCountries WHERE Nr=" + sTaxRate + "))))) /100) AS SalesPriceNet";
														}
														else
														{
																// Same VAT selection as the Access branch, written
																// as CASE for the other database types.
																sSQL += ", tblArticles.SalesPriceFixed + tblArticles.SalesPriceFixed * (CASE tblArticles.IdVAT WHEN 1 THEN (Select VAT1 From tblCountries WHERE Nr=" + sTaxRate + ") WHEN 2 THEN (Select VAT2 From tblCountries WHERE Nr=" + sTaxRate + ") WHEN 3 THEN (Select VAT3 From tblCountries WHERE Nr=" + sTaxRate + ") WHEN 4 THEN (Select VAT4 From tblCountries WHERE Nr=" + sTaxRate + ") ELSE (Select VAT5 From tblCountries WHERE Nr=" + sTaxRate + ") END /100) AS SalesPriceNet";
														}						
														sSQL += ",FreeTextField1,FreeTextField2,FreeTextField3,FreeTextField4, FreeTextField5 FROM tblArticles LEFT JOIN tblArticles_Stock ON tblArticles.ID = tblArticles_Stock.IdArticle";
														break;
												case "Geräte":
														sSQL = " SELECT 1 AS Status,ID,ID AS Barcode,DescriptionLine1,DescriptionLine2,SerialNumber,Producer,Supplier,Type, FreeTextField1,FreeTextField2,FreeTextField3,FreeTextField4, FreeTextField5 FROM tblInstruments";
														break;
												case "Räume":
														sSQL = " SELECT 1 AS Status,ID,ID AS Barcode,DescriptionLine1,DescriptionLine2,SquareMeters,WallSquareMeters,SetupTimeInMinutes, FreeTextField1,FreeTextField2,FreeTextField3,FreeTextField4, FreeTextField5 FROM tblRooms";
														break;
												case "Fahrzeuge":
														sSQL = " SELECT 1 AS Status,ID,ID AS Barcode,CarName1,CarName2,Model,DateOfPurchase,HP,PurchasePrice,Weight,YearOfManufactury FROM tblCars";
														break;
										}
										// The table is replaced only after a successful Fill; an
										// exception is reported and mdtRecords keeps its previous
										// value.
										if (!string.IsNullOrEmpty(sSQL))
										{
												mdtRecords = new DataTable();
												IDataAdapter da = ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSQL);
												DataSet ds = new DataSet();
												da.Fill(ds);
												mdtRecords = ds.Tables[0];
												// The grid stays hidden while it is rebound, its
												// columns regenerated and styled, and is shown again
												// at the end.
												this.grdRecords.Visible = false;
												this.grdRecords.DataSource = mdtRecords;
												// PopulateColumns creates one column per table
												// column, which SetupGrid then configures.
												this.grdRecords.MainView.PopulateColumns();
												SetupGrid();
												SDGridHelper.SetFont(this.grdRecords, GlobalSettings.WinFormsDefaultFontName, -1);
												this.grdRecords.Visible = true;

												// Enables Next, which the page-changed handler
												// blocked while no data was loaded.
												this.wizardPageDataSource.AllowNext = true;
										}
								}
						}
						catch (Exception ex)
						{
								mclsAppSettings.ExHandler.ShowException(ex);
						}
				}
				/// <summary>
				/// Parameterstring initialisieren
				/// </summary>
				private void SetupParamString()
				{
						// Registers all 25 layout keys with empty values so every later GetValue
						// on a LineN key finds an entry.
						this.psValues = new ZallaFen.ParamString("");
						psValues.SetValue("Line1Text", "");
						psValues.SetValue("Line2Text", "");
						psValues.SetValue("Line3Text", "");
						psValues.SetValue("Line4Text", "");
						psValues.SetValue("Line5Text", "");
						psValues.SetValue("Line1FontName", "");
						psValues.SetValue("Line2FontName", "");
						psValues.SetValue("Line3FontName", "");
						psValues.SetValue("Line4FontName", "");
						psValues.SetValue("Line5FontName", "");
						psValues.SetValue("Line1FontSize", "");
						psValues.SetValue("Line2FontSize", "");
						psValues.SetValue("Line3FontSize", "");
						psValues.SetValue("Line4FontSize", "");
						psValues.SetValue("Line5FontSize", "");
						psValues.SetValue("Line1FontBold", "");
						psValues.SetValue("Line2FontBold", "");
						psValues.SetValue("Line3FontBold", "");
						psValues.SetValue("Line4FontBold", "");
						psValues.SetValue("Line5FontBold", "");
						psValues.SetValue("Line1FontItalic", "");
						psValues.SetValue("Line2FontItalic", "");
						psValues.SetValue("Line3FontItalic", "");
						psValues.SetValue("Line4FontItalic", "");
						psValues.SetValue("Line5FontItalic", "");
				}
				/// <summary>
				/// Combobox mit Tabellennamen füllen
				/// </summary>
				private void SetupDataSourceCombo()
				{
						// These names are the keys used by the switch statements in LoadData,
						// ShowPreviewX and CreateLabelSheet.
						cmbDataSource.Properties.Items.Clear();
						cmbDataSource.Properties.Items.Add("Adressen");
						cmbDataSource.Properties.Items.Add("Artikel");
						cmbDataSource.Properties.Items.Add("Fahrzeuge");
						cmbDataSource.Properties.Items.Add("Geräte");
						cmbDataSource.Properties.Items.Add("Räume");
				}
				/// <summary>
				/// Wizard-Prozess starten
				/// </summary>
				private void StartProcess()
				{
						// Finish sends the real records through the print path instead of the
						// sample preview.
						ShowPreview(true);
				}
				/// <summary>
				/// Grid für die Vorschau einrichten
				/// </summary>
				private void SetupGrid()
				{
						// Clears repository items from a previous load before a new check editor
						// is added for the Status column.
						this.grdRecords.RepositoryItems.Clear();
						foreach (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn c in this.GridView1.Columns)
						{
								c.OptionsColumn.AllowEdit = false;
								c.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
								c.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
								c.OptionsColumn.ReadOnly = true;
								c.Caption = mclsAppSettings.Translate(c.FieldName);
								c.Visible = true;
								// The Status column is shown as a 30-pixel image check box with 1
								// as checked and 0 as unchecked.
								if (c.FieldName == "Status")
								{
										DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chk = this.grdRecords.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
										chk.PictureChecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40); 
										chk.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,15);
										chk.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
										chk.ValueChecked = 1;
										chk.ValueUnchecked = 0;
										// For this database type the Status values are compared as
										// long, so the checked and unchecked values are boxed as
										// long to match.
										if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.AccessAcE2007)
										{
												chk.ValueChecked = (long)1;
												chk.ValueUnchecked = (long)0;
										}
										c.ColumnEdit = chk;
										c.Width = 30;
								}
						}
						// Every query in LoadData aliases ID as Barcode, so this column exists; it
						// is hidden because it repeats ID.
						this.GridView1.Columns.ColumnByFieldName("Barcode").Visible = false;
				}
				/// <summary>
				/// Label zu Parameterstring machen und Vorschau starten
				/// </summary>
				/// <param name="boPrint">boolean, ob an den Drucker gesendet werden soll</param>
				private void ShowPreview(bool boPrint)
				{
						try
						{
								// Label-Lösungsfenster erzeugen
								if (frmEditor == null)
								{
										// The editor is created on first use with an A4 page size
										// and reused until the preview path disposes it.
										frmReportsEditor f = new frmReportsEditor(mclsAppSettings, "label", "Default");
										frmEditor = f;
										frmEditor.SDTextControl.TextControl.PageSize = new TXTextControl.PageSize(AlneZo.GraphicsHelper.SizeA4.Width, AlneZo.GraphicsHelper.SizeA4.Height);
										frmEditor.Text = "Etikettendruck";
								}
								// Geometry is read from the controls here, so a parse error stops
								// the preview before any timer starts.
								GetValues();
								if (boPrint == false)
								{
										// ShowDialog blocks until the editor is closed, so the
										// timer is started first and its tick fills the open
										// dialog.
										timerPreview.Start();
										this.frmEditor.ShowDialog();
										// After the modal preview the editor is disposed and
										// cleared, so the next preview gets a fresh window.
										this.frmEditor.Dispose();
										this.frmEditor = null;    //variable wieder freigeben
								}
								else
								{
										// Show returns at once, and timerPrint then fills the
										// editor and closes the wizard; the editor is not disposed
										// here.
										timerPrint.Start();
										this.frmEditor.Show();
								}
						}
						catch (Exception e)
						{
								mclsAppSettings.ExHandler.ShowException(e);
						}
				}
				/// <summary>
				/// Parameterstring für die Layout-Eigenschaften erstellen
				/// </summary>
				/// <returns>Parameterstring</returns>
				private ZallaFen.ParamString GetParamStringProperties()
				{
						// Packs the ten geometry and page-size values that PrintLabels receives
						// next to the data and line layout.
						ZallaFen.ParamString ps = new ZallaFen.ParamString("");
						ps.SetValue("NoOfRows", NoOfRows);
						ps.SetValue("NoOfColumns", NoOfColumns);
						ps.SetValue("PageMarginLeft", PageMarginLeft);
						ps.SetValue("PageMarginTop", PageMarginTop);
						ps.SetValue("LabelWidth", LabelWidth);
						ps.SetValue("LabelHeight", LabelHeight);
						ps.SetValue("SpaceHorizontal", SpaceHorizontal);
						ps.SetValue("SpaceVertical", SpaceVertical);
						ps.SetValue("PageWidth", PageWidth);
						ps.SetValue("PageHeight", PageHeight);
						return ps;
				}
				/// <summary>
				/// Label-Vorschau mit Testdaten im Editor anzeigen
				/// </summary>
				private void ShowPreviewX()
				{
						try
						{
								if (frmEditor != null)
								{
										// The sample uses at most 100 records whose Status is 1.
										DataTable dt = SDTableHelper.SelectTop(SDTableHelper.Select(mdtRecords, "Status=1"), 100);
										ZallaFen.ParamString ps = GetParamStringProperties();
										string sLines = "Line1Text={ID}|Line1FontBold=True|Line1FontName=Microsoft Sans Serif|";

										string sTable = cmbDataSource.EditValue.ToString();
										switch (sTable)
										{
												case "Adressen":
														sLines += "Line2Text={CompanyName1}|Line2FontName=Microsoft Sans Serif|";
														break;
												case "Fahrzeuge":
														sLines += "Line2Text={CarName1}|Line2FontName=Microsoft Sans Serif|";
														break;
												case "Artikel":
												case "Geräte":
												case "Räume":
														sLines += "Line2Text={DescriptionLine1}|Line2FontName=Microsoft Sans Serif|";
														break;
										}
										// 300 on the points × 20 scale is a 15-point barcode.
										sLines += "Line3Text={Barcode}|Line3FontName=3 of 9 Barcode|Line3FontSize=300";
										// This local psValues hides the field of the same name, so
										// the sample ignores the lines the user designed.
										ZallaFen.ParamString psValues = new ZallaFen.ParamString(sLines);
										AppRoutines.PrintLabels(frmEditor, dt, psValues, ps, true, "", mclsAppSettings);
										frmEditor.Visible = true;
										frmEditor.WindowState = FormWindowState.Maximized;
								}
						}
						catch (Exception e)
						{
								mclsAppSettings.ExHandler.ShowException(e);
						}
				}
				/// <summary>
				/// Label-Vorschau mit ausgewählten Datensätzen im Editor anzeigen
				/// </summary>
				private void ShowPrintPreview()
				{
						try
						{
								if (frmEditor != null)
								{
										// The print path uses every record with Status 1 and the
										// user's own line layout.
										DataTable dt = SDTableHelper.Select(mdtRecords, "Status=1");
										ZallaFen.ParamString ps = GetParamStringProperties();
										AppRoutines.PrintLabels(frmEditor, dt, psValues, ps, true, "", mclsAppSettings);
										frmEditor.Visible = true;
										frmEditor.WindowState = FormWindowState.Maximized;
								}
						}
						catch (Exception e)
						{
								mclsAppSettings.ExHandler.ShowException(e);
						}
				}
				/// <summary>
				/// Status des aktuellen Datensatzes umschalten
				/// </summary>
				private void ToggleStatus()
				{
						try
						{
								// The -1 returned when no row is selected skips the toggle.
								if (CurrentRowIndex >= 0)
								{
										// Any value CBoolean reads as true becomes "0" and
										// everything else "1", so the flag flips on each call.
										string sStatus = this.GridView1.GetRowCellValue(CurrentRowIndex, "Status").ToString();
										if (ZallaFen.DataHandler.CBoolean(sStatus))
										{
												sStatus = "0";
										}
										else
										{
												sStatus = "1";
										}
										// RefreshDataSource makes the grid redraw the changed
										// check box.
										this.GridView1.SetRowCellValue(CurrentRowIndex, "Status", sStatus); 
										this.grdRecords.RefreshDataSource();
								}
						}
						catch (Exception e)
						{
								mclsAppSettings.HandleInternalException(e);
						}
				}
				/// <summary>
				/// Status aller Datensätze umschalten
				/// </summary>
				private void ToggleSelection()
				{
						try
						{
								// RowCount counts the rows of the view, so each row shown is
								// inverted rather than all being set to one state.
								for (int i = 0; i < this.GridView1.RowCount; i++)
								{
										string sStatus = this.GridView1.GetRowCellValue(i, "Status").ToString();
										if (ZallaFen.DataHandler.CBoolean(sStatus))
										{
												sStatus = "0";
										}
										else
										{
												sStatus = "1";
										}
										this.GridView1.SetRowCellValue(i, "Status", sStatus); 
								}
								this.grdRecords.RefreshDataSource();
						}
						catch (Exception e)
						{
								mclsAppSettings.HandleInternalException(e);
						}
				}
				/// <summary>
				/// Fontdialog öffnen und die Auswahl an die Zeile zurückgeben
				/// </summary>
				/// <param name="iLine"></param>
				private void ShowFontDialog(int iLine)
				{
						// Stores the chosen font for line iLine (1..5) in psValues and redraws the
						// sample.
						FontDialog fd = new FontDialog();
						fd.ShowColor = false;
						fd.FontMustExist = true;
						if (fd.ShowDialog() == DialogResult.OK)
						{
								string sLine = "Line" + iLine.ToString();
								Control[] cc = null;
								bool boFontValid = true;
								// Searches the layout page recursively for the matching text box,
								// e.g. "txtLine2".
								cc = this.wizardPageLabelLayout.Controls.Find("txt" + sLine, true);
								if (cc.Length > 0)
								{
										// A line holding the {Barcode} token keeps the barcode
										// font set by the menu handler; only size, bold and italic
										// are taken from the dialog.
										if (cc[0].Text.Contains("{Barcode}")==true)
										{
												boFontValid = false;
										}
								}
								if (boFontValid==true)
								{
										psValues.SetValue(sLine + "FontName", fd.Font.Name);
								}
								// Sizes are stored as points × 20, e.g. a 10-point font is stored
								// as 200.
								psValues.SetValue(sLine + "FontSize", ZallaFen.DataHandler.CInt(fd.Font.SizeInPoints * 20));
								psValues.SetValue(sLine + "FontBold", fd.Font.Bold);
								psValues.SetValue(sLine + "FontItalic", fd.Font.Italic);
								DisplayLabelPreview();
						}
				}
				/// <summary>
				/// einen Testdatensatz anzeigen
				/// </summary>
				private void DisplayLabelPreview()
				{
						// ### Font anzeigen, wenn die Wizardseite angezeigt wird
						if (this.wizardControl1.SelectedPage == this.wizardPageLabelLayout)
						{
								// Redraws the sample label in sdTextControl1; does nothing unless
								// the layout page is the current page, so text edits on other
								// pages are ignored.
								this.sdTextControl1.TextControl.Text = "";
								// The line texts are copied into psValues first, so a later save
								// or print sees the current text.
								FillParamString();
								string sText = txtLine1.Text + Environment.NewLine;
								sText += txtLine2.Text + Environment.NewLine;
								sText += txtLine3.Text + Environment.NewLine;
								sText += txtLine4.Text + Environment.NewLine;
								sText += txtLine5.Text;
								// Every {ColumnName} token is replaced with the value from the
								// first loaded record. With zero rows, the tokens are left as
								// they are.
								foreach (DataColumn dc in mdtRecords.Columns)
								{
										if (mdtRecords.Rows.Count > 0 && sText.Contains("{" + dc.ColumnName + "}") == true)
										{
												sText = sText.Replace("{" + dc.ColumnName + "}", mdtRecords.Rows[0][dc.ColumnName].ToString());
										}
								}
								this.sdTextControl1.TextControl.Text = sText;
								// Supplies the start and length of each of the five lines in
								// sText, used below to select and format one line at a time.
								int[,] iValues = AppRoutines.GetValueArrayFromLines(sText);
								int iStart=0;
								int iLength=0;
								for (int i = 1; i <= 5; i++)
								{
										// Row i-1 holds line i: column 0 is its start, column 1
										// its length.
										iStart=iValues[i-1,0];
										iLength=iValues[i-1,1];
										string sFont = psValues.GetValue("Line" + i.ToString() + "FontName").ToString();
										int iSize = ZallaFen.DataHandler.CInt(psValues.GetValue("Line" + i.ToString() + "FontSize"));
										bool boBold = ZallaFen.DataHandler.CBoolean(psValues.GetValue("Line" + i.ToString() + "FontBold"));
										bool boItalic = ZallaFen.DataHandler.CBoolean(psValues.GetValue("Line" + i.ToString() + "FontItalic"));
										// A line without a font name keeps the control's default
										// formatting; size, bold and italic are applied only
										// together with a name.
										if (string.IsNullOrEmpty(sFont) == false)
										{
												this.sdTextControl1.TextControl.Selection.Start = iStart;
												this.sdTextControl1.TextControl.Selection.Length = iLength;
												this.sdTextControl1.TextControl.Selection.FontName = sFont;
												this.sdTextControl1.TextControl.Selection.FontSize = iSize;
												this.sdTextControl1.TextControl.Selection.Italic=boItalic;
												this.sdTextControl1.TextControl.Selection.Bold=boBold;
										}
								}
						}
				}

				private void FillParamString()
				{
						// Only the texts are written here; the font keys are set by ShowFontDialog
						// and the barcode menu item.
						psValues.SetValue("Line1Text", txtLine1.Text);
						psValues.SetValue("Line2Text", txtLine2.Text);
						psValues.SetValue("Line3Text", txtLine3.Text);
						psValues.SetValue("Line4Text", txtLine4.Text);
						psValues.SetValue("Line5Text", txtLine5.Text);
				}
				private void AssigneContextMenues()
				{
						// A new menu is built on each entry into the layout page and shared by all
						// five line boxes; the click handler uses SourceControl to tell which box
						// it came from.
						ContextMenuStrip contextMenuStripDataColumns = new ContextMenuStrip();
						contextMenuStripDataColumns.Name = "cmDataColumns";
						ToolStripMenuItem tsItem;
						foreach (DataColumn dc in mdtRecords.Columns)
						{
								// Status is the print flag, not label content, so it gets no menu
								// item.
								if(dc.ColumnName != "Status")
								{
										tsItem = new ToolStripMenuItem();
										tsItem.Name = dc.ColumnName;
										tsItem.Text = mclsAppSettings.Translate(dc.ColumnName);
										tsItem.Click += new EventHandler(ToolStripMenuItem_Click);                    
										contextMenuStripDataColumns.Items.Add(tsItem); 
								}
						}
						// Assigning the same menu replaces any menu built on an earlier visit.
						txtLine1.ContextMenuStrip = contextMenuStripDataColumns;
						txtLine2.ContextMenuStrip = contextMenuStripDataColumns;
						txtLine3.ContextMenuStrip = contextMenuStripDataColumns;
						txtLine4.ContextMenuStrip = contextMenuStripDataColumns;
						txtLine5.ContextMenuStrip = contextMenuStripDataColumns;
				}
				/// <summary>
				/// Etikettenlayout als xml-Datei speichern
				/// </summary>
				private void CreateLabelSheet()
				{
						try
						{
								SaveFileDialog fileDialog = new SaveFileDialog();
								fileDialog.Title = "Etikettenformat speichern";
								// The file extension depends on the chosen table; a null EditValue
								// throws here and is reported by the catch.
								switch (cmbDataSource.EditValue.ToString())
								{
										case "Adressen":
												fileDialog.Filter = "XML Adressen (*.xmlad)|*.xmlad";
												break;
										case "Fahrzeuge":
												fileDialog.Filter = "XML Fahrzeuge (*.xmlca)|*.xmlca";
												break;
										case "Artikel":
												fileDialog.Filter = "XML Artikel (*.xmlar)|*.xmlar";
												break;
										case "Geräte":
												fileDialog.Filter = "XML Geräte (*.xmlin)|*.xmlin";
												break;
										case "Räume":
												fileDialog.Filter = "XML Räume (*.xmlro)|*.xmlro";
												break;
								}
								fileDialog.AddExtension = true;
								if (fileDialog.ShowDialog() == DialogResult.OK && string.IsNullOrEmpty(fileDialog.FileName)==false)
								{
										// Takes the current control values so the file matches
										// what is on screen; a parse error aborts the save.
										GetValues();
										ZallaFen.XML.SDXML xmlFile = new ZallaFen.XML.SDXML(fileDialog.FileName);
										System.Xml.XmlDocument xmlDoc = xmlFile.NewDocument();
										ZallaFen.ParamString psAttribs;
										System.Xml.XmlNode xmlNode_root = xmlDoc.DocumentElement;

										// Create Objects
										System.Xml.XmlNode xmlNode_LabelSheet;
										System.Xml.XmlNode xmlNode_LabelProperties;
										System.Xml.XmlNode xmlNode_LabelLayout;

										// Create Labelsheet Objects
										xmlNode_LabelSheet = xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "LabelSheet", "");
										// The structure written is root > LabelSheet (Type=Label)
										// > LabelProperties plus LabelLayout, the node names
										// LoadLabelSheet looks for.
										psAttribs = new ZallaFen.ParamString("");
										psAttribs.SetValue("Type", "Label");
										xmlFile.SetAttributes(xmlNode_LabelSheet, psAttribs);
										xmlNode_root.AppendChild(xmlNode_LabelSheet);

										// Create Label Properties
										xmlNode_LabelProperties = xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "LabelProperties", "");
										// Geometry is stored as attributes, one per key read back
										// in LoadLabelSheet.
										psAttribs = new ZallaFen.ParamString("");
										psAttribs.SetValue("NoOfColumns", m_NoOfColumns);
										psAttribs.SetValue("NoOfRows", m_NoOfRows);
										psAttribs.SetValue("LabelWidth", m_LabelWidth);
										psAttribs.SetValue("LabelHeight", m_LabelHeight);
										psAttribs.SetValue("PageMarginLeft", m_PageMarginLeft);
										psAttribs.SetValue("PageMarginTop", m_PageMarginTop);
										psAttribs.SetValue("SpaceHorizontal", m_SpaceHorizontal);
										psAttribs.SetValue("SpaceVertical", m_SpaceVertical);
										psAttribs.SetValue("PageWidth", m_PageWidth);
										psAttribs.SetValue("PageHeight", m_PageHeight);
										xmlFile.SetAttributes(xmlNode_LabelProperties, psAttribs);
										xmlNode_LabelSheet.AppendChild(xmlNode_LabelProperties);

										// Label Layout
										xmlNode_LabelLayout = xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "LabelLayout", "");
										// Attribute setzen
										xmlFile.SetAttributes(xmlNode_LabelLayout, psValues);
										// The layout node takes every psValues key as an
										// attribute, so line texts and fonts are saved together.
										xmlNode_LabelSheet.AppendChild(xmlNode_LabelLayout);
										xmlDoc.Save(xmlFile.XMLPath);
										mclsAppSettings.DisplayMessage("Etikettenvorlage erstellt!\r\n" + fileDialog.FileName);
								}
						}
						catch (Exception e)
						{
								mclsAppSettings.HandleInternalException(e);
						}
				}
				/// <summary>
				/// Etikettenlayout aus xml-Datei laden
				/// </summary>
				private void LoadLabelSheet()
				{
						try
						{
								OpenFileDialog fileDialog = new OpenFileDialog();
								fileDialog.Title = "Etikettenformat laden";
								fileDialog.Filter = "XML Adressen (*.xmlad)|*.xmlad|XML Artikel (*.xmlar)|*.xmlar|XML Fahrzeuge (*.xmlca)|*.xmlca|XML Geräte (*.xmlin)|*.xmlin|XML Räume (*.xmlro)|*.xmlro";
								fileDialog.AddExtension = true;
								if (fileDialog.ShowDialog() == DialogResult.OK && string.IsNullOrEmpty(fileDialog.FileName)==false)
								{
										ZallaFen.XML.SDXML xmlFile = new ZallaFen.XML.SDXML(fileDialog.FileName);
										// An unreadable file only produces a message, and a
										// readable file that fails the IsZenlaVikXmlDocument check
										// is ignored without one.
										if (xmlFile.IsReadableXmlDocument == false)
										{
												mclsAppSettings.DisplayMessage("Das Dokument kann nicht gelesen werden! \r\nMöglicherweise ist es beschädigt, oder fehlerhaft erstellt worden.");
										}
										else if (xmlFile.IsZenlaVikXmlDocument == true)
										{
												xmlFile.GetDocument();
												System.Xml.XmlNodeList xmlNodes = null;
												// Only the first node of each name is read; the m_
												// fields change here, but the controls are updated
												// later by the page-changed handler.
												xmlNodes = xmlFile.NodeList("LabelProperties");
												if (xmlNodes != null)
												{
														// A missing attribute turns into whatever CInt
														// returns for it, with no check against the 1..20
														// spin limits.
														ZallaFen.ParamString psAttribs = xmlFile.GetAttributes(xmlNodes[0]);
														m_NoOfColumns = ZallaFen.DataHandler.CInt(psAttribs.GetValue("NoOfColumns"));
														m_NoOfRows = ZallaFen.DataHandler.CInt(psAttribs.GetValue("NoOfRows"));
														m_LabelWidth = ZallaFen.DataHandler.CInt(psAttribs.GetValue("LabelWidth"));
														m_LabelHeight = ZallaFen.DataHandler.CInt(psAttribs.GetValue("LabelHeight"));
														m_PageMarginLeft = ZallaFen.DataHandler.CInt(psAttribs.GetValue("PageMarginLeft"));
														m_PageMarginTop = ZallaFen.DataHandler.CInt(psAttribs.GetValue("PageMarginTop"));
														m_SpaceHorizontal = ZallaFen.DataHandler.CInt(psAttribs.GetValue("SpaceHorizontal"));
														m_SpaceVertical = ZallaFen.DataHandler.CInt(psAttribs.GetValue("SpaceVertical"));
														m_PageWidth = ZallaFen.DataHandler.CInt(psAttribs.GetValue("PageWidth"));
														m_PageHeight = ZallaFen.DataHandler.CInt(psAttribs.GetValue("PageHeight"));
												}
												xmlNodes = xmlFile.NodeList("LabelLayout");
												if (xmlNodes != null)
												{
														ZallaFen.ParamString psAttribs = xmlFile.GetAttributes(xmlNodes[0]);
														// The loaded attributes replace psValues entirely,
														// so only the keys present in the file remain.
														psValues = psAttribs;
												}
												// Set only for a recognised document; from now on
												// the page-changed handler writes these values into
												// the controls on each page entry.
												mbLayoutLoaded = true;
										}
								}
						}
						catch (Exception e)
						{
								mclsAppSettings.HandleInternalException(e);
						}
				}
				#endregion // Routinen
		}
}
