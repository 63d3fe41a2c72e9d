/*
 * Lets the user pick documents of one address, tick their positions, adjust the quantities still
 * to bill, and collect them into one new document of type mbTargetDocType. SearchRecords loads two
 * DataTables: mdtblRecords holds the document headers and mdtblPositions holds the positions of
 * the found documents; focusing a header copies that document's positions into
 * mdtblCurrentPositions, which backs the lower grid. Selection lives in a "Status" column, and the
 * toggle methods keep grid rows and the matching backing rows in step, because AddPositions reads
 * only the backing tables. On confirmation AddPositions creates the new header, its lines and the
 * source quantity updates inside one database transaction. The Load handler must run before any
 * search, since it creates mclsDocs and the DataTables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using ZallaFen.DBConnection;
using static ZallaFen.ExHandler;
using ZenlaVik.Tables;
using ZallaFen;

namespace ZenlaVik
{
	public class frmDocs_CollectPositions : XtraForm
	{
		/// <summary>
		/// Set to true only by StartProcess, after AddPositions returned without an exception; the
		/// caller reads it once the form has closed.
		/// </summary>
		public bool mbOkClicked;

		/// <summary>
		/// IdDoc of the document AddPositions created; it is assigned only when a document was
		/// created during the run.
		/// </summary>
		public int mbGeneratedIdDoc;

		/// <summary>
		/// Document headers from SearchRecords; the query returns Status 1, so every found document
		/// starts selected. It stays bound to grdRecords, and SortTable reorders it in place.
		/// </summary>
		private DataTable mdtblRecords;

		/// <summary>
		/// Positions of the found documents, with the computed columns Delivery, QDelivery,
		/// PosPrice, Processed, QPlusMinusPercent and Status. AddPositions reads selection and
		/// edited quantities from here, not from the grid.
		/// </summary>
		private DataTable mdtblPositions;

		/// <summary>
		/// Copy of the focused document's positions, bound to grdPositions; SearchRecords gives it
		/// the schema of mdtblPositions via Clone.
		/// </summary>
		private DataTable mdtblCurrentPositions;

		/// <summary>
		/// Created in Load for mbDefaultDocType and then reused by AddPositions as a cursor that
		/// reads each source document by IdDoc, so its current record changes during a run.
		/// </summary>
		private DocsMerchandise mclsDocs;

		private DocsTypes mclsDocsTypes;

		private Articles mclsArticles;

		private Adress mclsAdress;

		private AppSettings mclsAppSettings;

		/// <summary>
		/// Type of the documents being collected. Load, the Enter key handler and
		/// btnSearchDoc_Click branch on 25 and 57.
		/// </summary>
		public int mbDefaultDocType = 25;

		/// <summary>
		/// Type of the document that AddPositions creates.
		/// </summary>
		public int mbTargetDocType = 30;

		/// <summary>
		/// When set before the form loads, Load fills the address box with it, shows the names and
		/// runs a search.
		/// </summary>
		public string mbDefaultIdAdress = "";

		private Panel pnlSetup;

		private CheckEdit chkDescriptionDetails;

		private LinkLabel lnkSelectAll;

		private GridControl grdPositions;

		private SDAdvBandedGridView GridViewPositions;

		private SimpleButton btnCheck;

		private SimpleButton btnCancel;

		private LabelControl labelControl1;

		private RadioGroup radioGroupStatus;

		private GridControl grdRecords;

		private SDAdvBandedGridView GridViewRecords;

		private SplitContainerControl splitContainerControlGrids;

		private LabelControl lblType;

		private ComboBoxEdit cmbDocType;

		private ZallaFen.Controls.IO.SDTextBox txtSearchValue;

		private SDGridBand gridBandRecords;

		private SDGridBand gridBandPositions;

		private LinkLabel lnkUnselectAll;

		private SimpleButton btnSearchAdress;

		private ZallaFen.Controls.IO.SDTextBox txtAdressName1;

		private ZallaFen.Controls.IO.SDTextBox txtAdressName2;

		private RadioGroup radioGroupKind;

		private SimpleButton btnSearchDoc;

		private ZallaFen.Controls.IO.SDTextBox txtOrderId;

		private LabelControl lblBaseDocument;

		private CheckEdit chkUseSubject;

		private CheckEdit chkUseEmptyLine;

		private CheckEdit chkUseArticleDetails;

		private IContainer components;

		private ContextMenuStrip cmnuDocs;

		private ToolStripMenuItem cmnuSelectAll;

		private ToolStripMenuItem cmnuUnselectAll;

		private ContextMenuStrip cmnuDetails;

		private ToolStripMenuItem cmnuDetailsSelectRows;

		private ToolStripMenuItem cmnuDetailsUnselectRows;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripMenuItem cmnuDetailsSaveLayout;

		private ToolStripMenuItem cmnuDetailsDeleteLayout;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripMenuItem cmnuSaveLayout;

		private ToolStripMenuItem cmnuDeleteLayout;

		/// <summary>
		/// Looks up the selected combo text with Read2 and returns that type's ID as a string. The
		/// result is empty when nothing is selected or the lookup fails, and SearchRecords then
		/// adds no type filter.
		/// </summary>
		private string GetDocTypeFromCombo
		{
			get
			{
				string text = "";
				if (cmbDocType.SelectedItem != null && mclsDocsTypes.Read2(cmbDocType.SelectedItem.ToString(), enuExHandling.WithoutMsg))
				{
					text = ((ZallaFen.TableHandler)(object)mclsDocsTypes).FieldValGet("ID").ToString();
				}
				return text;
			}
		}

		/// <summary>
		/// Row indexes selected in the positions grid, as returned by SDGridHelper.
		/// </summary>
		private int[] SelectedPosRows => SDGridHelper.SelectedRowIndex(grdPositions);

		/// <summary>
		/// First selected position row, or -1 when the selection is empty; the catch turns the
		/// out-of-range access on an empty array, or any helper failure, into -1.
		/// </summary>
		private int CurrentPosRowIndex
		{
			get
			{
				try
				{
					return SelectedPosRows[0];
				}
				catch
				{
					return -1;
				}
			}
			set
			{
				SDGridHelper.SetSelectedRowIndex(grdPositions, value);
			}
		}

		/// <summary>
		/// Row indexes selected in the records grid.
		/// </summary>
		private int[] SelectedRecRows => SDGridHelper.SelectedRowIndex(grdRecords);

		/// <summary>
		/// First selected record row, or -1 when none is selected; callers test for -1 before
		/// reading cells.
		/// </summary>
		private int CurrentRecRowIndex
		{
			get
			{
				try
				{
					return SelectedRecRows[0];
				}
				catch
				{
					return -1;
				}
			}
			set
			{
				SDGridHelper.SetSelectedRowIndex(grdRecords, value);
			}
		}

		/// <summary>
		/// SetFormValues runs before InitializeComponent and SetupForm after it. The type, article
		/// and address handlers are created here on the shared connection; mclsDocs is created
		/// later, in Load.
		/// </summary>
		public frmDocs_CollectPositions(AppSettings clsX)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			mclsDocsTypes = new DocsTypes(mclsAppSettings.Connection);
			mclsArticles = new Articles(mclsAppSettings.Connection);
			mclsAdress = new Adress(mclsAppSettings.Connection);
		}

		/// <summary>
		/// Designer layout: the header area holds the address, order and status filters, the split
		/// container holds the records grid above the positions grid, and the bottom panel holds
		/// the selection links, the option boxes, the mode radio group and the confirm and cancel
		/// buttons. It also wires the control events to the handlers below.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			SuperToolTip superToolTipCancel = new SuperToolTip();
			ToolTipTitleItem toolTipTitleItemCancel = new ToolTipTitleItem();
			SuperToolTip superToolTipCheck = new SuperToolTip();
			ToolTipTitleItem toolTipTitleItemCheck = new ToolTipTitleItem();
			SuperToolTip superToolTipSearchDoc = new SuperToolTip();
			ToolTipTitleItem toolTipTitleItemSearchDoc = new ToolTipTitleItem();
			pnlSetup = new Panel();
			chkUseArticleDetails = new CheckEdit();
			chkUseEmptyLine = new CheckEdit();
			chkUseSubject = new CheckEdit();
			radioGroupKind = new RadioGroup();
			lnkUnselectAll = new LinkLabel();
			btnCancel = new SimpleButton();
			btnCheck = new SimpleButton();
			lnkSelectAll = new LinkLabel();
			chkDescriptionDetails = new CheckEdit();
			grdPositions = new GridControl();
			cmnuDetails = new ContextMenuStrip(components);
			cmnuDetailsSelectRows = new ToolStripMenuItem();
			cmnuDetailsUnselectRows = new ToolStripMenuItem();
			toolStripSeparator2 = new ToolStripSeparator();
			cmnuDetailsSaveLayout = new ToolStripMenuItem();
			cmnuDetailsDeleteLayout = new ToolStripMenuItem();
			GridViewPositions = new SDAdvBandedGridView();
			gridBandPositions = new SDGridBand();
			labelControl1 = new LabelControl();
			radioGroupStatus = new RadioGroup();
			grdRecords = new GridControl();
			cmnuDocs = new ContextMenuStrip(components);
			cmnuSelectAll = new ToolStripMenuItem();
			cmnuUnselectAll = new ToolStripMenuItem();
			toolStripSeparator1 = new ToolStripSeparator();
			cmnuSaveLayout = new ToolStripMenuItem();
			cmnuDeleteLayout = new ToolStripMenuItem();
			GridViewRecords = new SDAdvBandedGridView();
			gridBandRecords = new SDGridBand();
			splitContainerControlGrids = new SplitContainerControl();
			lblType = new LabelControl();
			cmbDocType = new ComboBoxEdit();
			txtSearchValue = new ZallaFen.Controls.IO.SDTextBox();
			btnSearchAdress = new SimpleButton();
			txtAdressName1 = new ZallaFen.Controls.IO.SDTextBox();
			txtAdressName2 = new ZallaFen.Controls.IO.SDTextBox();
			btnSearchDoc = new SimpleButton();
			txtOrderId = new ZallaFen.Controls.IO.SDTextBox();
			lblBaseDocument = new LabelControl();
			pnlSetup.SuspendLayout();
			((ISupportInitialize)chkUseArticleDetails.Properties).BeginInit();
			((ISupportInitialize)chkUseEmptyLine.Properties).BeginInit();
			((ISupportInitialize)chkUseSubject.Properties).BeginInit();
			((ISupportInitialize)radioGroupKind.Properties).BeginInit();
			((ISupportInitialize)chkDescriptionDetails.Properties).BeginInit();
			((ISupportInitialize)grdPositions).BeginInit();
			cmnuDetails.SuspendLayout();
			((ISupportInitialize)GridViewPositions).BeginInit();
			((ISupportInitialize)radioGroupStatus.Properties).BeginInit();
			((ISupportInitialize)grdRecords).BeginInit();
			cmnuDocs.SuspendLayout();
			((ISupportInitialize)GridViewRecords).BeginInit();
			((ISupportInitialize)splitContainerControlGrids).BeginInit();
			splitContainerControlGrids.SuspendLayout();
			((ISupportInitialize)cmbDocType.Properties).BeginInit();
			((ISupportInitialize)txtSearchValue.Properties).BeginInit();
			((ISupportInitialize)txtAdressName1.Properties).BeginInit();
			((ISupportInitialize)txtAdressName2.Properties).BeginInit();
			((ISupportInitialize)txtOrderId.Properties).BeginInit();
			SuspendLayout();
			pnlSetup.Controls.Add(chkUseArticleDetails);
			pnlSetup.Controls.Add(chkUseEmptyLine);
			pnlSetup.Controls.Add(chkUseSubject);
			pnlSetup.Controls.Add(radioGroupKind);
			pnlSetup.Controls.Add(lnkUnselectAll);
			pnlSetup.Controls.Add(btnCancel);
			pnlSetup.Controls.Add(btnCheck);
			pnlSetup.Controls.Add(lnkSelectAll);
			pnlSetup.Controls.Add(chkDescriptionDetails);
			pnlSetup.Dock = DockStyle.Bottom;
			pnlSetup.Location = new Point(0, 323);
			pnlSetup.Name = "pnlSetup";
			pnlSetup.Size = new Size(670, 66);
			pnlSetup.TabIndex = 4;
			chkUseArticleDetails.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			chkUseArticleDetails.Location = new Point(365, 3);
			chkUseArticleDetails.Name = "chkUseArticleDetails";
			chkUseArticleDetails.Properties.Appearance.Options.UseFont = true;
			chkUseArticleDetails.Properties.Caption = "  Artikelzusammenstellung";
			chkUseArticleDetails.Size = new Size(184, 19);
			chkUseArticleDetails.TabIndex = 36;
			chkUseEmptyLine.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			chkUseEmptyLine.Location = new Point(365, 23);
			chkUseEmptyLine.Name = "chkUseEmptyLine";
			chkUseEmptyLine.Properties.Appearance.Options.UseFont = true;
			chkUseEmptyLine.Properties.Caption = "  Abstand zwischen Gruppen";
			chkUseEmptyLine.Size = new Size(184, 19);
			chkUseEmptyLine.TabIndex = 35;
			chkUseSubject.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			chkUseSubject.Location = new Point(365, 43);
			chkUseSubject.Name = "chkUseSubject";
			chkUseSubject.Properties.Appearance.Options.UseFont = true;
			chkUseSubject.Properties.Caption = "  Betreff mitübernehmen";
			chkUseSubject.Size = new Size(172, 19);
			chkUseSubject.TabIndex = 34;
			radioGroupKind.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			radioGroupKind.EditValue = 0;
			radioGroupKind.Location = new Point(186, 3);
			radioGroupKind.Name = "radioGroupKind";
			radioGroupKind.Properties.Appearance.Options.UseFont = true;
			radioGroupKind.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[3]
			{
				new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Gruppiert ohne Summen"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Gruppiert mit Summen"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Summiert / keine Gruppen")
			});
			radioGroupKind.Size = new Size(173, 58);
			radioGroupKind.TabIndex = 33;
			radioGroupKind.SelectedIndexChanged += radioGroupKind_SelectedIndexChanged;
			lnkUnselectAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			lnkUnselectAll.LinkColor = Color.DarkBlue;
			lnkUnselectAll.Location = new Point(7, 25);
			lnkUnselectAll.Name = "lnkUnselectAll";
			lnkUnselectAll.Size = new Size(156, 17);
			lnkUnselectAll.TabIndex = 8;
			lnkUnselectAll.TabStop = true;
			lnkUnselectAll.Text = "Keine Zeile auswählen";
			lnkUnselectAll.LinkClicked += lnkSelectArticles_LinkClicked;
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.Location = new Point(623, 21);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(40, 40);
			toolTipTitleItemCancel.Text = "Abbrechen";
			superToolTipCancel.Items.Add(toolTipTitleItemCancel);
			btnCancel.SuperTip = superToolTipCancel;
			btnCancel.TabIndex = 6;
			btnCancel.Click += btnCancel_Click;
			btnCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCheck.Location = new Point(577, 21);
			btnCheck.Name = "btnCheck";
			btnCheck.Size = new Size(40, 40);
			toolTipTitleItemCheck.Text = "Übernehmen";
			superToolTipCheck.Items.Add(toolTipTitleItemCheck);
			btnCheck.SuperTip = superToolTipCheck;
			btnCheck.TabIndex = 5;
			btnCheck.Click += btnCheck_Click;
			lnkSelectAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			lnkSelectAll.LinkColor = Color.DarkBlue;
			lnkSelectAll.Location = new Point(7, 8);
			lnkSelectAll.Name = "lnkSelectAll";
			lnkSelectAll.Size = new Size(156, 17);
			lnkSelectAll.TabIndex = 4;
			lnkSelectAll.TabStop = true;
			lnkSelectAll.Text = "Alle Zeilen auswählen";
			lnkSelectAll.LinkClicked += lnkSelectAll_LinkClicked;
			chkDescriptionDetails.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			chkDescriptionDetails.EditValue = true;
			chkDescriptionDetails.Location = new Point(7, 43);
			chkDescriptionDetails.Name = "chkDescriptionDetails";
			chkDescriptionDetails.Properties.Appearance.Options.UseFont = true;
			chkDescriptionDetails.Properties.Caption = "Langtexte mitübernehmen";
			chkDescriptionDetails.Size = new Size(182, 19);
			chkDescriptionDetails.TabIndex = 2;
			grdPositions.ContextMenuStrip = cmnuDetails;
			grdPositions.Dock = DockStyle.Fill;
			grdPositions.Location = new Point(0, 0);
			grdPositions.MainView = GridViewPositions;
			grdPositions.Name = "grdPositions";
			grdPositions.Size = new Size(670, 135);
			grdPositions.TabIndex = 0;
			grdPositions.ViewCollection.AddRange(new BaseView[1] { GridViewPositions });
			grdPositions.DoubleClick += grdPositions_DoubleClick;
			cmnuDetails.Items.AddRange(new ToolStripItem[5] { cmnuDetailsSelectRows, cmnuDetailsUnselectRows, toolStripSeparator2, cmnuDetailsSaveLayout, cmnuDetailsDeleteLayout });
			cmnuDetails.Name = "cmnuDetails";
			cmnuDetails.Size = new Size(182, 98);
			cmnuDetailsSelectRows.Name = "cmnuDetailsSelectRows";
			cmnuDetailsSelectRows.Size = new Size(181, 22);
			cmnuDetailsSelectRows.Text = "alle Zeilen anwählen";
			cmnuDetailsSelectRows.Click += cmnuDetailsSelectRows_Click;
			cmnuDetailsUnselectRows.Name = "cmnuDetailsUnselectRows";
			cmnuDetailsUnselectRows.Size = new Size(181, 22);
			cmnuDetailsUnselectRows.Text = "alle Zeilen abwählen";
			cmnuDetailsUnselectRows.Click += cmnuDetailsUnselectRows_Click;
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new Size(178, 6);
			cmnuDetailsSaveLayout.Name = "cmnuDetailsSaveLayout";
			cmnuDetailsSaveLayout.Size = new Size(181, 22);
			cmnuDetailsSaveLayout.Text = "Layout speichern";
			cmnuDetailsDeleteLayout.Name = "cmnuDetailsDeleteLayout";
			cmnuDetailsDeleteLayout.Size = new Size(181, 22);
			cmnuDetailsDeleteLayout.Text = "Layout löschen";
			GridViewPositions.GridControl = grdPositions;
			GridViewPositions.Name = "GridViewPositions";
			GridViewPositions.OptionsView.ShowGroupPanel = false;
			gridBandPositions.Name = "gridBandPositions";
			labelControl1.Appearance.Options.UseFont = true;
			labelControl1.Location = new Point(11, 5);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new Size(39, 13);
			labelControl1.TabIndex = 22;
			labelControl1.Text = "Adresse";
			radioGroupStatus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			radioGroupStatus.EditValue = 2;
			radioGroupStatus.Location = new Point(420, 12);
			radioGroupStatus.Name = "radioGroupStatus";
			radioGroupStatus.Properties.Appearance.Options.UseFont = true;
			radioGroupStatus.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[3]
			{
				new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Erledigte"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Offene")
			});
			radioGroupStatus.Size = new Size(244, 30);
			radioGroupStatus.TabIndex = 24;
			radioGroupStatus.SelectedIndexChanged += radioGroupStatus_SelectedIndexChanged;
			grdRecords.ContextMenuStrip = cmnuDocs;
			grdRecords.Dock = DockStyle.Fill;
			grdRecords.Location = new Point(0, 0);
			grdRecords.MainView = GridViewRecords;
			grdRecords.Name = "grdRecords";
			grdRecords.Size = new Size(670, 130);
			grdRecords.TabIndex = 25;
			grdRecords.ViewCollection.AddRange(new BaseView[1] { GridViewRecords });
			grdRecords.DoubleClick += grdRecords_DoubleClick;
			cmnuDocs.Items.AddRange(new ToolStripItem[5] { cmnuSelectAll, cmnuUnselectAll, toolStripSeparator1, cmnuSaveLayout, cmnuDeleteLayout });
			cmnuDocs.Name = "cmnuDocs";
			cmnuDocs.Size = new Size(182, 98);
			cmnuSelectAll.Name = "cmnuSelectAll";
			cmnuSelectAll.Size = new Size(181, 22);
			cmnuSelectAll.Text = "alle Zeilen anwählen";
			cmnuSelectAll.Click += cmnuSelectAll_Click;
			cmnuUnselectAll.Name = "cmnuUnselectAll";
			cmnuUnselectAll.Size = new Size(181, 22);
			cmnuUnselectAll.Text = "alle Zeilen abwählen";
			cmnuUnselectAll.Click += cmnuUnselectAll_Click;
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new Size(178, 6);
			cmnuSaveLayout.Name = "cmnuSaveLayout";
			cmnuSaveLayout.Size = new Size(181, 22);
			cmnuSaveLayout.Text = "Layout speichern";
			cmnuDeleteLayout.Name = "cmnuDeleteLayout";
			cmnuDeleteLayout.Size = new Size(181, 22);
			cmnuDeleteLayout.Text = "Layout löschen";
			GridViewRecords.GridControl = grdRecords;
			GridViewRecords.Name = "GridViewRecords";
			GridViewRecords.OptionsFilter.UseNewCustomFilterDialog = true;
			GridViewRecords.OptionsView.ShowBands = false;
			GridViewRecords.OptionsView.ShowGroupPanel = false;
			GridViewRecords.StartSorting += GridViewRecords_StartSorting;
			GridViewRecords.FocusedRowChanged += GridViewRecords_FocusedRowChanged;
			gridBandRecords.Name = "gridBandRecords";
			splitContainerControlGrids.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			splitContainerControlGrids.Horizontal = false;
			splitContainerControlGrids.Location = new Point(0, 48);
			splitContainerControlGrids.Name = "splitContainerControlGrids";
			splitContainerControlGrids.Panel1.Controls.Add(grdRecords);
			splitContainerControlGrids.Panel1.Text = "Panel1";
			splitContainerControlGrids.Panel2.Controls.Add(grdPositions);
			splitContainerControlGrids.Panel2.Text = "Panel2";
			splitContainerControlGrids.Size = new Size(670, 271);
			splitContainerControlGrids.SplitterPosition = 130;
			splitContainerControlGrids.TabIndex = 26;
			splitContainerControlGrids.Text = "splitContainerControl1";
			lblType.Appearance.Options.UseFont = true;
			lblType.Location = new Point(348, 5);
			lblType.Name = "lblType";
			lblType.Size = new Size(18, 13);
			lblType.TabIndex = 27;
			lblType.Text = "Typ";
			lblType.Visible = false;
			cmbDocType.Location = new Point(375, 2);
			cmbDocType.Name = "cmbDocType";
			cmbDocType.Properties.Appearance.Options.UseFont = true;
			cmbDocType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
			{
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
			});
			cmbDocType.Size = new Size(21, 20);
			cmbDocType.TabIndex = 28;
			cmbDocType.Visible = false;
			cmbDocType.SelectedIndexChanged += cmbDocType_SelectedIndexChanged;
			txtSearchValue.DataField = "";
			txtSearchValue.Location = new Point(9, 22);
			txtSearchValue.MaxLength = 0;
			txtSearchValue.Name = "txtSearchValue";
			txtSearchValue.Properties.NullValuePromptAlwaysVisible = false;
			txtSearchValue.Size = new Size(75, 20);
			txtSearchValue.TabIndex = 29;
			txtSearchValue.TypeCode = 0;
			txtSearchValue.UseParentFont = true;
			btnSearchAdress.Appearance.Options.UseFont = true;
			btnSearchAdress.Location = new Point(90, 23);
			btnSearchAdress.Name = "btnSearchAdress";
			btnSearchAdress.Size = new Size(20, 20);
			btnSearchAdress.TabIndex = 30;
			btnSearchAdress.TabStop = false;
			btnSearchAdress.Text = "...";
			btnSearchAdress.Click += btnSearchAdress_Click;
			txtAdressName1.DataField = "";
			txtAdressName1.Enabled = false;
			txtAdressName1.Location = new Point(123, 2);
			txtAdressName1.MaxLength = 0;
			txtAdressName1.Name = "txtAdressName1";
			txtAdressName1.Properties.AppearanceReadOnly.ForeColor = Color.Black;
			txtAdressName1.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			txtAdressName1.Properties.NullValuePromptAlwaysVisible = false;
			txtAdressName1.Properties.ReadOnly = true;
			txtAdressName1.Size = new Size(140, 20);
			txtAdressName1.TabIndex = 31;
			txtAdressName1.TypeCode = 0;
			txtAdressName1.UseParentFont = true;
			txtAdressName2.DataField = "";
			txtAdressName2.Enabled = false;
			txtAdressName2.Location = new Point(123, 24);
			txtAdressName2.MaxLength = 0;
			txtAdressName2.Name = "txtAdressName2";
			txtAdressName2.Properties.AppearanceReadOnly.ForeColor = Color.Black;
			txtAdressName2.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			txtAdressName2.Properties.NullValuePromptAlwaysVisible = false;
			txtAdressName2.Properties.ReadOnly = true;
			txtAdressName2.Size = new Size(140, 20);
			txtAdressName2.TabIndex = 32;
			txtAdressName2.TypeCode = 0;
			txtAdressName2.UseParentFont = true;
			btnSearchDoc.Appearance.Options.UseFont = true;
			btnSearchDoc.Location = new Point(348, 23);
			btnSearchDoc.Name = "btnSearchDoc";
			btnSearchDoc.Size = new Size(20, 20);
			toolTipTitleItemSearchDoc.Text = "Auftrag suchen";
			superToolTipSearchDoc.Items.Add(toolTipTitleItemSearchDoc);
			btnSearchDoc.SuperTip = superToolTipSearchDoc;
			btnSearchDoc.TabIndex = 35;
			btnSearchDoc.TabStop = false;
			btnSearchDoc.Text = "...";
			btnSearchDoc.Click += btnSearchDoc_Click;
			txtOrderId.DataField = "";
			txtOrderId.Location = new Point(267, 22);
			txtOrderId.MaxLength = 0;
			txtOrderId.Name = "txtOrderId";
			txtOrderId.Properties.NullValuePromptAlwaysVisible = false;
			txtOrderId.Size = new Size(75, 20);
			txtOrderId.TabIndex = 34;
			txtOrderId.TypeCode = 0;
			txtOrderId.UseParentFont = true;
			lblBaseDocument.Appearance.Options.UseFont = true;
			lblBaseDocument.Location = new Point(269, 5);
			lblBaseDocument.Name = "lblBaseDocument";
			lblBaseDocument.Size = new Size(37, 13);
			lblBaseDocument.TabIndex = 33;
			lblBaseDocument.Text = "Auftrag";
			ClientSize = new Size(670, 389);
			Controls.Add(btnSearchDoc);
			Controls.Add(txtOrderId);
			Controls.Add(lblBaseDocument);
			Controls.Add(txtAdressName2);
			Controls.Add(txtAdressName1);
			Controls.Add(btnSearchAdress);
			Controls.Add(txtSearchValue);
			Controls.Add(cmbDocType);
			Controls.Add(lblType);
			Controls.Add(splitContainerControlGrids);
			Controls.Add(radioGroupStatus);
			Controls.Add(labelControl1);
			Controls.Add(pnlSetup);
			KeyPreview = true;
			Name = "frmDocs_CollectPositions";
			StartPosition = FormStartPosition.Manual;
			Text = "Positionen kopieren";
			Load += frmDocs_GetPositions_Load;
			HelpRequested += frmDocs_CollectPositions_HelpRequested;
			KeyDown += frmDocs_GetPositions_KeyDown;
			pnlSetup.ResumeLayout(false);
			((ISupportInitialize)chkUseArticleDetails.Properties).EndInit();
			((ISupportInitialize)chkUseEmptyLine.Properties).EndInit();
			((ISupportInitialize)chkUseSubject.Properties).EndInit();
			((ISupportInitialize)radioGroupKind.Properties).EndInit();
			((ISupportInitialize)chkDescriptionDetails.Properties).EndInit();
			((ISupportInitialize)grdPositions).EndInit();
			cmnuDetails.ResumeLayout(false);
			((ISupportInitialize)GridViewPositions).EndInit();
			((ISupportInitialize)radioGroupStatus.Properties).EndInit();
			((ISupportInitialize)grdRecords).EndInit();
			cmnuDocs.ResumeLayout(false);
			((ISupportInitialize)GridViewRecords).EndInit();
			((ISupportInitialize)splitContainerControlGrids).EndInit();
			splitContainerControlGrids.ResumeLayout(false);
			((ISupportInitialize)cmbDocType.Properties).EndInit();
			((ISupportInitialize)txtSearchValue.Properties).EndInit();
			((ISupportInitialize)txtAdressName1.Properties).EndInit();
			((ISupportInitialize)txtAdressName2.Properties).EndInit();
			((ISupportInitialize)txtOrderId.Properties).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Paints the form border with the application's default WinForms font.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// Stores the form's settings through SetIniFormValues before the designer components and
		/// the base form are disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			mclsAppSettings.SetIniFormValues(this);
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Reorders mdtblRecords to match the columns the user sorted the grid by. Each sorted
		/// column with a direction produces a sorted copy through OrderBy; the rows are then
		/// cleared and re-imported, so the DataTable bound to grdRecords keeps its identity.
		/// Because every pass sorts the whole table again by one column, the last entry in
		/// SortedColumns decides the final order. Errors are shown and leave the table as the last
		/// pass left it.
		/// </summary>
		private void SortTable()
		{
			try
			{
				int count = ((ColumnView)GridViewRecords).SortedColumns.Count;
				string empty = string.Empty;
				string text = "";
				for (int i = 0; i < count; i++)
				{
					text = "";
					empty = ((ColumnView)GridViewRecords).SortedColumns[i].FieldName;
					switch (((ColumnView)GridViewRecords).SortedColumns[i].SortOrder)
					{
					// Builds a sort clause such as "DocDate ASC" from the column's field name.
					case DevExpress.Data.ColumnSortOrder.Ascending:
						text = empty + " ASC";
						break;
					case DevExpress.Data.ColumnSortOrder.Descending:
						text = empty + " DESC";
						break;
					// Columns without a direction leave text empty and are skipped below.
					case DevExpress.Data.ColumnSortOrder.None:
						break;
					}
					if (!string.IsNullOrEmpty(text))
					{
						DataTable dataTable = ZallaFen.SDTableHelper.OrderBy(mdtblRecords, text);
						// Clearing and re-importing, rather than assigning the sorted copy, keeps
						// the grid's DataSource pointing at the same object.
						mdtblRecords.Rows.Clear();
						foreach (DataRow row in dataTable.Rows)
						{
							mdtblRecords.ImportRow(row);
						}
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Shows the positions of the focused header in the lower grid. It selects matching rows in
		/// mdtblPositions by company, type and document number and copies each one into a new row
		/// of mdtblCurrentPositions through a ParamString. The grid therefore shows copies, and any
		/// change made there has to be mirrored back into mdtblPositions by the toggle and edit
		/// handlers.
		/// </summary>
		private void FillGridPositions()
		{
			try
			{
				// Clearing first means that with no selected header the grid ends up empty.
				mdtblCurrentPositions.Clear();
				if (CurrentRecRowIndex != -1)
				{
					string text = ((ColumnView)GridViewRecords).GetFocusedRowCellValue("IdDoc").ToString();
					string text2 = ((ColumnView)GridViewRecords).GetFocusedRowCellValue("IdDocType").ToString();
					string filterExpression = "IdCompany=" + mclsAppSettings.IdCompany + " AND IdDocType=" + text2 + " AND IdDoc=" + text;
					DataRow[] array = mdtblPositions.Select(filterExpression);
					DataRow[] array2 = array;
					foreach (DataRow dataRow in array2)
					{
						DataRow dataRow2 = mdtblCurrentPositions.NewRow();
						ZallaFen.ParamString src = ZallaFen.ParamString.FromDataRow(dataRow);
						// The new row is added to the table before ToDataRow fills its columns.
						mdtblCurrentPositions.Rows.Add(dataRow2);
						ZallaFen.ParamString.ToDataRow(src, ref dataRow2);
					}
					// Turns off new-row creation in the view, so the user cannot append positions.
					mdtblCurrentPositions.DefaultView.AllowNew = false;
					// The grid is hidden while it is rebound and shown again afterwards.
					grdPositions.Visible = false;
					grdPositions.DataSource = mdtblCurrentPositions;
					grdPositions.Visible = true;
				}
				// The condition checks all loaded positions, not only the ones just copied, before
				// focus moves to the positions grid.
				if (mdtblPositions.Rows.Count > 0)
				{
					grdPositions.Focus();
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Runs the transfer only when the user confirms the start dialog with Yes. If AddPositions
		/// throws (it rolls back and rethrows), the error is shown here, mbOkClicked stays false
		/// and the form remains open.
		/// </summary>
		private void StartProcess()
		{
			try
			{
				if (mclsAppSettings.ExHandler.DlgStartProcess() == DialogResult.Yes)
				{
					AddPositions();
					mbOkClicked = true;
					Close();
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		/// <summary>
		/// Sets the Status of every header row, and of the positions of every header, to 1 or 0.
		/// grdRecords.DataSource is mdtblRecords after a search, so the Select on mdtblRecords
		/// finds the same rows again. This also overrides the default Status 0 of L positions.
		/// Errors, including a missing data source, are swallowed.
		/// </summary>
		private void SelectAllDocsRows(bool bDoSelect)
		{
			try
			{
				int num = 0;
				if (bDoSelect)
				{
					num = 1;
				}
				DataTable dataTable = (DataTable)grdRecords.DataSource;
				foreach (DataRow row in dataTable.Rows)
				{
					// The integer value matches the records grid's check editor, which uses 1 and
					// 0.
					row["Status"] = num;
					string filterExpression = "IdCompany=" + mclsAppSettings.IdCompany + " AND IdDocType=" + row["IdDocType"].ToString() + " AND IdDoc=" + row["IdDoc"].ToString();
					DataRow[] array = mdtblRecords.Select(filterExpression);
					DataRow[] array2 = array;
					foreach (DataRow dataRow in array2)
					{
						dataRow["Status"] = num;
					}
					DataRow[] array3 = mdtblPositions.Select(filterExpression);
					DataRow[] array4 = array3;
					foreach (DataRow obj in array4)
					{
						obj["Status"] = num;
					}
					// This updates the visible copies in mdtblCurrentPositions, which
					// SetRowCellValue changes directly; the loop runs again for each header row.
					for (int j = 0; j < ((BaseView)GridViewPositions).DataRowCount; j++)
					{
						((ColumnView)GridViewPositions).SetRowCellValue(j, "Status", num);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes the new document inside one transaction. Modes 0 and 1 of radioGroupKind copy
		/// positions one by one and group them by source document (mode 1 adds a sum line per
		/// group). Mode 2 writes one summed line per article. Both paths raise QuantityDelivered on
		/// the source lines and process sources that become completely delivered. Any exception
		/// rolls the transaction back, if it was started, and is rethrown to StartProcess.
		/// </summary>
		private void AddPositions()
		{
			// Stays null until the first transferable position creates the target header, so a
			// failure before that point has nothing to roll back.
			IDbTransaction dbTransaction = null;
			try
			{
				DocsMerchandise docsMerchandise = null;
				// num counts the selected headers that were visited, num2 is the running line
				// number in the new document, and num3 counts the positions written.
				int num = 0;
				int num2 = 0;
				int num3 = 0;
				// flag means negative quantities are kept; flag2 means the question about negative
				// quantities has already been asked during this run.
				bool flag = false;
				bool flag2 = false;
				string empty = string.Empty;
				// text and empty2 hold the IdDoc and date of the source document whose position
				// was written last; they decide when a group changes and label the sum lines.
				string text = "";
				string empty2 = string.Empty;
				float value;
				if (radioGroupKind.SelectedIndex != 2)
				{
					// Headers are visited in the current row order of mdtblRecords, which
					// SortTable may have changed; unselected headers are skipped.
					foreach (DataRow row in mdtblRecords.Rows)
					{
						if (!DataHandler.CBoolean(row["Status"]))
						{
							continue;
						}
						foreach (DataRow row2 in mdtblPositions.Rows)
						{
							// A position is used only when it is selected, not yet processed in
							// this run, and has the same IdDoc as the header. The document type is
							// not compared here.
							if (!DataHandler.CBoolean(row2["Status"]) || DataHandler.CBoolean(row2["Processed"]) || !(row2["IdDoc"].ToString() == row["IdDoc"].ToString()))
							{
								continue;
							}
							// The first position whose Delivery fails the check against 0 triggers
							// a single question for the whole run. Yes keeps negative quantities;
							// any other answer leaves flag false, so negative quantities are
							// written as 0 further down.
							if (!flag2 && !DataHandler.CheckValue(row2["Delivery"], ZallaFen.DataTypes.enuSDTypeCodes.Float, 0, "", enuExHandling.WithoutMsg))
							{
								empty = "Es existieren negative Mengen." + Environment.NewLine + "Wollen Sie diese übernehmen (Ja) oder auf 0 stellen (Nein) ?";
								if (mclsAppSettings.DisplayDialog(empty) == DialogResult.Yes)
								{
									flag = true;
								}
								flag2 = true;
							}
							// Only position types L, V, M and A are transferred in these modes;
							// the other types are skipped without any output.
							if (row2["PosType"].ToString() == "L" || row2["PosType"].ToString() == "V" || row2["PosType"].ToString() == "M" || row2["PosType"].ToString() == "A")
							{
								// Once the header exists, the source document of this position is
								// re-read inside the transaction. The first position instead reads
								// it in the creation block below.
								if (dbTransaction != null)
								{
									((TableHandlerDb)(object)mclsDocs).Read(row2["IdDoc"].ToString(), enuExHandling.Throw);
								}
								// The first transferable position creates the target document. The
								// handler is built without a transaction, then a new transaction
								// is started and assigned to both handlers before anything is
								// written.
								if (docsMerchandise == null)
								{
									docsMerchandise = new DocsMerchandise(mclsAppSettings.Connection, dbTransaction, mclsAppSettings.IdCompany, mbTargetDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
									dbTransaction = mclsAppSettings.Connection.BeginTransaction();
									((TableHandlerDb)(object)docsMerchandise).Transaction = dbTransaction;
									((TableHandlerDb)(object)mclsDocs).Transaction = dbTransaction;
									((TableHandlerDb)(object)mclsDocs).Read(row2["IdDoc"].ToString(), enuExHandling.Throw);
									((ZallaFen.TableHandler)(object)docsMerchandise).Add();
									// Copies every non-key field of the source header, and then of
									// its recipient record, so the new document takes over the
									// source's data but gets its own key.
									for (int j = 0; j < ((ZallaFen.TableHandler)(object)mclsDocs).FieldArray.Length; j++)
									{
										if (!((ZallaFen.TableHandler)(object)mclsDocs).FieldArray[j].PrimaryKey)
										{
											((ZallaFen.TableHandler)(object)docsMerchandise).FieldValSet(((ZallaFen.TableHandler)(object)mclsDocs).FieldArray[j].Fieldname, ((ZallaFen.TableHandler)(object)mclsDocs).FieldArray[j].Val);
										}
									}
									docsMerchandise.DocsUseArticleDetails = chkUseArticleDetails.Checked;
									for (int j = 0; j < ((ZallaFen.TableHandler)(object)mclsDocs.Recipients).FieldArray.Length; j++)
									{
										if (!((ZallaFen.TableHandler)(object)mclsDocs.Recipients).FieldArray[j].PrimaryKey)
										{
											((ZallaFen.TableHandler)(object)docsMerchandise).FieldValSet(((ZallaFen.TableHandler)(object)mclsDocs.Recipients).FieldArray[j].Fieldname, ((ZallaFen.TableHandler)(object)mclsDocs.Recipients).FieldArray[j].Val);
										}
									}
									// The header's source link names the first source document
									// only, even when positions from several documents are
									// collected.
									docsMerchandise.SourceIdCompany = mclsDocs.IdCompany;
									docsMerchandise.SourceIdDocType = mclsDocs.IdDocType;
									docsMerchandise.SourceIdDoc = mclsDocs.IdDoc;
									// Resets the print, processing and voucher flags so that the
									// new document starts as unprocessed.
									docsMerchandise.FreeStatus1 = false;
									docsMerchandise.FreeStatus2 = false;
									docsMerchandise.FreeStatus3 = false;
									docsMerchandise.PrintoutOk = false;
									docsMerchandise.CompletelyProcessed = false;
									docsMerchandise.VoucherGenerated = false;
									// Delivery notes book their goods themselves (done here once completely billed, or by hand): the invoice books none again.
									if (DataHandler.CInt(mclsDocs.IdDocType) == 25) docsMerchandise.StockUpdated = true;
									// The document date is today, stored as a short date string.
									docsMerchandise.DocDate = DateTime.Now.ToShortDateString();
									docsMerchandise.IndividualLineNumbers = true;
									// For type 15 the delivery week is the week of today plus
									// DeliveryTimeInDays; for example, a 14-day delivery time
									// gives the week two weeks ahead. The year is taken from
									// today, not from the shifted date.
									if ((int)docsMerchandise.IdDocType == 15)
									{
										DateTime dateTime = Convert.ToDateTime(docsMerchandise.DocDate);
										docsMerchandise.DeliveryYear = dateTime.Year;
										docsMerchandise.DeliveryWeek = DateTimeUtilities.Week(dateTime.AddDays(DataHandler.CInt(docsMerchandise.DeliveryTimeInDays)));
									}
									((TableHandlerDb)docsMerchandise).Update();
									mclsAppSettings.Connection.CreateCommand().Transaction = dbTransaction;
								}
								// Mode 1 only: when the source document changes, a sum line "S"
								// for the previous group is written before the next header. For
								// positions from documents 101, 101 and 102, the output is H101,
								// line, line, S101, H102, line, and the last S102 is added after
								// the loop.
								if (radioGroupKind.SelectedIndex == 1 && text != mclsDocs.IdDoc.ToString() && text != "")
								{
									((ZallaFen.TableHandler)(object)docsMerchandise.Details).Add();
									docsMerchandise.Details.PosType = "S";
									docsMerchandise.Details.DescriptionLine1 = "Summe " + mclsDocs.DocText() + " " + text + " vom " + empty2;
									docsMerchandise.Details.Indent = 0;
									num2++;
									docsMerchandise.Details.Line = num2;
									((TableHandlerDb)docsMerchandise.Details).Update();
								}
								// Writes a header line "H" for the first group (text still empty)
								// and whenever the source document changes; this happens in mode 0
								// and in mode 1.
								if (text != mclsDocs.IdDoc.ToString() && !string.IsNullOrEmpty(text) || string.IsNullOrEmpty(text))
								{
									((ZallaFen.TableHandler)(object)docsMerchandise.Details).Add();
									docsMerchandise.Details.PosType = "H";
									string text2 = "";
									// The blank-line option puts a line break in front of the
									// group header text.
									if (chkUseEmptyLine.Checked)
									{
										text2 = Environment.NewLine;
									}
									text2 = text2 + mclsDocs.DocText() + " " + mclsDocs.IdDoc.ToString() + " vom " + DataHandler.CDate(mclsDocs.DocDate).ToShortDateString();
									// When the constant DOCSINGFLD can be read and the source's
									// own source type is 20, the header's long text becomes the
									// constant's Details template. Placeholders of the form
									// {Objekt - F} and {Teilobjekt - F} are filled from the
									// type-70 object, and its detail line, that the type-20
									// document's ServiceOrder refers to.
									if (mclsDocs.Constants.Read("DOCSINGFLD", 1, enuExHandling.WithoutMsg) && DataHandler.CInt(mclsDocs.SourceIdDocType) == 20)
									{
										string text3 = mclsDocs.Constants.Details.ToString();
										int num4 = DataHandler.CInt(mclsDocs.SourceIdDoc);
										DocsMerchandise docsMerchandise2 = new DocsMerchandise(((TableHandlerDb)mclsDocs).Connection, ((TableHandlerDb)mclsDocs).Transaction, mclsAppSettings.IdCompany, DataHandler.CInt(mclsDocs.SourceIdDocType), ZallaFen.DataHandler.CBoolean(mclsDocs.UseDistinctSums));
										if (((TableHandlerDb)docsMerchandise2).Read(num4.ToString(), enuExHandling.WithoutMsg))
										{
											string text4 = DataHandler.CString(docsMerchandise2.ServiceOrder.IdObject);
											string text5 = DataHandler.CString(docsMerchandise2.ServiceOrder.IdLine);
											if (!string.IsNullOrEmpty(text4))
											{
												Objects objects = new Objects(((TableHandlerDb)mclsDocs).Connection, ((TableHandlerDb)mclsDocs).Transaction, mclsAppSettings.IdCompany, 70);
												if (((TableHandlerDb)objects).Read(text4, enuExHandling.WithoutMsg))
												{
													string text6 = "";
													string text7 = "";
													for (int k = 0; k < ((ZallaFen.TableHandler)(object)objects).FieldArray.Length; k++)
													{
														// For each object field F, every "{Objekt - F}" is
														// replaced by that field's value; placeholders with
														// no matching field stay as they are.
														text6 = "{Objekt - " + ((ZallaFen.TableHandler)(object)objects).FieldArray[k].Fieldname + "}";
														text7 = DataHandler.CString(((ZallaFen.TableHandler)(object)objects).FieldValGet(((ZallaFen.TableHandler)(object)objects).FieldArray[k].Fieldname));
														text3 = text3.Replace(text6, text7);
													}
													// Sub-object placeholders are filled only when the
													// service order names a line and that line can be
													// read.
													if (!string.IsNullOrEmpty(text5) && ((TableHandlerDb)objects.Details).Read(text5, enuExHandling.WithoutMsg))
													{
														for (int l = 0; l < ((ZallaFen.TableHandler)(object)objects.Details).FieldArray.Length; l++)
														{
															text6 = "{Teilobjekt - " + ((ZallaFen.TableHandler)(object)objects.Details).FieldArray[l].Fieldname + "}";
															text7 = DataHandler.CString(((ZallaFen.TableHandler)(object)objects.Details).FieldValGet(((ZallaFen.TableHandler)(object)objects.Details).FieldArray[l].Fieldname));
															text3 = text3.Replace(text6, text7);
														}
													}
												}
											}
										}
										docsMerchandise.Details.DescriptionDetails = text3;
									}
									docsMerchandise.Details.DescriptionLine1 = text2;
									if (chkUseSubject.Checked)
									{
										docsMerchandise.Details.DescriptionLine2 = mclsDocs.Subject;
									}
									num2++;
									docsMerchandise.Details.Line = num2;
									((TableHandlerDb)docsMerchandise.Details).Update();
								}
								((ZallaFen.TableHandler)(object)docsMerchandise.Details).Add();
								((TableHandlerDb)docsMerchandise.Details).dataRow = row2;
								// Without the long-text option, the copied long text is removed
								// from the new line.
								if (!chkDescriptionDetails.Checked)
								{
									docsMerchandise.Details.DescriptionDetails = "";
								}
								num2++;
								docsMerchandise.Details.Line = num2;
								// Delivery is the open quantity, Quantity minus QuantityDelivered,
								// or whatever the user typed into the grid (see
								// textedit_EditValueChanged). For example, 10 ordered and 4 billed
								// gives 6; -2 becomes 0 unless negative quantities were accepted.
								value = DataHandler.CFloat(row2["Delivery"]);
								if (value < 0f && !flag)
								{
									value = 0f;
								}
								docsMerchandise.Details.Quantity = value;
								// The new line starts with nothing delivered.
								docsMerchandise.Details.QuantityDelivered = 0;
								docsMerchandise.Details.PlusMinusPercent = DataHandler.CFloat(row2["PlusMinusPercent"]);
								docsMerchandise.Details.SourceIdDoc = row2["IdDoc"].ToString();
								docsMerchandise.Details.SourceIdDocType = row2["IdDocType"].ToString();
								docsMerchandise.Details.SourceIdCompany = row2["IdCompany"].ToString();
								// Positions of type L are written as type A in the new document.
								if (docsMerchandise.Details.PosType.ToString() == "L")
								{
									docsMerchandise.Details.PosType = "A";
								}
								// Recalculates the piece price from the article list price, the
								// line minutes and an hourly cost. The hourly cost comes from the
								// employee record, whose ID is padded with zeros to four
								// characters (7 becomes "0007"), and falls back to
								// SalaryCostingPerHour when it is 0.
								double cdbl = default(double);
								double num5 = default(double);
								double num6 = default(double);
								double cdbl2 = default(double);
								if (((TableHandlerDb)mclsDocs.Articles).Read(docsMerchandise.Details.IdArticle.ToString(), enuExHandling.WithoutMsg))
								{
									cdbl = DataHandler.CDouble(mclsDocs.Articles.ListPrice);
								}
								cdbl2 = DataHandler.CDouble(docsMerchandise.Details.Minutes);
								if (((TableHandlerDb)mclsDocs.Employees).Read(docsMerchandise.Details.IdEmployee.ToString().PadLeft(4, Convert.ToChar("0")), enuExHandling.WithoutMsg))
								{
									num5 = DataHandler.CDouble(((ZallaFen.TableHandler)(object)mclsDocs.Employees).FieldValGet("CostingPerHour"));
								}
								if (num5 == 0.0)
								{
									num5 = DataHandler.CDouble(mclsAppSettings.IniValues.SalaryCostingPerHour);
								}
								// The old and the new routine differ in taking Surcharge or
								// SurchargePercent; otherwise they receive the same arguments.
								if (mclsAppSettings.IniValues.DocsUseOldCalculationType)
								{
									num6 = Routines.CalcPiecePrice(DataHandler.CFloat(docsMerchandise.Details.Quantity), DataHandler.CDouble(docsMerchandise.Details.PurchasePriceMisc), cdbl, DataHandler.CDouble(docsMerchandise.Details.SalesPriceMisc), Convert.ToUInt32(docsMerchandise.Details.PriceUnit), DataHandler.CDouble(docsMerchandise.Details.Surcharge), num5, cdbl2, DataHandler.CDouble(docsMerchandise.Details.AdditionalCosts), DataHandler.CFloat(docsMerchandise.Details.PlusMinusPercent), DataHandler.CFloat(docsMerchandise.Details.PlusMinusPercent2), DataHandler.CInt(docsMerchandise.Details.CalcNetPlusSurcharge), DataHandler.CBoolean(docsMerchandise.DocsShowRebatInPiecePrice));
								}
								else
								{
									num6 = Routines.CalcPiecePriceP(DataHandler.CFloat(docsMerchandise.Details.Quantity), DataHandler.CDouble(docsMerchandise.Details.PurchasePriceMisc), cdbl, DataHandler.CDouble(docsMerchandise.Details.SalesPriceMisc), Convert.ToUInt32(docsMerchandise.Details.PriceUnit), DataHandler.CDouble(docsMerchandise.Details.SurchargePercent), num5, cdbl2, DataHandler.CDouble(docsMerchandise.Details.AdditionalCosts), DataHandler.CFloat(docsMerchandise.Details.PlusMinusPercent), DataHandler.CFloat(docsMerchandise.Details.PlusMinusPercent2), DataHandler.CInt(docsMerchandise.Details.CalcNetPlusSurcharge), DataHandler.CBoolean(docsMerchandise.DocsShowRebatInPiecePrice));
								}
								// A result of 0 keeps the piece price copied from the source
								// position.
								if (num6 != 0.0)
								{
									docsMerchandise.Details.PiecePrice = num6;
								}
								// A position with an assembly (AssemblyVersion other than "0" or
								// empty) gets a new version ID from FreeId. The assembly header
								// and each of its assembly rows are then copied under that new
								// version, inside the transaction.
								string text8 = row2["AssemblyVersion"].ToString();
								if (text8 != "0" && text8 != "")
								{
									DocsMerchandise_Details_AssembliesHeader docsMerchandise_Details_AssembliesHeader = new DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection, dbTransaction);
									DocsMerchandise_Details_AssembliesHeader docsMerchandise_Details_AssembliesHeader2 = new DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection, dbTransaction);
									docsMerchandise.Details.AssemblyVersion = ((TableHandlerDb)docsMerchandise_Details_AssembliesHeader).FreeId;
									// If the source header cannot be read, the line still carries
									// the new version ID, but no header or rows are copied.
									if (((TableHandlerDb)docsMerchandise_Details_AssembliesHeader).Read(text8, enuExHandling.NoRead))
									{
										((ZallaFen.TableHandler)(object)docsMerchandise_Details_AssembliesHeader2).Add();
										((ZallaFen.TableHandler)(object)docsMerchandise_Details_AssembliesHeader2).ParamString = ((ZallaFen.TableHandler)(object)docsMerchandise_Details_AssembliesHeader).ParamString;
										docsMerchandise_Details_AssembliesHeader2.AssemblyVersion = docsMerchandise.Details.AssemblyVersion;
										((TableHandlerDb)docsMerchandise_Details_AssembliesHeader2).Update();
										DataTable dataTable = docsMerchandise_Details_AssembliesHeader.Assembly.Query("", enuExHandling.NoRead);
										for (int j = 0; j < dataTable.Rows.Count; j++)
										{
											((TableHandlerDb)docsMerchandise_Details_AssembliesHeader2.Assembly).Transaction = dbTransaction;
											((ZallaFen.TableHandler)(object)docsMerchandise_Details_AssembliesHeader2.Assembly).Add();
											((ZallaFen.TableHandler)(object)docsMerchandise_Details_AssembliesHeader2.Assembly).ParamString = ZallaFen.ParamString.FromDataRow(dataTable.Rows[j]);
											docsMerchandise_Details_AssembliesHeader2.Assembly.AssemblyVersion = docsMerchandise.Details.AssemblyVersion;
											((TableHandlerDb)docsMerchandise_Details_AssembliesHeader2.Assembly).Update();
										}
									}
								}
								((TableHandlerDb)docsMerchandise.Details).Update();
								// Only source types 15, 20, 25, 30 and 57 track delivered quantities;
								// the added amount is the quantity actually written, so a clamped
								// negative adds 0.
								if (DataHandler.CInt(mclsDocs.IdDocType) == 15 || DataHandler.CInt(mclsDocs.IdDocType) == 20 || DataHandler.CInt(mclsDocs.IdDocType) == 25 || DataHandler.CInt(mclsDocs.IdDocType) == 30 || DataHandler.CInt(mclsDocs.IdDocType) == 57)
								{
									// Adds the written quantity to QuantityDelivered of the source
									// line, using the source header's key and the position's Line.
									// The value is formatted for the current database type.
									string commandText = "UPDATE " + ((ZallaFen.TableHandler)(object)mclsDocs.Details).Tablename + " SET QuantityDelivered=QuantityDelivered + " + DataHandler.CSqlVal(value, ZallaFen.DataTypes.enuSDTypeCodes.Float, mclsAppSettings.mDatabaseType)?.ToString() + " WHERE IdCompany=" + mclsDocs.IdCompany + " AND IdDocType=" + mclsDocs.IdDocType?.ToString() + " AND IdDoc=" + row2["IdDoc"]?.ToString() + " AND Line=" + row2["Line"];
									IDbCommand dbCommand = mclsAppSettings.Connection.CreateCommand();
									dbCommand.CommandText = commandText;
									dbCommand.Transaction = dbTransaction;
									dbCommand.ExecuteNonQuery();
									// When the source is now completely delivered, it is processed
									// and marked CompletelyProcessed inside the same transaction,
									// so a later failure also undoes this step.
									if (ZallaFen.DataHandler.CBoolean(mclsDocs.IsCompletelyDelivered))
									{
										mclsDocs.Process(true, false, mclsAppSettings.IniValues.DocsGenerateVouchersSplit, mclsAppSettings.IniValues.Docs_BookingsAssembly);
										mclsDocs.UpdateStatus("CompletelyProcessed", true);
									}
								}
								// Marks the position as processed in memory so that it is not
								// written a second time in this run, and remembers its source
								// document for grouping.
								num3++;
								row2["Processed"] = 1;
								text = mclsDocs.IdDoc.ToString();
								empty2 = DataHandler.CDate(mclsDocs.DocDate).ToShortDateString();
							}
						}
						num++;
					}
					// When no position was written, AD7 is thrown; the catch below rolls back a
					// started transaction and rethrows.
					if (num3 == 0)
					{
						mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.AD7);
					}
					else if (radioGroupKind.SelectedIndex == 1)
					{
						((ZallaFen.TableHandler)(object)docsMerchandise.Details).Add();
						docsMerchandise.Details.PosType = "S";
						docsMerchandise.Details.DescriptionLine1 = "Summe " + mclsDocs.DocText() + " " + text + " vom " + empty2;
						docsMerchandise.Details.Indent = 0;
						num2++;
						docsMerchandise.Details.Line = num2;
						((TableHandlerDb)docsMerchandise.Details).Update();
					}
					if (docsMerchandise != null)
					{
						mbGeneratedIdDoc = DataHandler.CInt(docsMerchandise.IdDoc);
					}
					((TableHandlerDb)mclsDocs).Transaction = dbTransaction;
					if (dbTransaction != null)
					{
						dbTransaction.Commit();
						dbTransaction = null;
					}
				}
				else
				{
					// Mode 2 uses every position with Status 1 and type A, M or L, across all
					// loaded documents; the Status of the headers is not checked in this branch.
					DataTable dataTable2 = ZallaFen.SDTableHelper.Select(mdtblPositions, "Status = 1 AND (PosType = 'A' OR Postype= 'M' OR Postype = 'L')");
					// Groups by IdArticle and sums Quantity, Delivery, PosPrice, QDelivery and
					// QPlusMinusPercent into the T columns. For example, an article with lines of
					// 2 at 10 and 3 at 20 gets TQuantity 5 and TPosPrice 80.
					string[] groupingCols = new string[5] { "TQuantity", "TDelivery", "TPosPrice", "TQDelivery", "TQPlusMinusPercent" };
					string[] foreignCols = new string[5] { "sum(Quantity)", "sum(Delivery)", "sum(PosPrice)", "sum(QDelivery)", "sum(QPlusMinusPercent)" };
					Type[] foreignColTypes = new Type[5]
					{
						typeof(decimal),
						typeof(decimal),
						typeof(decimal),
						typeof(decimal),
						typeof(decimal)
					};
					string[] groupbyCols = new string[1] { "IdArticle" };
					DataTable dataTable3 = ZallaFen.SDTableHelper.GroupBy(dataTable2, groupingCols, foreignCols, foreignColTypes, groupbyCols);
					foreach (DataRow row3 in dataTable3.Rows)
					{
						// A summed delivery that fails the check against 0 throws and rolls back
						// the whole run; unlike modes 0 and 1, there is no question.
						DataHandler.CheckValue(row3["TDelivery"], ZallaFen.DataTypes.enuSDTypeCodes.Float, 0, "", enuExHandling.Throw);
						if (docsMerchandise == null)
						{
							docsMerchandise = new DocsMerchandise(mclsAppSettings.Connection, dbTransaction, mclsAppSettings.IdCompany, mbTargetDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
							dbTransaction = mclsAppSettings.Connection.BeginTransaction();
							((TableHandlerDb)(object)docsMerchandise).Transaction = dbTransaction;
							((TableHandlerDb)(object)mclsDocs).Transaction = dbTransaction;
							// The header is copied from the document in the selected record row,
							// not from a position's document, so a header row must be selected.
							string cstr = ((ColumnView)GridViewRecords).GetRowCellValue(CurrentRecRowIndex, "IdDoc").ToString();
							((TableHandlerDb)(object)mclsDocs).Read(cstr, enuExHandling.Throw);
							((ZallaFen.TableHandler)(object)docsMerchandise).Add();
							for (int j = 0; j < ((ZallaFen.TableHandler)(object)mclsDocs).FieldArray.Length; j++)
							{
								if (!((ZallaFen.TableHandler)(object)mclsDocs).FieldArray[j].PrimaryKey)
								{
									((ZallaFen.TableHandler)(object)docsMerchandise).FieldValSet(((ZallaFen.TableHandler)(object)mclsDocs).FieldArray[j].Fieldname, ((ZallaFen.TableHandler)(object)mclsDocs).FieldArray[j].Val);
								}
							}
							for (int j = 0; j < ((ZallaFen.TableHandler)(object)mclsDocs.Recipients).FieldArray.Length; j++)
							{
								if (!((ZallaFen.TableHandler)(object)mclsDocs.Recipients).FieldArray[j].PrimaryKey)
								{
									((ZallaFen.TableHandler)(object)docsMerchandise).FieldValSet(((ZallaFen.TableHandler)(object)mclsDocs.Recipients).FieldArray[j].Fieldname, ((ZallaFen.TableHandler)(object)mclsDocs.Recipients).FieldArray[j].Val);
								}
							}
							docsMerchandise.SourceIdCompany = mclsDocs.IdCompany;
							// In this mode the source link stores mbDefaultDocType and company but
							// no source document number.
							docsMerchandise.SourceIdDocType = mbDefaultDocType;
							docsMerchandise.FreeStatus1 = false;
							docsMerchandise.FreeStatus2 = false;
							docsMerchandise.FreeStatus3 = false;
							docsMerchandise.PrintoutOk = false;
							docsMerchandise.CompletelyProcessed = false;
							docsMerchandise.VoucherGenerated = false;
							if (DataHandler.CInt(mclsDocs.IdDocType) == 25) docsMerchandise.StockUpdated = true;
							docsMerchandise.DocDate = DateTime.Now.ToShortDateString();
							docsMerchandise.IndividualLineNumbers = true;
							if ((int)docsMerchandise.IdDocType == 15)
							{
								DateTime dateTime2 = Convert.ToDateTime(docsMerchandise.DocDate);
								docsMerchandise.DeliveryYear = dateTime2.Year;
								docsMerchandise.DeliveryWeek = DateTimeUtilities.Week(dateTime2.AddDays(DataHandler.CInt(docsMerchandise.DeliveryTimeInDays)));
							}
							((TableHandlerDb)docsMerchandise).Update();
						}
						((ZallaFen.TableHandler)(object)docsMerchandise.Details).Add();
						((TableHandlerDb)docsMerchandise.Details).dataRow = row3;
						num2++;
						docsMerchandise.Details.Line = num2;
						((TableHandlerDb)mclsDocs.Articles).Read(row3["IdArticle"].ToString(), enuExHandling.Throw);
						// The quantity is the summed open quantity, not the summed ordered
						// quantity.
						float num7 = DataHandler.CFloat(row3["TDelivery"]);
						docsMerchandise.Details.Quantity = num7;
						docsMerchandise.Details.QuantityDelivered = 0;
						docsMerchandise.Details.PosType = "A";
						// The position number is the line number followed by a dot, for example
						// "3.".
						docsMerchandise.Details.PosNr = num2 + ".";
						// Average piece price = summed position value / summed quantity, e.g.
						// 100.00 over 4 units gives 25.00; a zero quantity sum gives 0.
						float num8 = DataHandler.CFloat(row3["TQuantity"]);
						docsMerchandise.Details.PiecePrice = (num8 != 0f) ? (DataHandler.CFloat(row3["TPosPrice"]) / num8) : 0f;
						// The plus/minus percent is weighted by quantity the same way:
						// sum(Quantity * percent) / sum(Quantity).
						docsMerchandise.Details.PlusMinusPercent = (num8 != 0f) ? (DataHandler.CFloat(row3["TQPlusMinusPercent"]) / num8) : 0f;
						// The averaged price is also used as the sales and the purchase misc
						// price.
						docsMerchandise.Details.SalesPriceMisc = docsMerchandise.Details.PiecePrice;
						docsMerchandise.Details.PurchasePriceMisc = docsMerchandise.Details.PiecePrice;
						docsMerchandise.Details.IdVAT = mclsDocs.Articles.IdVAT;
						docsMerchandise.Details.DescriptionLine1 = mclsDocs.Articles.DescriptionLine1;
						docsMerchandise.Details.DescriptionLine2 = mclsDocs.Articles.DescriptionLine2;
						docsMerchandise.Details.Measure = mclsDocs.Articles.SalesMeasure;
						// The descriptions, VAT and unit come from the article master, not from
						// the source positions.
						docsMerchandise.Details.DescriptionDetails = mclsDocs.Articles.DescriptionDetails;
						if (!chkDescriptionDetails.Checked)
						{
							docsMerchandise.Details.DescriptionDetails = "";
						}
						((TableHandlerDb)docsMerchandise.Details).Update();
						num3++;
					}
					if (num3 == 0)
					{
						mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.AD7);
					}
					// A second pass over every selected A, M or L position adds each position's
					// own Delivery to its source line; the summed lines are not used for this.
					foreach (DataRow row2 in mdtblPositions.Rows)
					{
						if (!DataHandler.CBoolean(row2["Status"]))
						{
							continue;
						}
						DataHandler.CheckValue(row2["Delivery"], ZallaFen.DataTypes.enuSDTypeCodes.Float, 0, "", enuExHandling.Throw);
						if (!(row2["PosType"].ToString() == "L") && !(row2["PosType"].ToString() == "M") && !(row2["PosType"].ToString() == "A"))
						{
							continue;
						}
						((TableHandlerDb)mclsDocs).Transaction = dbTransaction;
						((TableHandlerDb)mclsDocs).Read(row2["IdDoc"].ToString(), enuExHandling.Throw);
						// In this mode only source types 15, 25, 30 and 57 have their delivered
						// quantities raised.
						if (DataHandler.CInt(mclsDocs.IdDocType) == 15 || DataHandler.CInt(mclsDocs.IdDocType) == 25 || DataHandler.CInt(mclsDocs.IdDocType) == 30 || DataHandler.CInt(mclsDocs.IdDocType) == 57)
						{
							string commandText2 = "UPDATE " + ((ZallaFen.TableHandler)(object)mclsDocs.Details).Tablename + " SET QuantityDelivered=QuantityDelivered + " + DataHandler.CSqlVal(row2["Delivery"], ZallaFen.DataTypes.enuSDTypeCodes.Float, mclsAppSettings.mDatabaseType)?.ToString() + " WHERE IdCompany=" + mclsDocs.IdCompany + " AND IdDocType=" + mclsDocs.IdDocType?.ToString() + " AND IdDoc=" + mclsDocs.IdDoc?.ToString() + " AND Line=" + row2["Line"];
							IDbCommand dbCommand2 = mclsAppSettings.Connection.CreateCommand();
							dbCommand2.CommandText = commandText2;
							dbCommand2.Transaction = dbTransaction;
							dbCommand2.ExecuteNonQuery();
							if (ZallaFen.DataHandler.CBoolean(mclsDocs.IsCompletelyDelivered))
							{
								mclsDocs.Process(true, false, mclsAppSettings.IniValues.DocsGenerateVouchersSplit, mclsAppSettings.IniValues.Docs_BookingsAssembly);
								mclsDocs.UpdateStatus("CompletelyProcessed", true);
							}
						}
					}
					if (docsMerchandise != null)
					{
						mbGeneratedIdDoc = DataHandler.CInt(docsMerchandise.IdDoc);
					}
					((TableHandlerDb)mclsDocs).Transaction = dbTransaction;
					if (dbTransaction != null)
					{
						dbTransaction.Commit();
						dbTransaction = null;
					}
				}
			}
			catch (Exception ex)
			{
				// Rolls back only if the transaction was started and not yet committed; the
				// exception is rethrown to StartProcess.
				if (dbTransaction != null)
				{
					dbTransaction.Rollback();
				}
				throw;
			}
		}

		/// <summary>
		/// Runs two queries for the address typed in txtSearchValue: one for document headers,
		/// filtered by company, optional type, status and optional order number, and one for their
		/// positions, with the computed columns AddPositions needs. It replaces both tables and
		/// rebinds grdRecords. Errors are shown, and the tables stay cleared.
		/// </summary>
		private void SearchRecords()
		{
			try
			{
				DataSet dataSet = new DataSet();
				DataSet dataSet2 = new DataSet();
				// Clears the previous results first, so a failing query leaves empty tables
				// behind.
				mdtblRecords.Clear();
				mdtblPositions.Clear();
				string empty = string.Empty;
				string text = string.Empty;
				string str2;
				// Single quotes are doubled for the SQL literal; for example O'Neil becomes
				// O''Neil.
				string searchValue = (txtSearchValue.Text ?? "").Replace("'", "''");
				// Both dialects return NULL for the source number and source type text when
				// SourceIdDoc is 0, so the grid shows empty cells there.
				switch (mclsAppSettings.DatabaseType)
				{
				case ZallaFen.DataHandler.SupportedDatabases.Access:
					empty = "IIF(D.SourceIdDoc = 0, NULL, D.SourceIdDoc) AS SourceIdDoc, IIF(D.SourceIdDoc = 0, NULL, (SELECT DocText FROM tblDocs_Types AS T WHERE T.ID = D.SourceIdDocType)) AS SourceIdDocTypeText ";
					break;
				case ZallaFen.DataHandler.SupportedDatabases.SQLServer:
				case ZallaFen.DataHandler.SupportedDatabases.MonetDB:
					empty = "CASE WHEN D.SourceIdDoc = 0 THEN NULL ELSE D.SourceIdDoc END AS SourceIdDoc, CASE WHEN D.SourceIdDoc = 0 THEN NULL ELSE (SELECT DocText FROM tblDocs_Types AS T WHERE T.ID = D.SourceIdDocType) END AS SourceIdDocTypeText ";
					break;
				case ZallaFen.DataHandler.SupportedDatabases.MySQL:
				case ZallaFen.DataHandler.SupportedDatabases.ODBCSQLServer:
					empty = "CASE WHEN D.SourceIdDoc = 0 THEN NULL ELSE D.SourceIdDoc END AS SourceIdDoc, CASE WHEN D.SourceIdDoc = 0 THEN NULL ELSE (SELECT DocText FROM tblDocs_Types AS T WHERE T.ID = D.SourceIdDocType) END AS SourceIdDocTypeText ";
					break;
				}
				// Status is returned as the constant 1, so every header starts selected.
				string str = "SELECT D.IdCompany,D.DocDate,D.IdDoc,D.IdDocType,D.Ordertext,D.CompletelyProcessed,D.Subject,D.DeliveryYear,D.DeliveryWeek,D.Deliverydate,R.IdAdress,A.CompanyName1,R.ZIP,R.City,A.Matchcode,A.CompanyName2, 1 AS Status, D.SourceIdDocType,R.Email,R.LastDateOfShipment,R.EmailFrom, " + empty + " FROM tblDocs D INNER JOIN (tblAdress A INNER JOIN  tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)";
				// The WHERE clause opens an outer parenthesis, and each status case below closes
				// it.
				str2 = " WHERE (((D.IdCompany)=" + mclsAppSettings.IdCompany + ")";
				if (!string.IsNullOrEmpty(GetDocTypeFromCombo))
				{
					str2 = str2 + " AND ((D.IdDocType)=" + GetDocTypeFromCombo + ")";
				}
				str2 = str2 + " AND ((R.IdAdress)='" + searchValue + "')";
				switch (radioGroupStatus.SelectedIndex)
				{
				// "All" closes the parenthesis without a status filter.
				case 0:
					str2 += ")";
					break;
				case 1:
					// Access stores true as -1, the other databases as 1.
					str2 = ((mclsAppSettings.DatabaseType != ZallaFen.DataHandler.SupportedDatabases.Access) ? (str2 + " AND ((D.CompletelyProcessed)=1))") : (str2 + " AND ((D.CompletelyProcessed)=-1))"));
					break;
				case 2:
					str2 += " AND ((D.CompletelyProcessed)=0))";
					break;
				}
				// A non-numeric order number adds "1=0", so no headers are found.
				if (!string.IsNullOrEmpty(txtOrderId.Text))
				{
					long orderId;
					if (long.TryParse(txtOrderId.Text.Trim(), out orderId))
					{
						str2 = str2 + " AND ((D.SourceIdDoc)=" + orderId + ")";
					}
					else
					{
						str2 += " AND (1=0)";
					}
				}
				SDDBConnection.GetAdapter(mclsAppSettings.Connection, str + str2).Fill(dataSet);
				mdtblRecords = dataSet.Tables[0];
				// Direct MySQL connections get their table converted by Transform_MySqlTable
				// before it is bound.
				if (mclsAppSettings.ConnectionType == ZallaFen.DBConnection.SDDBConnection.DBConnectionType.DirectMySQL)
				{
					mdtblRecords = ZallaFen.SDTableHelper.Transform_MySqlTable(mdtblRecords);
				}
				// Computed columns: Delivery = Quantity - QuantityDelivered, QDelivery is that
				// value clamped at 0, PosPrice = Quantity * PiecePrice, QPlusMinusPercent =
				// Quantity * PlusMinusPercent, and Processed starts at 0. Status is the string '0'
				// for PosType L and '1' otherwise, so L lines start unselected.
				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
				{
					str2 = "SELECT R.IdAdress, P.*,(Quantity - QuantityDelivered) AS Delivery,IIF(Delivery > 0,Delivery,0) AS QDelivery,(Quantity * PiecePrice) AS PosPrice, 0 AS Processed,(Quantity * PlusMinusPercent) AS QPlusMinusPercent,IIF (PosType='L', '0','1') AS Status\tFROM tblDocs AS D INNER JOIN (tblDocs_Details AS P INNER JOIN tblDocs_Recipients AS R ON (P.IdCompany = R.IdCompany) AND (P.IdDocType = R.IdDocType) AND (P.IdDoc = R.IdDoc)) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)WHERE R.IdCompany=" + mclsAppSettings.IdCompany;
				}
				else
				{
					// The non-Access branch builds the same columns with CASE expressions and adds
					// the company afterwards.
					text = "SELECT R.IdAdress, P.*,(Quantity - P.QuantityDelivered) AS Delivery, CASE WHEN (Quantity - P.QuantityDelivered) > 0 THEN (Quantity - P.QuantityDelivered) ELSE 0 END AS QDelivery, (Quantity * PiecePrice) AS PosPrice, 0 AS Processed,(Quantity * PlusMinusPercent) AS QPlusMinusPercent, CASE WHEN PosType = 'L' THEN '0' ELSE '1' END AS Status FROM tblDocs_Details P INNER JOIN tblDocs_Recipients R ON P.IdCompany = R.IdCompany AND P.IdDocType = R.IdDocType AND P.IdDoc = R.IdDoc INNER JOIN tblDocs AS D ON R.IdCompany = D.IdCompany AND R.IdDocType = D.IdDocType AND R.IdDoc = D.IdDoc WHERE R.IdCompany=";
					str2 = text + mclsAppSettings.IdCompany;
				}
				if (!string.IsNullOrEmpty(GetDocTypeFromCombo))
				{
					str2 = str2 + " AND P.IdDocType=" + GetDocTypeFromCombo;
				}
				str2 = str2 + " AND R.IdAdress='" + searchValue + "'";
				// Unlike the header query, there is no outer parenthesis here, so the status
				// conditions are appended as they are; "All" adds nothing.
				switch (radioGroupStatus.SelectedIndex)
				{
				case 1:
					if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
					{
						str2 += " AND ((D.CompletelyProcessed)=-1)";
					}
					else
					{
						str2 += " AND ((D.CompletelyProcessed)=1)";
					}
					break;
				case 2:
					str2 += " AND ((D.CompletelyProcessed)=0)";
					break;
				}
				SDDBConnection.GetAdapter(mclsAppSettings.Connection, str2).Fill(dataSet2);
				mdtblPositions = dataSet2.Tables[0];
				// mdtblCurrentPositions takes the schema of the positions without rows;
				// FillGridPositions fills it.
				mdtblCurrentPositions = mdtblPositions.Clone();
				grdRecords.Visible = false;
				grdRecords.DataSource = mdtblRecords;
				grdRecords.Visible = true;
				// Focus goes to the headers when something was found, otherwise back to the
				// address box.
				if (mdtblRecords.Rows.Count > 0)
				{
					grdRecords.Focus();
				}
				else
				{
					txtSearchValue.Focus();
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Flips the Status of the selected position and mirrors it into mdtblPositions. Rows of
		/// type A, M, G, R, S, V or L flip alone. Any other type, such as H or T, gives its new
		/// value to the rows below it. The run stops at the next H, at the next T when it started
		/// on a T, or at an S with Indent 0 unless it started on an H.
		/// </summary>
		private void ToggleStatus()
		{
			try
			{
				int currentPosRowIndex = CurrentPosRowIndex;
				if (currentPosRowIndex >= 0)
				{
					string text = ((ColumnView)GridViewPositions).GetRowCellValue(currentPosRowIndex, "Status").ToString();
					string text2 = ((ColumnView)GridViewPositions).GetRowCellValue(currentPosRowIndex, "PosType").ToString();
					string sIdDoc = ((ColumnView)GridViewPositions).GetRowCellValue(currentPosRowIndex, "IdDoc").ToString();
					string text3 = ((ColumnView)GridViewPositions).GetRowCellValue(currentPosRowIndex, "IdDocType").ToString();
					string sLine = ((ColumnView)GridViewPositions).GetRowCellValue(currentPosRowIndex, "Line").ToString();
					if (DataHandler.CBoolean(text))
					{
						text = "0";
					}
					else
					{
						text = "1";
					}
					// Example: toggling an H at row 2, with A rows at 3 and 4 and an H at 5, sets
					// rows 2 to 4 to the new value.
					if (text2 == "A" || text2 == "M" || text2 == "G" || text2 == "R" || text2 == "S" || text2 == "V" || text2 == "L")
					{
						((ColumnView)GridViewPositions).SetRowCellValue(currentPosRowIndex, "Status", text);
						SetRowStatus(text3, sIdDoc, sLine, text);
						return;
					}
					// Rows are read from mdtblCurrentPositions by index and written to the grid by
					// the same index.
					DataTable dataTable = (DataTable)grdPositions.DataSource;
					int count = dataTable.Rows.Count;
					for (int i = currentPosRowIndex; i < count; i++)
					{
						if (i == currentPosRowIndex)
						{
							((ColumnView)GridViewPositions).SetRowCellValue(i, "Status", text);
							SetRowStatus(text3, sIdDoc, sLine, text);
							continue;
						}
						string text4 = DataHandler.CString(dataTable.Rows[i]["PosType"]);
						if (text4 == "H" || (text4 == "T" && text2 == "T"))
						{
							break;
						}
						if (text4 == "S")
						{
							if (DataHandler.CInt(dataTable.Rows[i]["Indent"]) == 0 && text2 != "H")
							{
								break;
							}
							((ColumnView)GridViewPositions).SetRowCellValue(i, "Status", text);
							// Rows further down are mirrored with the document key of the start
							// row and their own Line.
							SetRowStatus(text3, sIdDoc, ((ColumnView)GridViewPositions).GetRowCellValue(i, "Line").ToString(), text);
						}
						else
						{
							((ColumnView)GridViewPositions).SetRowCellValue(i, "Status", text);
							SetRowStatus(text3, sIdDoc, ((ColumnView)GridViewPositions).GetRowCellValue(i, "Line").ToString(), text);
						}
					}
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.HandleInternalException(e);
			}
		}

		/// <summary>
		/// Finds the matching rows of mdtblPositions by the full key, including Line, and stores
		/// the new Status string there; AddPositions reads this value.
		/// </summary>
		private void SetRowStatus(string sIdDocType, string sIdDoc, string sLine, string sStatus)
		{
			string filterExpression = "IdCompany=" + mclsAppSettings.IdCompany + " AND IdDocType=" + sIdDocType + " AND IdDoc=" + sIdDoc + " AND Line=" + sLine;
			DataRow[] array = mdtblPositions.Select(filterExpression);
			DataRow[] array2 = array;
			foreach (DataRow dataRow in array2)
			{
				dataRow["Status"] = sStatus;
			}
		}

		/// <summary>
		/// Flips the selected header's Status and selects or unselects all lines in the positions
		/// grid to match. The positions grid shows the focused header's lines, so the two are
		/// expected to refer to the same document.
		/// </summary>
		private void ToggleMainStatus()
		{
			try
			{
				if (CurrentRecRowIndex >= 0)
				{
					string text = ((ColumnView)GridViewRecords).GetRowCellValue(CurrentRecRowIndex, "Status").ToString();
					if (DataHandler.CBoolean(text))
					{
						text = "0";
						SelectAllLines(bDoSelect: false);
					}
					else
					{
						text = "1";
						SelectAllLines(bDoSelect: true);
					}
					((ColumnView)GridViewRecords).SetRowCellValue(CurrentRecRowIndex, "Status", DataHandler.CInt(text));
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.HandleInternalException(e);
			}
		}

		/// <summary>
		/// Reads the address with Throw so that a missing address goes to the catch, which clears
		/// both name boxes and then handles the error according to iOnEx. It returns whether the
		/// read succeeded.
		/// </summary>
		private bool AdressReadAndDisplay(enuExHandling iOnEx)
		{
			try
			{
				((TableHandlerDb)mclsAdress).Read(txtSearchValue.Text, enuExHandling.Throw);
				txtAdressName1.Text = mclsAdress.CompanyName1.ToString();
				txtAdressName2.Text = mclsAdress.CompanyName2.ToString();
				return true;
			}
			catch (Exception ex)
			{
				AdressClear();
				mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
				return false;
			}
		}

		private void AdressClear()
		{
			try
			{
				txtAdressName1.Text = "";
				txtAdressName2.Text = "";
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		/// <summary>
		/// Rebuilds the positions grid columns in a single band. Status uses a check editor with
		/// the string values "1" and "0", matching the string Status from the positions query.
		/// Delivery gets a text editor whose changes are written back through
		/// textedit_EditValueChanged. A saved layout is applied last, when that option is on.
		/// </summary>
		private void SetupGridPos()
		{
			try
			{
				gridBandPositions.Caption = "Selektieren Sie die gewünschten Positionen und korrigieren Sie gegebenenfalls die Mengen";
				gridBandPositions.Name = "gridBand1";
				gridBandPositions.OptionsBand.ShowCaption = true;
				gridBandPositions.OptionsBand.AllowMove = false;
				((CollectionBase)gridBandPositions.Columns).Clear();
				((CollectionBase)((BandedGridView)GridViewPositions).Bands).Clear();
				((CollectionBase)((BandedGridView)GridViewPositions).Columns).Clear();
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("IdDoc", "ID", false, 50, false));
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 50, false));
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("IdDocType", "Typ", false, 50, false));
				// GridViewPositions_ShowingEditor cancels editing in every column except Delivery,
				// so clicking the check box toggles through ToggleStatus instead.
				BandedGridColumn defaultBandedColumn = AppRoutines.GetDefaultColumn("Status", "Auswahl", true, 30, false);
				DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit
				{
					Name = "rep_Status"
				};
				((DevExpress.XtraEditors.Container.EditorContainer)grdPositions).RepositoryItems.Add((DevExpress.XtraEditors.Repository.RepositoryItem)(object)repositoryItemCheckEdit);
				repositoryItemCheckEdit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
				repositoryItemCheckEdit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
				repositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
				repositoryItemCheckEdit.ValueChecked = "1";
				repositoryItemCheckEdit.ValueUnchecked = "0";
				((GridColumn)defaultBandedColumn).OptionsColumn.AllowEdit = true;
				((GridColumn)defaultBandedColumn).ColumnEdit = (DevExpress.XtraEditors.Repository.RepositoryItem)(object)repositoryItemCheckEdit;
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, defaultBandedColumn);
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("Line", "Zeile", true, 50, false));
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("PosType", "Art", true, 20, false));
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("PosNr", "Pos Nr.", true, 50, false));
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("IdArticle", "Artikel Nr.", true, 80, false));
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 180, false));
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 100, false));
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("Quantity", "Menge", true, 50, false));
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("QuantityDelivered", "bereits verrechnet", true, 50, false));
				defaultBandedColumn = AppRoutines.GetDefaultColumn("Delivery", "abzurechnende Menge", true, true, 50, false);
				DevExpress.XtraEditors.Repository.RepositoryItemTextEdit item = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit
				{
					Name = "rep_Delivery"
				};
				((DevExpress.XtraEditors.Container.EditorContainer)grdPositions).RepositoryItems.Add((DevExpress.XtraEditors.Repository.RepositoryItem)(object)item);
				((GridColumn)defaultBandedColumn).ColumnEdit = (DevExpress.XtraEditors.Repository.RepositoryItem)(object)item;
				item.EditValueChanged += textedit_EditValueChanged;
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, defaultBandedColumn);
				SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("Measure", "Einheit", true, 50, false));
				((BandedGridView)GridViewPositions).Bands.Add(gridBandPositions);
				// The saved layout is loaded after the columns exist, so it can change their order
				// and width.
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					string defaultGridLayoutPath = SDGridHelper.GetDefaultGridLayoutPath(grdPositions, AppSettings.AppPath, mclsAppSettings.UserId);
					AppRoutines.ReloadGridLayout(grdPositions, mclsAppSettings.UserId, defaultGridLayoutPath);
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		/// <summary>
		/// Rebuilds the header grid columns. Status uses integer check values 1 and 0, matching the
		/// constant 1 from the header query. The CompletelyProcessed column uses a picture check
		/// editor sized to the image width plus 2 pixels. A saved layout is applied when that
		/// option is on.
		/// </summary>
		private void SetupGrid()
		{
			try
			{
				((CollectionBase)gridBandRecords.Columns).Clear();
				((CollectionBase)((BandedGridView)GridViewRecords).Columns).Clear();
				((CollectionBase)((BandedGridView)GridViewRecords).Bands).Clear();
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 50, false));
				BandedGridColumn defaultBandedColumn = AppRoutines.GetDefaultColumn("Status", "Auswahl", true, 30, false);
				DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit
				{
					Name = "rep_Status"
				};
				((DevExpress.XtraEditors.Container.EditorContainer)grdRecords).RepositoryItems.Add((DevExpress.XtraEditors.Repository.RepositoryItem)(object)repositoryItemCheckEdit);
				repositoryItemCheckEdit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
				repositoryItemCheckEdit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
				repositoryItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
				repositoryItemCheckEdit.ValueChecked = 1;
				repositoryItemCheckEdit.ValueUnchecked = 0;
				((GridColumn)defaultBandedColumn).ColumnEdit = (DevExpress.XtraEditors.Repository.RepositoryItem)(object)repositoryItemCheckEdit;
				((GridColumn)defaultBandedColumn).OptionsColumn.AllowEdit = true;
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, defaultBandedColumn);
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", "GridColumnId", true, 75));
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("IdDocType", "DocType", false, 50, false));
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100));
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("Ordertext", "Bestelldaten", true, 100));
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("IdDoc", "Belegnummer", true, 50, false));
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("SourceIdDoc", "Quellbeleg Nummer", false, 50, false));
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("SourceIdDocType", "Quelldokument Typ ID", false, 50, true));
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("SourceIdDocTypeText", "Quelldokument Typ", false, 50, true));
				defaultBandedColumn = AppRoutines.GetDefaultColumn("DocDate", "Datum", true, 70, false);
				((GridColumn)defaultBandedColumn).DisplayFormat.FormatString = "dd.MM.yyyy";
				((GridColumn)defaultBandedColumn).DisplayFormat.FormatType = FormatType.DateTime;
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, defaultBandedColumn);
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("IdAdress", "Empfänger", true, 100));
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 100));
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 100));
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("Matchcode", "Suchbegriff", false, 70));
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("Street", "Strasse", true, 100));
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("ZIP", "PLZ", true, 80));
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("City", "Ort", true, 80));
				defaultBandedColumn = AppRoutines.GetDefaultColumn("CompletelyProcessed", "Erledigt", true, 20, false);
				// ExtendMySQlCheckEdit adjusts the check values before the images are set, so they
				// fit the values MySQL returns.
				DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2 = grdRecords.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
				ExtendMySQlCheckEdit(repositoryItemCheckEdit2);
				repositoryItemCheckEdit2.Name = "rep_CompletelyProcessed";
				repositoryItemCheckEdit2.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 95);
				repositoryItemCheckEdit2.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
				repositoryItemCheckEdit2.AllowGrayed = false;
				repositoryItemCheckEdit2.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
				((GridColumn)defaultBandedColumn).ColumnEdit = (DevExpress.XtraEditors.Repository.RepositoryItem)(object)repositoryItemCheckEdit2;
				((GridColumn)defaultBandedColumn).Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
				SDGridHelper.AddGridColumn(GridViewRecords, gridBandRecords, defaultBandedColumn);
				GridBandCollection bands = ((BandedGridView)GridViewRecords).Bands;
				GridBand[] items = new GridBand[1] { gridBandRecords };
				bands.AddRange(items);
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					string defaultGridLayoutPath = SDGridHelper.GetDefaultGridLayoutPath(grdRecords, AppSettings.AppPath, mclsAppSettings.UserId);
					AppRoutines.ReloadGridLayout(grdRecords, mclsAppSettings.UserId, defaultGridLayoutPath);
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		/// <summary>
		/// For MySQL the check values become 1 and 0 of type ulong, so the editor matches flag
		/// columns returned with that type; other databases keep the editor's defaults.
		/// </summary>
		private void ExtendMySQlCheckEdit(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit)
		{
			if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL)
			{
				edit.ValueChecked = 1uL;
				edit.ValueUnchecked = 0uL;
			}
		}

		/// <summary>
		/// Sets Status to 1 or 0 on every row of the positions grid's table and on the matching
		/// rows of mdtblPositions, including L lines. Errors are swallowed, for example when no
		/// search has bound a table yet.
		/// </summary>
		private void SelectAllLines(bool bDoSelect)
		{
			try
			{
				int num = 0;
				if (bDoSelect)
				{
					num = 1;
				}
				DataTable dataTable = (DataTable)grdPositions.DataSource;
				foreach (DataRow row in dataTable.Rows)
				{
					row["Status"] = num;
					string filterExpression = "IdCompany=" + mclsAppSettings.IdCompany + " AND IdDocType=" + row["IdDocType"].ToString() + " AND IdDoc=" + row["IdDoc"].ToString() + " AND Line=" + row["Line"].ToString();
					DataRow[] array = mdtblPositions.Select(filterExpression);
					DataRow[] array2 = array;
					foreach (DataRow dataRow in array2)
					{
						dataRow["Status"] = num;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Fills the type combo, builds both grids, and creates mclsDocs and the three DataTables
		/// before anything can search. For source type 57 the base-document label and tooltip
		/// change text. Layout menu and editor handlers are wired here rather than in
		/// InitializeComponent. A preset address triggers a read and a search.
		/// </summary>
		private void frmDocs_GetPositions_Load(object sender, EventArgs e)
		{
			try
			{
				mclsDocsTypes.FillListControl2(cmbDocType, "");
				SetupGrid();
				SetupGridPos();
				SDGridHelper.SetFont(grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);
				SDGridHelper.SetFont(grdPositions, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);
				mclsDocs = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, mbDefaultDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
				// Setting the combo text does not search, because cmbDocType_SelectedIndexChanged
				// requires editor focus.
				cmbDocType.Text = mclsDocs.DocText();
				Text = cmbDocType.Text + " sammeln:";
				if (mbDefaultDocType == 57)
				{
					lblBaseDocument.Text = "Bestellung";
					((DevExpress.Utils.ToolTipTitleItem)btnSearchDoc.SuperTip.Items[0]).Text = lblBaseDocument.Text;
				}
				mdtblRecords = new DataTable(((ZallaFen.TableHandler)(object)mclsDocs).Tablename);
				mdtblPositions = new DataTable(((ZallaFen.TableHandler)(object)mclsDocs.Details).Tablename);
				mdtblCurrentPositions = new DataTable("Positions");
				GridViewRecords.ShowingEditor += GridViewRecords_ShowingEditor;
				GridViewPositions.ShowingEditor += GridViewPositions_ShowingEditor;
				cmnuDetailsDeleteLayout.Click += cMenueDeleteLayout_Click;
				cmnuDetailsSaveLayout.Click += cMenueSaveLayout_Click;
				cmnuDeleteLayout.Click += cMenueDeleteLayout_Click;
				cmnuSaveLayout.Click += cMenueSaveLayout_Click;
				if (!string.IsNullOrEmpty(mbDefaultIdAdress))
				{
					txtSearchValue.Text = mbDefaultIdAdress;
					AdressReadAndDisplay(enuExHandling.Throw);
					SearchRecords();
				}
				ActiveControl = txtSearchValue;
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception e2)
			{
				mclsAppSettings.ExHandler.ShowException(e2);
			}
		}

		/// <summary>
		/// Finds out which grid's menu was used from the owning menu's name and saves that grid's
		/// layout to its default path.
		/// </summary>
		private void cMenueSaveLayout_Click(object sender, EventArgs e)
		{
			try
			{
				string layoutFilename;
				switch (((ToolStrip)((ToolStripItem)sender).Owner).Name)
				{
				case "cmnuDocs":
					layoutFilename = SDGridHelper.GetDefaultGridLayoutPath(grdRecords, AppSettings.AppPath, mclsAppSettings.UserId);
					AppRoutines.SaveGridLayout(grdRecords, layoutFilename);
					break;
				case "cmnuDetails":
					layoutFilename = SDGridHelper.GetDefaultGridLayoutPath(grdPositions, AppSettings.AppPath, mclsAppSettings.UserId);
					AppRoutines.SaveGridLayout(grdPositions, layoutFilename);
					break;
				}
			}
			catch (Exception e2)
			{
				mclsAppSettings.ExHandler.ShowException(e2);
			}
		}

		/// <summary>
		/// Deletes the saved layout file of the grid whose menu was used, if such a file exists;
		/// the grid itself keeps its current layout until it is rebuilt.
		/// </summary>
		private void cMenueDeleteLayout_Click(object sender, EventArgs e)
		{
			try
			{
				ContextMenuStrip contextMenuStrip = (ContextMenuStrip)((ToolStripItem)sender).Owner;
				string text = "";
				switch (contextMenuStrip.Name)
				{
				case "cmnuDocs":
					text = SDGridHelper.GetDefaultGridLayoutPath(grdRecords, AppSettings.AppPath, mclsAppSettings.UserId);
					break;
				case "cmnuDetails":
					text = SDGridHelper.GetDefaultGridLayoutPath(grdPositions, AppSettings.AppPath, mclsAppSettings.UserId);
					break;
				}
				if (!string.IsNullOrEmpty(text) && System.IO.File.Exists(text))
				{
					System.IO.File.Delete(text);
				}
			}
			catch (Exception e2)
			{
				mclsAppSettings.ExHandler.ShowException(e2);
			}
		}

		/// <summary>
		/// Only Delivery can be edited; an edit attempt in any other column is cancelled and
		/// toggles the row's selection.
		/// </summary>
		private void GridViewPositions_ShowingEditor(object sender, CancelEventArgs e)
		{
			try
			{
				if (((ColumnView)GridViewPositions).FocusedColumn.FieldName != "Delivery")
				{
					e.Cancel = true;
					ToggleStatus();
				}
			}
			catch (Exception e2)
			{
				mclsAppSettings.ExHandler.ShowException(e2);
			}
		}

		/// <summary>
		/// Header cells are never edited; every edit attempt toggles the header's selection
		/// instead.
		/// </summary>
		private void GridViewRecords_ShowingEditor(object sender, CancelEventArgs e)
		{
			try
			{
				e.Cancel = true;
				ToggleMainStatus();
			}
			catch (Exception e2)
			{
				mclsAppSettings.ExHandler.ShowException(e2);
			}
		}

		/// <summary>
		/// Shows the help page for this form and marks the request as handled.
		/// </summary>
		private void frmDocs_CollectPositions_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "Lieferscheinabrechnung.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Group rows and other non-data handles do not refresh the positions grid.
		/// </summary>
		private void GridViewRecords_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			if (((ColumnView)GridViewRecords).IsDataRow(e.FocusedRowHandle))
			{
				FillGridPositions();
			}
		}

		/// <summary>
		/// Reorders the backing table when the user starts sorting the grid.
		/// </summary>
		private void GridViewRecords_StartSorting(object sender, EventArgs e)
		{
			SortTable();
		}

		private void cmnuSelectAll_Click(object sender, EventArgs e)
		{
			SelectAllDocsRows(bDoSelect: true);
		}

		private void cmnuUnselectAll_Click(object sender, EventArgs e)
		{
			SelectAllDocsRows(bDoSelect: false);
		}

		/// <summary>
		/// Escape closes the form. Enter in the address box searches if the address exists and
		/// otherwise opens the address search. Enter in the order box checks for a type 15 document
		/// (source type 25) or a type 50 document (otherwise) and searches or opens the document
		/// search. Enter anywhere else starts the transfer. Errors are swallowed.
		/// </summary>
		private void frmDocs_GetPositions_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Escape)
				{
					Close();
				}
				else if (e.KeyCode == Keys.Return)
				{
					if (((DevExpress.XtraEditors.BaseEdit)txtSearchValue).EditorContainsFocus || txtSearchValue.Focused)
					{
						string text = txtSearchValue.Text;
						if (((TableHandlerDb)mclsAdress).Exists(text, enuExHandling.WithoutMsg))
						{
							SearchRecords();
						}
						else
						{
							btnSearchAdress.PerformClick();
						}
					}
					else if (((DevExpress.XtraEditors.BaseEdit)txtOrderId).EditorContainsFocus || txtOrderId.Focused)
					{
						DocsMerchandise docsOrder = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, (mbDefaultDocType == 25) ? 15 : 50, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
						if (docsOrder.Exists(txtOrderId.Text, enuExHandling.WithoutMsg))
						{
							SearchRecords();
						}
						else
						{
							btnSearchDoc.PerformClick();
						}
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

		/// <summary>
		/// Closes without transferring, so mbOkClicked stays false.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// A double click on a position toggles its selection; errors are ignored.
		/// </summary>
		private void grdPositions_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				ToggleStatus();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Copies the typed quantity into Delivery of the matching row in mdtblPositions on every
		/// change. The text is converted with CDouble, and AddPositions later uses this value as
		/// the quantity to bill.
		/// </summary>
		private void textedit_EditValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (CurrentPosRowIndex >= 0)
				{
					double cdbl = DataHandler.CDouble(((DevExpress.XtraEditors.TextEdit)sender).Text);
					string text = ((ColumnView)GridViewPositions).GetRowCellValue(CurrentPosRowIndex, "IdDoc").ToString();
					string text2 = ((ColumnView)GridViewPositions).GetRowCellValue(CurrentPosRowIndex, "IdDocType").ToString();
					string text3 = ((ColumnView)GridViewPositions).GetRowCellValue(CurrentPosRowIndex, "Line").ToString();
					string filterExpression = "IdCompany=" + mclsAppSettings.IdCompany + " AND IdDocType=" + text2 + " AND IdDoc=" + text + " AND Line=" + text3;
					DataRow[] array = mdtblPositions.Select(filterExpression);
					DataRow[] array2 = array;
					foreach (DataRow dataRow in array2)
					{
						dataRow["Delivery"] = cdbl;
					}
				}
			}
			catch (Exception e2)
			{
				mclsAppSettings.HandleInternalException(e2);
			}
		}

		/// <summary>
		/// Wired to lnkUnselectAll: it unselects every line of the positions grid.
		/// </summary>
		private void lnkSelectArticles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SelectAllLines(bDoSelect: false);
		}

		/// <summary>
		/// Selects every line of the positions grid.
		/// </summary>
		private void lnkSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			SelectAllLines(bDoSelect: true);
		}

		/// <summary>
		/// Starts the transfer after the confirmation dialog.
		/// </summary>
		private void btnCheck_Click(object sender, EventArgs e)
		{
			StartProcess();
		}

		/// <summary>
		/// The focus check limits searches to changes made by the user; changes made in code, such
		/// as in Load, do not search.
		/// </summary>
		private void cmbDocType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (((DevExpress.XtraEditors.BaseEdit)cmbDocType).EditorContainsFocus)
			{
				SearchRecords();
			}
		}

		/// <summary>
		/// Every change of the status filter runs the search again with the current address.
		/// </summary>
		private void radioGroupStatus_SelectedIndexChanged(object sender, EventArgs e)
		{
			SearchRecords();
		}

		/// <summary>
		/// Opens the address search, preset to suppliers for purchase documents or to clients for
		/// any type other than 10. A chosen ID is displayed and searched at once.
		/// </summary>
		private void btnSearchAdress_Click(object sender, EventArgs e)
		{
			try
			{
				frmAdressSearching frmAdressSearching = new frmAdressSearching(mclsAppSettings, true);
				if (mclsDocs.IsPurchaseDoc())
				{
					frmAdressSearching.msParamDefaultItem2 = "IsSupplier";
				}
				else if ((int)mclsDocs.IdDocType != 10)
				{
					frmAdressSearching.msParamDefaultItem2 = "IsClient";
				}
				frmAdressSearching.msSearchValue = txtSearchValue.Text;
				frmAdressSearching.ShowDialog();
				string selectedID = frmAdressSearching.SelectedID;
				frmAdressSearching.Dispose();
				if (!string.IsNullOrEmpty(selectedID))
				{
					txtSearchValue.Text = selectedID;
					AdressReadAndDisplay(enuExHandling.Throw);
					SearchRecords();
				}
			}
			catch (Exception e2)
			{
				mclsAppSettings.ExHandler.ShowException(e2);
			}
		}

		/// <summary>
		/// A double click on a header toggles it and all lines of the positions grid; errors are
		/// ignored.
		/// </summary>
		private void grdRecords_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				ToggleMainStatus();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Opens the document search for type 15 when collecting type 25, and for type 50
		/// otherwise. It is preset with the typed order number, or with the address name when that
		/// field is empty. A chosen ID replaces the order number and starts a search.
		/// </summary>
		private void btnSearchDoc_Click(object sender, EventArgs e)
		{
			try
			{
				frmDocsSearching frmDocsSearching = new frmDocsSearching(mclsAppSettings, true);
				frmDocsSearching.miParamIdCompany = DataHandler.CInt(mclsAppSettings.IdCompany);
				if (mbDefaultDocType == 25)
				{
					frmDocsSearching.miParamDocType = DataHandler.CInt(15);
				}
				else
				{
					frmDocsSearching.miParamDocType = DataHandler.CInt(50);
				}
				if (string.IsNullOrEmpty(txtOrderId.Text))
				{
					frmDocsSearching.msDefaultValue = txtAdressName1.Text;
				}
				else
				{
					frmDocsSearching.msDefaultValue = txtOrderId.Text;
				}
				frmDocsSearching.Text = mclsDocs.DocText(DataHandler.CInt(frmDocsSearching.miParamDocType));
				frmDocsSearching.ShowDialog();
				string selectedID = frmDocsSearching.SelectedID;
				frmDocsSearching.Dispose();
				if (!string.IsNullOrEmpty(selectedID))
				{
					txtOrderId.Text = selectedID;
					SearchRecords();
				}
			}
			catch (Exception e2)
			{
				mclsAppSettings.ExHandler.ShowException(e2);
			}
		}

		/// <summary>
		/// Mode 2 writes no group headers, so the subject and blank-line options are hidden for it.
		/// </summary>
		private void radioGroupKind_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (radioGroupKind.SelectedIndex == 2)
			{
				chkUseSubject.Visible = false;
				chkUseEmptyLine.Visible = false;
			}
			else
			{
				chkUseSubject.Visible = true;
				chkUseEmptyLine.Visible = true;
			}
		}

		/// <summary>
		/// Context-menu counterpart of the select-all link for the positions grid.
		/// </summary>
		private void cmnuDetailsSelectRows_Click(object sender, EventArgs e)
		{
			SelectAllLines(bDoSelect: true);
		}

		/// <summary>
		/// Context-menu counterpart of the unselect-all link for the positions grid.
		/// </summary>
		private void cmnuDetailsUnselectRows_Click(object sender, EventArgs e)
		{
			SelectAllLines(bDoSelect: false);
		}
	}
}
