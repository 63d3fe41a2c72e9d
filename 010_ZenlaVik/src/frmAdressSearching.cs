/*
 * Runs a modal address lookup: it turns the search text, category pickers, blocked-address
 * checkbox and address-type radio group into one SQL query, loads the result into a grid, and lets
 * the user confirm either one focused row (SelectedID) or a collected list of rows (SelectedIDs).
 * The caller sets the public fields before showing the form, because the Load handler reads them
 * to choose single-pick or basket mode, the layout and an optional start search. SearchAdress
 * replaces the bound table on every run. RecordSelected is the single exit that sets mbOkClicked
 * before closing, and Dispose writes the window values back to the settings that the constructor
 * applied.
 */
using DBConnection = ZallaFen.DBConnection;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;

using ZallaFen;

namespace ZenlaVik
{
	/// <summary>
	/// Callers read mbOkClicked after the dialog closes to tell a confirmation from Esc or Cancel,
	/// then read SelectedID or SelectedIDs depending on mbUseBasket.
	/// </summary>
	public class frmAdressSearching : DevExpress.XtraEditors.XtraForm 
	{

		#region Field-Deklarationen

		/// <summary>
		/// Written by grdRecords_MouseDown with the control name and the press time, and read back
		/// by grdRecords_MouseUp to detect a long press on the grid.
		/// </summary>
		private ParamString psTimer;

		// Übergabeparameter
		public string msParamDefaultItem2 = "";

		#region Anwendungs-Variablen

		/// <summary>
		/// Shared settings object that supplies the connection, database type, ini values,
		/// exception handling and context menus used throughout the form.
		/// </summary>
		private AppSettings mclsAppSettings;			

		/// <summary>
		/// Replaced by the table that each search fills; the Load handler creates an empty one
		/// first so that SetCurrentFocus and the Clear call in SearchAdress do not meet a null
		/// before the first search.
		/// </summary>
		private System.Data.DataTable mdtblRecords;
		/// <summary>
		/// Holds the two string columns ID and Text, is created in the Load handler and bound to
		/// lstBasket, so its row order is the list order that btnRemove_Click relies on.
		/// </summary>
		private System.Data.DataTable mdtBasket;

		/// <summary>
		/// Stored by the constructor and only acted on in the Load handler, once the grid and the
		/// category pickers are set up.
		/// </summary>
		private bool boStartSearch;
		/// <summary>
		/// Filled only by RecordSelected in single-pick mode; it stays empty after a cancel or in
		/// basket mode.
		/// </summary>
		private string msSelectedID = "";
		/// <summary>
		/// Set only by RecordSelected, just before the form closes.
		/// </summary>
		public bool mbOkClicked = false;
		public string msSearchValue = "";
		/// <summary>
		/// Must be set before Load: it switches on multi-select, shows the basket panel, makes a
		/// double-click add to the basket, and makes confirmation require a non-empty basket.
		/// </summary>
		public bool mbUseBasket = false;
		/// <summary>
		/// When false, the Load handler calls PrepareFormForLargeFont to enlarge fonts and hide the
		/// small buttons.
		/// </summary>
		public bool mbUseStandardSize = true;

		#endregion

		#endregion Feld-Deklarationen

		#region Constructoren / Destructor    

		/// <summary>
		/// The stored window values are applied before the designer controls exist, and SetupForm
		/// runs only after InitializeComponent has created them; StartSearch is only remembered
		/// here and acted on in the Load handler.
		/// </summary>
		public frmAdressSearching(AppSettings clsX, bool StartSearch)
		{
			//
			// Constructor aller Daten
			//

			// ClientSize-setting
			this.mclsAppSettings = clsX;

			this.mclsAppSettings.SetFormValues(this);
			
			InitializeComponent();

			this.mclsAppSettings.SetupForm(this);

			// The window icon is built from an entry of the shared 16-pixel image list.
			Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 51));

			boStartSearch = StartSearch;
		}

		#endregion

		#region Properties

		/// <summary>
		/// ID of the row that had focus when the user confirmed in single-pick mode; empty
		/// otherwise.
		/// </summary>
		public string SelectedID
		{
			get
			{
				return msSelectedID;
			}
		}

		/// <summary>
		/// Copies the basket's ID column in list order, so basket rows "12" and "7" give { "12",
		/// "7" }; an empty basket returns null rather than an empty array, and if the basket table
		/// was never created the exception is handled and null is returned as well.
		/// </summary>
		public string[] SelectedIDs
		{
			get
			{
				string[] strReturn = null;

				try
				{
					if (mdtBasket.Rows.Count == 0)
					{
						return strReturn;
					}

					strReturn = new string[mdtBasket.Rows.Count];

					for (int i = 0; i < mdtBasket.Rows.Count; i++)
					{
						strReturn[i] = mdtBasket.Rows[i]["ID"].ToString();
					}
				}
				catch (Exception e)
				{
					this.mclsAppSettings.HandleInternalException(e);
				}

				return strReturn;
			}
		}

		#endregion

		#region Vom Systemkernel angeforderte Routines

		/// <summary>
		/// The form border is painted with the application's global default font name, so the title
		/// bar matches the other windows.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

		#endregion

        private DevExpress.XtraEditors.SimpleButton btnSearch;
        /// <summary>
        /// Replaced in the Load handler by the shared grid context menu, which ExtendContextMenue
        /// then extends.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip coMenue;
        private System.Windows.Forms.Panel pnlSelection;
        private DevExpress.XtraGrid.GridControl grdRecords;
		/// <summary>
		/// A banded view with the bands hidden, so it looks like a plain grid; its columns are
		/// built in SetupGrid, not in the designer.
		/// </summary>
		private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private Panel pnlBasket;
        private SDGridBand gridBand1;
        private ZallaFen.Controls.IO.SDListBox lstBasket;
        private SimpleButton btnCheck;
        private SimpleButton btnCancel;
        private RadioGroup radioGroupAdresstyp;
        private SimpleButton btnRemoveAll;
        private SimpleButton btnAddAll;
        private SimpleButton btnRemove;
        private SimpleButton btnAdd;

        #region Vom Windows Form Designer generierter Code

        private ZallaFen.Controls.IO.SDTextBox ptxtSearchfield;
        private ZallaFen.Controls.IO.SDCheckedComboBox cmbCategories;
        private LabelControl lblfreeCategory;
        private ZallaFen.Controls.IO.SDCheckedComboBox cmbCategoriesFree;
        private LabelControl lblCategory;
        private CheckEdit checkObstructed;
		private DevExpress.XtraEditors.LabelControl lblSearchfield;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Besides the layout, this wires every event handler. The radio items carry the values 0,
		/// 1 and 2, whose index SearchAdress maps to no filter, customers and suppliers. KeyPreview
		/// is switched on so the form's KeyDown sees Esc and Ctrl+F first. The basket panel is
		/// placed below the selection panel; the Load handler hides it and re-lays the form when no
		/// basket is used.
		/// </summary>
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
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.lblfreeCategory = new DevExpress.XtraEditors.LabelControl();
            this.lblCategory = new DevExpress.XtraEditors.LabelControl();
            this.checkObstructed = new DevExpress.XtraEditors.CheckEdit();
            this.cmbCategoriesFree = new ZallaFen.Controls.IO.SDCheckedComboBox();
            this.cmbCategories = new ZallaFen.Controls.IO.SDCheckedComboBox();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblSearchfield = new DevExpress.XtraEditors.LabelControl();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtSearchfield = new ZallaFen.Controls.IO.SDTextBox();
            this.radioGroupAdresstyp = new DevExpress.XtraEditors.RadioGroup();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.pnlBasket = new System.Windows.Forms.Panel();
            this.btnRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.lstBasket = new ZallaFen.Controls.IO.SDListBox();
            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkObstructed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCategoriesFree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCategories.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSearchfield.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAdresstyp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.pnlBasket.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstBasket)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSelection
            // 
            this.pnlSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSelection.Controls.Add(this.lblfreeCategory);
            this.pnlSelection.Controls.Add(this.lblCategory);
            this.pnlSelection.Controls.Add(this.checkObstructed);
            this.pnlSelection.Controls.Add(this.cmbCategoriesFree);
            this.pnlSelection.Controls.Add(this.cmbCategories);
            this.pnlSelection.Controls.Add(this.btnNew);
            this.pnlSelection.Controls.Add(this.btnCancel);
            this.pnlSelection.Controls.Add(this.lblSearchfield);
            this.pnlSelection.Controls.Add(this.btnCheck);
            this.pnlSelection.Controls.Add(this.ptxtSearchfield);
            this.pnlSelection.Controls.Add(this.radioGroupAdresstyp);
            this.pnlSelection.Controls.Add(this.btnSearch);
            this.pnlSelection.Location = new System.Drawing.Point(0, 246);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(662, 78);
            this.pnlSelection.TabIndex = 0;
            // 
            // lblfreeCategory
            // 
            this.lblfreeCategory.Appearance.Options.UseFont = true;
            this.lblfreeCategory.Location = new System.Drawing.Point(212, 30);
            this.lblfreeCategory.Name = "lblfreeCategory";
            this.lblfreeCategory.Size = new System.Drawing.Size(45, 13);
            this.lblfreeCategory.TabIndex = 15;
            this.lblfreeCategory.Text = "freie Kat.";
            // 
            // lblCategory
            // 
            this.lblCategory.Appearance.Options.UseFont = true;
            this.lblCategory.Location = new System.Drawing.Point(210, 7);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(46, 13);
            this.lblCategory.TabIndex = 13;
            this.lblCategory.Text = "Kategorie";
            // 
            // checkObstructed
            // 
            this.checkObstructed.Location = new System.Drawing.Point(119, 12);
            this.checkObstructed.Name = "checkObstructed";
            this.checkObstructed.Properties.Appearance.Options.UseFont = true;
            this.checkObstructed.Properties.Caption = "gesperrt";
            this.checkObstructed.Size = new System.Drawing.Size(85, 19);
            this.checkObstructed.TabIndex = 16;
            // 
            // cmbCategoriesFree
            // 
            this.cmbCategoriesFree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCategoriesFree.DataBaseType = ZallaFen.DataHandler.SupportedDatabases.Access;
            this.cmbCategoriesFree.DataField = "TargetId";
            this.cmbCategoriesFree.DataSource = null;
            this.cmbCategoriesFree.DisplayMember = "Description";
            this.cmbCategoriesFree.FormatString = "";
            this.cmbCategoriesFree.Location = new System.Drawing.Point(277, 27);
            this.cmbCategoriesFree.Name = "cmbCategoriesFree";
            this.cmbCategoriesFree.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCategoriesFree.Properties.DisplayMember = "Description";
            this.cmbCategoriesFree.Properties.ValueMember = "Nr";
            this.cmbCategoriesFree.ReadOnly = false;
            this.cmbCategoriesFree.Size = new System.Drawing.Size(202, 20);
            this.cmbCategoriesFree.TabIndex = 14;
            this.cmbCategoriesFree.TypeCode = 0;
            this.cmbCategoriesFree.UseParentFont = true;
            this.cmbCategoriesFree.ValueMember = "Nr";
            this.cmbCategoriesFree.ValuePraefix = "";
            // 
            // cmbCategories
            // 
            this.cmbCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCategories.DataBaseType = ZallaFen.DataHandler.SupportedDatabases.Access;
            this.cmbCategories.DataField = "TargetId";
            this.cmbCategories.DataSource = null;
            this.cmbCategories.DisplayMember = "Description";
            this.cmbCategories.FormatString = "";
            this.cmbCategories.Location = new System.Drawing.Point(277, 3);
            this.cmbCategories.Name = "cmbCategories";
            this.cmbCategories.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCategories.Properties.DisplayMember = "Description";
            this.cmbCategories.Properties.ValueMember = "Nr";
            this.cmbCategories.ReadOnly = false;
            this.cmbCategories.Size = new System.Drawing.Size(202, 20);
            this.cmbCategories.TabIndex = 12;
            this.cmbCategories.TypeCode = 0;
            this.cmbCategories.UseParentFont = true;
            this.cmbCategories.ValueMember = "Nr";
            this.cmbCategories.ValuePraefix = "";
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(83, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(25, 25);
            toolTipTitleItem1.Text = "Neue Adresse";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnNew.SuperTip = superToolTip1;
            this.btnNew.TabIndex = 11;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(44, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(25, 25);
            toolTipTitleItem2.Text = "Abbrechen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCancel.SuperTip = superToolTip2;
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblSearchfield
            // 
            this.lblSearchfield.Appearance.Options.UseFont = true;
            this.lblSearchfield.Location = new System.Drawing.Point(14, 33);
            this.lblSearchfield.Name = "lblSearchfield";
            this.lblSearchfield.Size = new System.Drawing.Size(55, 13);
            this.lblSearchfield.TabIndex = 9;
            this.lblSearchfield.Text = "Suchbegriff";
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCheck.Location = new System.Drawing.Point(12, 6);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(25, 25);
            toolTipTitleItem3.Text = "Übernehmen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnCheck.SuperTip = superToolTip3;
            this.btnCheck.TabIndex = 9;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // ptxtSearchfield
            // 
            this.ptxtSearchfield.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtSearchfield.DataField = "";
            this.ptxtSearchfield.Location = new System.Drawing.Point(12, 51);
            this.ptxtSearchfield.MaxLength = 0;
            this.ptxtSearchfield.Name = "ptxtSearchfield";
            this.ptxtSearchfield.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSearchfield.Size = new System.Drawing.Size(467, 20);
            this.ptxtSearchfield.TabIndex = 1;
            this.ptxtSearchfield.TypeCode = 0;
            this.ptxtSearchfield.UseParentFont = true;
            this.ptxtSearchfield.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // radioGroupAdresstyp
            // 
            this.radioGroupAdresstyp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupAdresstyp.EditValue = 0;
            this.radioGroupAdresstyp.Location = new System.Drawing.Point(488, 9);
            this.radioGroupAdresstyp.Name = "radioGroupAdresstyp";
            this.radioGroupAdresstyp.Properties.Appearance.Options.UseFont = true;
            this.radioGroupAdresstyp.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Kunden"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Lieferanten")});
            this.radioGroupAdresstyp.Size = new System.Drawing.Size(123, 65);
            this.radioGroupAdresstyp.TabIndex = 6;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(613, 18);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(45, 55);
            toolTipTitleItem4.Text = "Suchen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnSearch.SuperTip = superToolTip4;
            this.btnSearch.TabIndex = 4;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(0, 0);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(662, 243);
            this.grdRecords.TabIndex = 8;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdRecords_KeyDown);
            this.grdRecords.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdRecords_MouseDown);
            this.grdRecords.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdRecords_MouseUp);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
            this.GridView1.ColumnFilterChanged += new System.EventHandler(this.GridView1_ColumnFilterChanged);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Adressen";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // pnlBasket
            // 
            this.pnlBasket.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBasket.Controls.Add(this.btnRemoveAll);
            this.pnlBasket.Controls.Add(this.btnAddAll);
            this.pnlBasket.Controls.Add(this.btnRemove);
            this.pnlBasket.Controls.Add(this.btnAdd);
            this.pnlBasket.Controls.Add(this.lstBasket);
            this.pnlBasket.Location = new System.Drawing.Point(0, 327);
            this.pnlBasket.Name = "pnlBasket";
            this.pnlBasket.Size = new System.Drawing.Size(662, 81);
            this.pnlBasket.TabIndex = 9;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Location = new System.Drawing.Point(45, 45);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(30, 25);
            toolTipTitleItem5.Text = "alle selektierten Zeilen entfernen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnRemoveAll.SuperTip = superToolTip5;
            this.btnRemoveAll.TabIndex = 15;
            this.btnRemoveAll.Text = "<<";
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Location = new System.Drawing.Point(45, 11);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(30, 25);
            toolTipTitleItem6.Text = "alle gefundenen Zeilen hinzufügen";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnAddAll.SuperTip = superToolTip6;
            this.btnAddAll.TabIndex = 14;
            this.btnAddAll.Text = ">>";
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(7, 45);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(30, 25);
            toolTipTitleItem7.Text = "selektierte Zeile entfernen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnRemove.SuperTip = superToolTip7;
            this.btnRemove.TabIndex = 13;
            this.btnRemove.Text = "<";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(7, 11);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(30, 25);
            toolTipTitleItem8.Text = "selektierte Zeile hinzufügen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnAdd.SuperTip = superToolTip8;
            this.btnAdd.TabIndex = 12;
            this.btnAdd.Text = ">";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstBasket
            // 
            this.lstBasket.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBasket.Appearance.Options.UseFont = true;
            this.lstBasket.AutoItemSize = false;
            this.lstBasket.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.lstBasket.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.lstBasket.Location = new System.Drawing.Point(83, 6);
            this.lstBasket.Name = "lstBasket";
            this.lstBasket.Size = new System.Drawing.Size(571, 69);
            this.lstBasket.TabIndex = 8;
            // 
            // frmAdressSearching
            // 
            this.ClientSize = new System.Drawing.Size(662, 412);
            this.Controls.Add(this.pnlBasket);
            this.Controls.Add(this.grdRecords);
            this.Controls.Add(this.pnlSelection);
            this.KeyPreview = true;
            this.Name = "frmAdressSearching";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Adresse suchen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAdressSearching_FormClosing);
            this.Load += new System.EventHandler(this.frmAdressSearching_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAdressSearching_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAdressSearching_KeyDown);
            this.pnlSelection.ResumeLayout(false);
            this.pnlSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkObstructed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCategoriesFree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCategories.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSearchfield.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAdresstyp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.pnlBasket.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstBasket)).EndInit();
            this.ResumeLayout(false);

		}

		/// <summary>
		/// The window values are written back through SetIniFormValues before anything is released;
		/// this is the counterpart of SetFormValues in the constructor.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            this.mclsAppSettings.SetIniFormValues(this);
            
            if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region eigene Prozeduren

		/// <summary>
		/// The query is assembled as SELECT prefix + WHERE ( text condition AND blocked flag AND
		/// type filter ) + optional category subqueries + GROUP BY + ORDER BY. It is then filled
		/// into a new table that replaces mdtblRecords and the grid binding, and the window title
		/// shows the hit count. Any failure is shown to the user and leaves the previous binding in
		/// place.
		/// </summary>
		private void SearchAdress()
		{
            try
            {
                // Empties the current result before the new query runs; the table object itself is
                // replaced further down by the freshly filled one.
                mdtblRecords.Clear();

                // The LEFT JOIN to the contacts table lets contact surnames and forenames match,
                // and the correlated subquery fetches the country name for each address.
                const string cstrQuerryPraefix = "SELECT A.ID, A.Matchcode, A.CompanyName1, A.CompanyName2, A.City, A.Zip, A.Street, A.LastUpdated, " +
                    "A.IdCountry, " +
                    "(Select Country From tblCountries AS C WHERE C.Nr = A.IdCountry) AS Country, " +
                    "A.DisplayMessage, A.AssignedDirectory, A.Postbox, A.PostboxZip, A.Title, A.Salutation, A.Homepage, A.TaxID, A.PaymentDays, A.PaymentDiscountDays, A.PaymentDiscount," +
                    "A.FreeTextField1,A.FreeTextField2,A.FreeTextField3,A.FreeTextField4,A.FreeTextField5," +
                    "A.IsClient, A.IsSupplier, A.Phone, A.Phone2,A.CellPhone, A.Email, A.IdAccounting" +
                    " FROM tblAdress AS A LEFT JOIN tblAdress_Contacts AS C ON A.ID = C.IdAdress";
                
                // This opening parenthesis is closed after the type filter, so the category
                // subqueries are ANDed outside the grouped text, blocked and type conditions.
                string strQuerrySuffix = " WHERE (";
                // The escaped value is reused both in the LIKE conditions and in the relevance
                // ORDER BY below.
                string strSearchFieldValue = TableHandler.EscapeLikeValue(ptxtSearchfield.Text);
                string strSearchFieldValue1 = string.Empty;
                // The string-join operator depends on the database: " + " by default, ", " for
                // MySql and Odbc, where the whole list is wrapped in CONCAT(...) further down.
                string strConcat = " + ";

                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Odbc)
                {
                    strConcat = ", ";
                }

                // Without split mode every field gets its own LIKE '%term%' and the fields are
                // ORed, so the term "berg" matches a City of "Heidelberg" as well as a contact
                // surname "Bergmann"; the closing double parenthesis ends this OR group.
                if (mclsAppSettings.IniValues.AdressSearch_UseSplitString == false)
                {
                    strQuerrySuffix = strQuerrySuffix + "((A.ID LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.CompanyName1 LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.CompanyName2 LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.Matchcode LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.Street LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.City LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.Zip LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.Phone LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.Phone2 LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.CellPhone LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.Email LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (C.Surname LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (C.Forename LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.FreeTextField1 LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.IdAccounting LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.YourIdForUs LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.FreeTextField2 LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.FreeTextField3 LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.FreeTextField4 LIKE '%" + strSearchFieldValue + "%')";
                    strQuerrySuffix = strQuerrySuffix + " OR (A.FreeTextField5 LIKE '%" + strSearchFieldValue + "%'))";
                }
                else
                {
                    // zusätzliche Abfrage über mehrere Felder
                    strSearchFieldValue1 = SQLSearchHelper.ISNULLCondition("A.ID", this.mclsAppSettings.mDatabaseType);
                    // Split mode instead joins all searchable fields into one expression, with
                    // each field guarded by ISNULLCondition for the current database so that a
                    // null field does not empty the whole concatenation.
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.CompanyName1", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.CompanyName2", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.City", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.Matchcode", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.Street", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.Zip", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.Phone", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.Phone2", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.CellPhone", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.IdAccounting", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.YourIdForUs", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.Email", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("C.Surname", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("C.Forename", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.FreeTextField1", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.FreeTextField2", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.FreeTextField3", this.mclsAppSettings.mDatabaseType);
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.FreeTextField4", this.mclsAppSettings.mDatabaseType); 
                    strSearchFieldValue1 = strSearchFieldValue1 + strConcat + SQLSearchHelper.ISNULLCondition("A.FreeTextField5", this.mclsAppSettings.mDatabaseType);

                    if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Odbc)
                    {
                        // The comma separators chosen for MySql and Odbc are only valid inside
                        // CONCAT, so the joined list is wrapped here.
                        strSearchFieldValue1 = "CONCAT(" + strSearchFieldValue1 + ")";
                    }
                    
                    // SQLSearchHelper.ANDCondition combines the escaped search text with the
                    // joined field expression and returns the condition that is appended after
                    // "WHERE (".
                    strQuerrySuffix += SQLSearchHelper.ANDCondition(strSearchFieldValue, strSearchFieldValue1);
                }

                // Both states filter: a ticked box shows only blocked addresses and an unticked
                // one only unblocked addresses.
                strQuerrySuffix += " AND A.IsObstructed=" + DataHandler.CSqlBool(checkObstructed.Checked, mclsAppSettings.mDatabaseType);


                // Index 1 restricts to customers and 2 to suppliers; Access compares against -1
                // and the other databases against 1. Index 0 leaves the suffix unchanged, since it
                // is never null at this point.
                switch (radioGroupAdresstyp.SelectedIndex)
                {
                    case 0:
                        strQuerrySuffix = strQuerrySuffix ?? "";
                        break;
                    case 1:
                        if (this.mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                        {
                            strQuerrySuffix = strQuerrySuffix + " AND A.IsClient = -1";
                        }
                        else
                        {
                            strQuerrySuffix = strQuerrySuffix + " AND A.IsClient = 1";                            
                        }

                        break;
                    case 2:
                        if (this.mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                        {
                            strQuerrySuffix = strQuerrySuffix + " AND A.IsSupplier = -1";
                        }
                        else
                        {
                            strQuerrySuffix = strQuerrySuffix + " AND A.IsSupplier = 1";
                        }

                        break;
                }

                // Closes the parenthesis opened with " WHERE (".
                strQuerrySuffix = strQuerrySuffix + ")";

                // Set when a category subquery is added, so that the adapter gets a longer
                // timeout.
                bool boContainsSubSearch = false;

                // An empty string from the picker adds no filter; otherwise the subquery counts
                // relation rows of this address under SourceField 'class' that meet the picker's
                // condition, and any count above zero keeps the address.
                if (!String.IsNullOrEmpty(cmbCategories.GetSqlString))
                {
                    strQuerrySuffix = strQuerrySuffix + " AND ((SELECT COUNT(TargetId) FROM tblRelations WHERE SourceTable='tblAdress' AND SourceId=A.ID AND SourceField='class' AND " + cmbCategories.GetSqlString + ")>0)";
                    boContainsSubSearch = true;
                }

                // Same test for the free categories under SourceField 'freeclass'; with both
                // pickers set, an address must meet both.
                if (!String.IsNullOrEmpty(cmbCategoriesFree.GetSqlString))
                {
                    strQuerrySuffix = strQuerrySuffix + " AND ((SELECT COUNT(TargetId) FROM tblRelations WHERE SourceTable='tblAdress' AND SourceId=A.ID AND SourceField='freeclass' AND " + cmbCategoriesFree.GetSqlString + ")>0)";
                    boContainsSubSearch = true;
                }

                // Grouping on the address columns collapses the duplicates produced by the
                // contacts join: an address whose three contacts all match yields one row, not
                // three.
                strQuerrySuffix = strQuerrySuffix + " GROUP BY A.ID, A.Matchcode, A.CompanyName1, A.CompanyName2, A.City, A.IdCountry, A.Zip, A.Street, A.IsClient, A.IsSupplier, A.Phone, A.Phone2, A.CellPhone, A.Email, A.LastUpdated," +
                    "A.DisplayMessage, A.AssignedDirectory, A.Postbox, A.PostboxZip, A.Title, A.Salutation, A.Homepage, A.TaxID, A.PaymentDays, A.PaymentDiscountDays, A.PaymentDiscount,A.FreeTextField1,A.FreeTextField2,A.FreeTextField3,A.FreeTextField4,A.FreeTextField5,A.IdAccounting";

                // Alphabetical by first company name by default. With the relevance option, an
                // exact match ranks 0, a prefix match 1, everything else 2, and on MsSql, MySql
                // and SqlCe a suffix match 3. For "Meier", "Meier" comes first, then "Meier Bau",
                // then "Obermeier AG", and "Hans Meier" last. Odbc keeps the alphabetical order.
                string strSortOrder = " ORDER BY A.CompanyName1 ASC";
                if (this.mclsAppSettings.IniValues.Adress_UseOrderBySearchResults == true)
                {
                    switch (mclsAppSettings.mDatabaseType)
                    {
                        case DataHandler.SupportedDatabases.Access:
                            strSortOrder = " ORDER BY IIF(A.CompanyName1 = '" + strSearchFieldValue + "',0,(IIF(A.CompanyName1 LIKE '" + strSearchFieldValue + "%',1,2)))";
                            break;
                        case DataHandler.SupportedDatabases.MsSql:
                        case DataHandler.SupportedDatabases.MySql:
                        case DataHandler.SupportedDatabases.SqlCe:
                            strSortOrder = " ORDER BY CASE WHEN A.CompanyName1 = '" + strSearchFieldValue + "' THEN 0 WHEN A.CompanyName1 LIKE '" + strSearchFieldValue + "%' THEN 1 WHEN A.CompanyName1 LIKE '%" + strSearchFieldValue + "' THEN 3 ELSE 2 END";
                            break;                    
                    }
                }

                IDataAdapter objda = DBConnection.SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, cstrQuerryPraefix + strQuerrySuffix + strSortOrder);
                DataSet objds = new DataSet();

                if (boContainsSubSearch)
                {
                    // The timeout of 90 is set only when a category subquery is present.
                    DBConnection.SDDBConnection.SetAdapterTimeout(objda, 90, this.mclsAppSettings.ConnectionType);
                }

                objda.Fill(objds);
                // The first table of the filled set becomes the new result and is bound to the
                // grid inside BeginUpdate and EndUpdate.
                mdtblRecords = objds.Tables[0];

                grdRecords.BeginUpdate();

                grdRecords.Visible = false;
                grdRecords.DataSource = mdtblRecords;
                grdRecords.Visible = true;

                grdRecords.EndUpdate();

                // The title counts the rows of the fetched table; GridView1_ColumnFilterChanged
                // later replaces it with the visible row count.
                int iRowcount = mdtblRecords.Rows.Count;
                string strWindowText = "Adressen suchen - Anzahl Treffer: " + iRowcount.ToString();

                this.Text = strWindowText;

                // In single-pick mode focus moves to the first hit; in basket mode the selection
                // of row 0 is cleared, so that btnAddAll_Click falls back to the filtered rows
                // until the user selects rows explicitly.
                if (mbUseBasket == false)
                {
                    this.SetCurrentFocus();
                }
                else
                {
                    if (GridView1.RowCount > 0)
                    {
                        GridView1.UnselectRow(0);
                    }
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
		}

		/// <summary>
		/// The single exit for a confirmed choice: basket mode only checks that the basket holds
		/// rows, single-pick mode records the focused ID, and both then set mbOkClicked and close.
		/// </summary>
		private void RecordSelected()
		{
            try
            {
                if (mbUseBasket)
                {
                    if (mdtBasket.Rows.Count == 0)
                    {
                        // If ThrowException raises, the catch shows the message and the form stays
                        // open with mbOkClicked unchanged.
                        mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.IllegalBasketCount);
                    }
                }
                else
                {
                    // The ID is read from the focused grid row; with no rows the result depends on
                    // SDGridHelper.
                    msSelectedID = SDGridHelper.GetFocusedRowCellValue(grdRecords, "ID");
                }

                // Set before Close, so the caller sees it once ShowDialog returns.
                this.mbOkClicked = true;
                this.Close();
            }
            catch (Exception ex )
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
		}

		/// <summary>
		/// Opens the address editor in add-from-search mode; when it returns a new ID, that ID
		/// becomes the search text and the search reruns, so the new address shows up among the
		/// results.
		/// </summary>
		private void AddNewAdress()
		{
            try
            {
                string retCode = "";

                frmAdress frm = new frmAdress(this.mclsAppSettings);
                frm.boDefaultAddFromSearching = true;

                frm.ShowDialog();
                retCode = frm.sSelectedIdAdress;
                frm.Dispose();

                if (String.IsNullOrEmpty(retCode) == false)
                {
                    this.ptxtSearchfield.Text = retCode;
                    this.SearchAdress();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
		}

		#endregion Prozeduren

        #region Eigene Zusätze
	
        /// <summary>
        /// Adds an edit entry at the top of the grid menu, a CRM entry second when that module is
        /// installed, and a separator after them at index 1 or 2; it must run after coMenue has
        /// been assigned in the Load handler. Exceptions are swallowed, so a failure leaves the
        /// menu without some of these entries.
        /// </summary>
        private void ExtendContextMenue()
        {
            //Neuer Menüpunkt
            try
            {
                ContextMenuStrip coMenue1 = this.coMenue;
                System.Windows.Forms.ToolStripMenuItem newItem;

                newItem = new System.Windows.Forms.ToolStripMenuItem();

                newItem.Name = "mnu_EditAdress";
                newItem.Text = "Adresse anzeigen / bearbeiten";
                newItem.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 17);
                newItem.Click += new System.EventHandler(this.mnu_EditAdress_Click);

                coMenue1.Items.Insert(0, newItem);

                // Index for the separator: it goes after the edit entry, or after the CRM entry
                // when that was inserted.
                int iCount = 1;

                if (this.mclsAppSettings.IsCRMModulInstalled)
                {
                    newItem = new System.Windows.Forms.ToolStripMenuItem();

                    newItem.Name = "mnu_ShowCRM";
                    newItem.Text = "CRM Infofenster";
                    newItem.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 129);
                    newItem.Click += new System.EventHandler(this.mnu_ShowCRM_Click);

                    coMenue1.Items.Insert(1, newItem);
                    iCount = 2;
                }

                System.Windows.Forms.ToolStripSeparator ts1 = new ToolStripSeparator();
                ts1.Name = "Seperator1";
                coMenue1.Items.Insert(iCount, ts1);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the focused address into the shared address handler first and opens the editor
        /// only if that read succeeds. When the editor reports a non-empty ID, the search is rerun
        /// and the edited row is found again by ID, because the new search replaces the bound table
        /// and its row positions.
        /// </summary>
        private void ShowAdress()
        {
            try
            {
                string strIdAdress = DataHandler.CString(this.GridView1.GetFocusedRowCellValue("ID"));

                if (((TableHandlerDb)this.mclsAppSettings.Companies.Adress).Read(strIdAdress, ZallaFen.ExHandler.enuExHandling.NoHandling))
                {
                    string retCode = "";

                    frmAdress frm = new frmAdress(this.mclsAppSettings);
                    frm.mbDefaultIdAdress = strIdAdress;
                    frm.boDefaultAddFromSearching = true;
                    frm.ShowInTaskbar = false;

                    frm.ShowDialog();

                    retCode = frm.sSelectedIdAdress;
                    frm.Dispose();

                    if (String.Compare(retCode, "", false) != 0)
                    {
                        SearchAdress();

                        SDGridHelper.SelectRow(grdRecords, SDGridHelper.SearchRow(grdRecords, "ID", strIdAdress));
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// The record is read into the shared address handler first because frmAdressSalesInfo
        /// receives that handler object, not an ID; nothing opens if the read fails.
        /// </summary>
        private void ShowCRMInfo()
        {
            try
            {
                string strIdAdress = DataHandler.CString(this.GridView1.GetFocusedRowCellValue("ID"));

                if (((TableHandlerDb)this.mclsAppSettings.Companies.Adress).Read(strIdAdress, ZallaFen.ExHandler.enuExHandling.NoHandling))
                {
                    System.Windows.Forms.Form frm = new frmAdressSalesInfo(this.mclsAppSettings, this.mclsAppSettings.Companies.Adress);
                    frm.ShowInTaskbar = false;

                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region spezielle Samples

        /// <summary>
        /// Runs only when mbUseStandardSize is false: it hides the small buttons, switches labels,
        /// editors and grid rows to an 11-point font and moves the layout by 20 pixels. The grid
        /// shrinks by 20 while the selection panel grows by 20 and moves up by 20, so its bottom
        /// edge stays put, for example top 246 and height 78 become top 226 and height 98, both
        /// ending at 324.
        /// </summary>
        private void PrepareFormForLargeFont()
        {
            try
            {
                if (!mbUseStandardSize)
                {
                    btnCheck.Visible = false;
                    btnCancel.Visible = false;
                    btnNew.Visible = false;

                    System.Drawing.Font fntLargeFont = new System.Drawing.Font(lblSearchfield.Font.Name, 11, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    
                    grdRecords.Height = grdRecords.Height - 20;
                    pnlSelection.Height = pnlSelection.Height + 20;
                    pnlSelection.Top = pnlSelection.Top - 20;

                    lblSearchfield.Font = fntLargeFont;
                    ptxtSearchfield.Font = fntLargeFont;
                    lblSearchfield.Top = lblSearchfield.Top + 5;
                    ptxtSearchfield.Top = ptxtSearchfield.Top + 15;

                    lblfreeCategory.Font = fntLargeFont;
                    lblfreeCategory.Top = lblfreeCategory.Top + 8;
                    lblfreeCategory.Left = lblfreeCategory.Left - 25;
                    cmbCategoriesFree.Font = fntLargeFont;
                    cmbCategoriesFree.Top = cmbCategoriesFree.Top + 8;

                    lblCategory.Font = fntLargeFont;
                    lblCategory.Left = lblCategory.Left - 25;
                    cmbCategories.Font = fntLargeFont;

                    radioGroupAdresstyp.Font = fntLargeFont;
                    radioGroupAdresstyp.Height = radioGroupAdresstyp.Height + 2;
                    radioGroupAdresstyp.Top = 5;
                    // Shorter singular captions so the radio items fit with the larger font.
                    radioGroupAdresstyp.Properties.Items[0].Description = " Alle";
                    radioGroupAdresstyp.Properties.Items[1].Description = " Kunde";
                    radioGroupAdresstyp.Properties.Items[2].Description = " Lieferant";

                    GridView1.Appearance.Row.Font = fntLargeFont;
                    GridView1.Appearance.Row.Options.UseFont = true;
                    GridView1.RowHeight = 30;

                    checkObstructed.Visible = false;

                    // The basket controls are enlarged only when the basket is shown.
                    if (mbUseBasket)
                    {
                        this.lstBasket.Font = fntLargeFont;
                        this.btnAdd.Font = fntLargeFont;
                        this.btnRemove.Font = fntLargeFont;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Focus goes to the first grid row only when there are hits and a search text; with an
        /// empty search text it stays in the text box even if rows were found.
        /// </summary>
        private void SetCurrentFocus()
        {
            if (this.mdtblRecords.Rows.Count > 0 && !String.IsNullOrEmpty(this.ptxtSearchfield.Text))
            {
                this.ActiveControl = this.grdRecords;
                this.GridView1.FocusedRowHandle = 0;
            }
            else
            {
                this.ActiveControl = this.ptxtSearchfield;
            }
        }


		#endregion

        #region Windows-Form-Events

        /// <summary>
        /// The order matters: the grid columns and the empty result table exist before any search,
        /// the basket table is bound before a start search can run, and the search text is placed
        /// before the optional start search reads it. The saved grid view type is applied last,
        /// after the first data is loaded.
        /// </summary>
        private void frmAdressSearching_Load(object sender, System.EventArgs e)
		{
            try
            {
                SetupGrid();
                SDGridHelper.SetFont(grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, ZallaFen.GlobalSettings.WinFormsDefaultFontSize);

                mdtblRecords = new DataTable("tblAdress");

                if (mbUseBasket == false)
                {
                    pnlBasket.Visible = false;
                    // Without a basket, the selection panel is moved to the bottom of the window
                    // (its height plus 30 less than the form height) and the grid takes all the
                    // space above it; a form height of 440 with a panel of 78 gives a panel top
                    // and grid height of 332.
                    pnlSelection.Top = this.Height - pnlSelection.Height - 30;
                    grdRecords.Height = pnlSelection.Top;
                }
                else
                {
                    GridView1.OptionsSelection.MultiSelect = true;
                }

                // Both pickers are fed from the constants tables and told the database type, a
                // value prefix and a number format; the free-category picker copies TypeCode and
                // format from the first so both produce values in the same form.
                this.cmbCategories.DataBaseType = this.mclsAppSettings.mDatabaseType;
                this.cmbCategories.DataSource = this.mclsAppSettings.Constants.GetDataTable("ADRCLASS");
                this.cmbCategories.TypeCode = 18;
                this.cmbCategories.ValuePraefix = "ADRCLASS_";
                this.cmbCategories.FormatString = "{0:0000}";

                this.cmbCategoriesFree.DataBaseType = this.mclsAppSettings.mDatabaseType;
                this.cmbCategoriesFree.DataSource = this.mclsAppSettings.Constants.GetDataTable("ADRFREECLASS");
                this.cmbCategoriesFree.TypeCode = cmbCategories.TypeCode;
                this.cmbCategoriesFree.ValuePraefix = "ADRFREECLASS_";
                this.cmbCategoriesFree.FormatString = cmbCategories.FormatString;

                // The basket table is built by hand with string columns ID and Text; the list
                // shows Text and uses ID as its value.
                mdtBasket = new DataTable("Basket");
                System.Data.DataColumn column;

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "ID";
                mdtBasket.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "Text";
                mdtBasket.Columns.Add(column);
                
                lstBasket.DisplayMember = "Text";
                lstBasket.ValueMember = "ID";
                lstBasket.DataSource = mdtBasket;

                // Lets the caller preselect suppliers or customers; without a match the designer
                // default of index 0 stays.
                if (msParamDefaultItem2 == "IsSupplier")
                {
                    radioGroupAdresstyp.SelectedIndex = 2;
                }
                else if (msParamDefaultItem2 == "IsClient")
                {
                    radioGroupAdresstyp.SelectedIndex = 1;
                }

                // The new-address button is hidden unless the user has the address menu permission
                // or is an administrator.
                if (!this.mclsAppSettings.UserHasPermission("MENU_A1","mnuDatas_Adress") && !this.mclsAppSettings.UserIsAdmin)
                {
                    this.btnNew.Visible = false;
                }

                PrepareFormForLargeFont();

                this.ptxtSearchfield.Text = msSearchValue;

                // The shared grid menu must exist before ExtendContextMenue inserts into it.
                coMenue = this.mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true);
                ExtendContextMenue();

				// Without a start search, focus goes to the search box; SetCurrentFocus then runs
				// in both cases and with an empty table also leaves focus in the box.
				if (boStartSearch == true)
				{
					this.SearchAdress();
				}
				else
				{
                    this.ptxtSearchfield.Focus();
				}

                this.SetCurrentFocus();

                // A per-user saved view type switches the grid to that view with its stored layout
                // and adds the shared MouseUp handler for it.
                string strViewType = this.mclsAppSettings.ReadTblApplication(SDGridHelper.GetDefaultRegistryValue(grdRecords, this.mclsAppSettings.UserId));
                if (!String.IsNullOrEmpty(strViewType))
                {
                    SDGridHelper.ChangeViewType(grdRecords, strViewType, SDGridHelper.GetDefaultGridLayoutPath(grdRecords, AppSettings.AppPath, this.mclsAppSettings.UserId, strViewType));
                    grdRecords.MouseUp += new MouseEventHandler(this.mclsAppSettings.grd_MouseUp);
                }

                // Customer-specific hook that runs once the form is fully set up.
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
	    }

        private void frmAdressSearching_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Stores the grid's current view type so the next opening can restore it in the Load
            // handler.
            mclsAppSettings.StoreGridViewTypeTblApplication(grdRecords);
        }		

		#endregion

        #region Button-Events

        private void btnSearch_Click(object sender, System.EventArgs e)
		{
			this.SearchAdress();
		}

        /// <summary>Behandelt die Suche nach Adressen</summary>
        private void txtSuchfeld_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter starts the search; marking the key as handled keeps the carriage return from
			// being processed any further.
			if (e.KeyChar == '\r') 
			{
				this.SearchAdress();
				e.Handled = true;
			}		
		}

        /// <summary>Bearbeiten</summary>
        private void mnu_EditAdress_Click(object sender, System.EventArgs e)
        {
            this.ShowAdress();
        }

        /// <summary>CRM-Info</summary>
        private void mnu_ShowCRM_Click(object sender, System.EventArgs e)
        {
            this.ShowCRMInfo();
        }


        /// <summary>
        /// Group rows are ignored only while GridView1 is the main view; otherwise a double-click
        /// adds the row to the basket in basket mode or confirms it in single-pick mode.
        /// </summary>
        private void grdRecords_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                if (grdRecords.MainView == GridView1)
                {
                    if (GridView1.IsGroupRow(GridView1.FocusedRowHandle))
                    {
                        return;
                    }
                }

                if (mbUseBasket)
                {
                    this.btnAdd.PerformClick();
                }
                else
                {
                    this.RecordSelected();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        private void grdRecords_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter in the grid always confirms, so in basket mode it closes only when the basket
            // already holds rows.
            if (e.KeyValue == 13)
            {
                this.RecordSelected();
                e.Handled = true;
            }
        }

        private void frmAdressSearching_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Esc closes without setting mbOkClicked, which the caller reads as a cancel.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
                e.Handled = true;
            }

            if (e.Control == true && e.KeyCode == Keys.F)
            {
                // Ctrl+F opens the grid's filter search.
                SDGridHelper.FilterSearch(grdRecords);
                e.Handled = true;
            }
        }

        private void frmAdressSearching_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // F1 opens the address help page at the search section; the event is marked handled.
            AppRoutines.DisplayHelp(this, "stamm_adressen.htm#suchen");
            hlpevent.Handled = true;
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            this.RecordSelected();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting mbOkClicked.
            this.Close();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            this.AddNewAdress();
        }

        /// <summary>
        /// Adds the focused row to the basket once: nothing happens with no bound data, an empty ID
        /// or an ID already in the basket. The list text is "ID name1 name2", so ID 1043 with names
        /// A and B gives "1043 A B".
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                string strId = SDGridHelper.GetFocusedRowCellValue(grdRecords, "ID");

                if (grdRecords.DataSource == null || String.IsNullOrEmpty(strId))
                {
                    return;
                }
                
                // The ID is quoted in a DataTable filter expression over the basket.
                if (SDTableHelper.Select(mdtBasket, "ID='" + strId + "'").Rows.Count > 0)
                {
                    return;
                }

                System.Data.DataRow r = mdtBasket.NewRow();

                r["ID"] = strId;
                r["Text"] = strId + " " + SDGridHelper.GetFocusedRowCellValue(grdRecords, "CompanyName1") + " " + SDGridHelper.GetFocusedRowCellValue(grdRecords, "CompanyName2");

                mdtBasket.Rows.Add(r);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Adds many rows at once: explicitly selected rows if any, otherwise the rows passing the
        /// grid filter, and if that yields none, the whole bound table. A batch of more than 500
        /// rows is refused as a whole with a message.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (grdRecords.DataSource == null)
                {
                    return;
                }

                DataTable dataResult = null;

                if (SDGridHelper.SelectedRowsCount(grdRecords) > 0)
                {
                    dataResult = SDGridHelper.SelectedRowsFromGrid(grdRecords);
                }
                else
                {
                    dataResult = SDGridHelper.FilterDataSource(grdRecords);
                }

                if (dataResult.Rows.Count == 0)
                {
                    dataResult = (DataTable)grdRecords.DataSource;
                }
                
                const int iMaxCount = 500;

                if (dataResult.Rows.Count > iMaxCount)
                {
                    mclsAppSettings.DisplayMessage("Sie können maximal " + iMaxCount.ToString() + " Adressen auf einmal anfügen !");
                    return;
                }

                // The duplicate check runs only when the basket already had rows before this click
                // and the ArticleSearch_UseOneArticleMultiple option is off, so a batch added to
                // an empty basket is not checked against itself.
                bool boFilter = true;
                if (this.mdtBasket.Rows.Count == 0)
                {
                    boFilter = false;
                }

                for (int i = 0; i < dataResult.Rows.Count; i++)
                {
                    string strId = DataHandler.CString(dataResult.Rows[i]["ID"]);

                    // An empty ID ends the whole loop; rows added before it stay in the basket.
                    if (String.IsNullOrEmpty(strId))
                    {
                        return;
                    }

                    if (boFilter && mclsAppSettings.IniValues.ArticleSearch_UseOneArticleMultiple == false)
                    {
                        if (SDTableHelper.Select(mdtBasket, "ID='" + strId + "'").Rows.Count > 0)
                        {
                            continue;
                        }
                    }
                    
                    System.Data.DataRow r = mdtBasket.NewRow();

                    r["ID"] = strId;
                    // Line breaks are removed from the first company name only, so the list entry
                    // stays on one line.
                    r["Text"] = strId + " " + DataHandler.CString(dataResult.Rows[i]["CompanyName1"]).Replace(Environment.NewLine, "") + " " + DataHandler.CString(dataResult.Rows[i]["CompanyName2"]);

                    mdtBasket.Rows.Add(r);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // The list index is used as the row index of mdtBasket; this holds because the
                // list is bound directly to that table.
                int iIndex = lstBasket.SelectedIndex;
                if (iIndex == -1)
                {
                    return;
                }

                mdtBasket.Rows.RemoveAt(iIndex);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Empties the basket, and the bound list with it.
                mdtBasket.Rows.Clear();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            try
            {
                // Only row and column menus are redirected to the shared menu; SetMenuSource tells
                // the settings object which grid the menu entries act on.
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)
                {
                    mclsAppSettings.SetMenuSource(this.grdRecords);
                    coMenue.Show((Control)this.grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Group rows read "caption: value (Anzahl = n)", for example "Ort: Bonn (Anzahl = 4)"; the
        /// column's own name stands in when it has no caption.
        /// </summary>
        private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            GridColumn column = info.Column;
            string strGroupColumnName = column.Caption;
            if (String.IsNullOrEmpty(strGroupColumnName))
            {
                strGroupColumnName = column.ToString();
            }

            info.GroupText = strGroupColumnName + ": " + DataHandler.CString(info.EditValue) + " (Anzahl = " + view.GetChildRowCount(e.RowHandle) + ")";
        }

        private void grdRecords_MouseDown(object sender, MouseEventArgs e)
        {
            // The press time is stored as text and parsed back with DataHandler.CDate in
            // grdRecords_MouseUp.
            psTimer = new ParamString("Control=grdRecords|StartTime=" + System.DateTime.Now.ToString());
        }

        /// <summary>
        /// A press held for at least 1300 ms on GridView1 confirms the current row, unless the grid
        /// is dragging or resizing at release; psTimer stays set after the release.
        /// </summary>
        private void grdRecords_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (psTimer != null)
                {
                    if (psTimer.GetValue("Control").ToString() == "grdRecords")
                    {
                        if (grdRecords.MainView != GridView1)
                        {
                            return;
                        }

                        if (GridView1.IsDraggingState == false && GridView1.IsSizingState == false)
                        {
                            System.DateTime dDate = DataHandler.CDate(psTimer.GetValue("StartTime"));
                            TimeSpan ts = System.DateTime.Now - dDate;

                            if (ts.TotalMilliseconds >= 1300)
                            {
                                RecordSelected();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void GridView1_ColumnFilterChanged(object sender, EventArgs e)
        {
            // After a column filter change the title shows the view's visible row count instead of
            // the fetched row count.
            string strWindowText = "Adressen suchen - Anzahl Treffer: " + this.GridView1.RowCount.ToString();
            this.Text = strWindowText;
        }

		#endregion

        /// <summary>
        /// Clears and rebuilds all columns of the banded view: the core address fields are visible,
        /// phone and email columns appear only when their ini options are on, and the rest are
        /// added hidden. Some captions come from ini values. A saved per-user layout can then
        /// override all of this.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                this.gridBand1.Columns.Clear();
                GridView1.Columns.Clear();

                BandedGridColumn colID = AppRoutines.GetDefaultColumn("ID", "ID", true, 40, false);
                colID.AppearanceCell.Options.UseTextOptions = true;
                colID.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, colID);                
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Matchcode", "Suchbegriff", true, 100, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 150, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 100, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Street", "Strasse", true, 70, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Zip", "PLZ", true, 60, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("City", "Ort", true, 80, false));
                if (mclsAppSettings.IniValues.AdressSearch_ShowPhone1)
                {
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Phone", "Tel.", true, 80, false));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("CellPhone", "Handy", true, 80, false));
                }
                if (mclsAppSettings.IniValues.AdressSearch_ShowPhone2)
                {
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Phone2", "Tel. 2", true, 80, false));
                }
                if (mclsAppSettings.IniValues.AdressSearch_Email)
                {
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Email", "Email", true, 80, false));
                }

                // Adds FreeTextField1 to FreeTextField5 (i runs from 1 to 5), each captioned from
                // the ini key AdressFreeTextField<i> with "freies Feld <i>" as the default.
                for (int i = 1; i < 6; i++)
                {
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("FreeTextField" + i.ToString(), this.mclsAppSettings.IniFileHandler.GetValue("AdressFreeTextField" + i.ToString(), "freies Feld " + i.ToString()).ToString(), false, 80, false));
                }

                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdAccounting", "ID für FIBU", false, 80, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdCountry", "ID Land", false, 80, true));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Country", "Land", false, 80, true));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DisplayMessage", "Hinweistext", false, 80, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("AssignedDirectory", "Zugeordneter Pfad", false, 80, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Title", "Titel", false, 80, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Salutation", "Briefanrede", false, 80, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Homepage", "Homepage", false, 80, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("TaxID", "Ust.-Ident-Nr.", false, 80, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PaymentDays", "Nettotage", false, 80, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PaymentDiscountDays", "Skontotage", false, 80, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PaymentDiscount", "Skonto %", false, 80, false));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Fax", this.mclsAppSettings.IniValues.AdressFax, false, 80, false));

                BandedGridColumn colLastUpdated = AppRoutines.GetDefaultColumn("LastUpdated", "letzte Änderung", false, 70, false);
                // On MySql the LastUpdated value goes through the custom formatter with the
                // "MySqlDate" format string; the other databases show it as a plain date,
                // dd.MM.yyyy.
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
                {
                    colLastUpdated.DisplayFormat.Format = new ZallaFen.SDCustomFormatter();
                    colLastUpdated.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                    colLastUpdated.DisplayFormat.FormatString = "MySqlDate";
                }
                else
                {
                    colLastUpdated.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    colLastUpdated.DisplayFormat.FormatString = "dd.MM.yyyy";
                }

                SDGridHelper.AddGridColumn(GridView1, gridBand1, colLastUpdated);

                GridView1.Bands.AddRange(new SDGridBand[] { gridBand1 });

                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically == true)
                {
                    // The layout file is per grid, form and user, for example
                    // AppPath\Layout\grdRecords_frmAdressSearching_<UserId>.xml.
                    string strLayoutFilePath = AppSettings.AppPath + @"\Layout\" + grdRecords.Name + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(grdRecords, strLayoutFilePath, false);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
    }
}
