/*
 * Browses and maintains a three-level catalogue. A book is picked in a combo box, and its groups,
 * subgroups and positions appear in three linked banded grids. Picking a book calls RecordDisplay,
 * which reads the book and binds its groups, then calls the group focus handler; that fills the
 * subgroups and in turn calls the subgroup focus handler to fill the positions. Every add, edit
 * and delete first calls Read on the shared mclsBooks chain (Groups, SubGroups, Positions) to set
 * the current record, then opens a modal dialog on that same object or deletes through it, and
 * reloads the affected grid when the action succeeds. Context-menu layout items save, restore or
 * delete a per-user XML grid layout, chosen by the grid the menu was opened over.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using SDImages;
using ZallaFen;
using ZenlaVik.Tables;

namespace ZenlaVik {

	/// <summary>
	/// Editor window for the book, group, subgroup and position hierarchy; all data access goes
	/// through mclsBooks and its nested Groups, SubGroups and Positions objects.
	/// </summary>
	public class frmSpecifications : DevExpress.XtraEditors.XtraForm {

		#region Data

		/// <summary>
		/// Shared application settings; they supply the connection, user id, image list, colours,
		/// ini values, dialogs and the exception handler used throughout the form.
		/// </summary>
		AppSettings mclsAppSettings;
		/// <summary>
		/// mbEditmode mirrors the state set by DetailsSwitchEditMode; mbEditFlag backs IsModified,
		/// which CancelEdit checks when the form closes.
		/// </summary>
		bool mbEditmode, mbEditFlag;
		/// <summary>
		/// Single data object whose Read calls set the current book, group, subgroup or position;
		/// the dialogs and Delete calls work on whichever record was read last.
		/// </summary>
		Specification_Books mclsBooks;

		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private BarManager barManager1;
		private Bar bar2;
		private BarSubItem mnu_SpecificationBooks;
		private BarLargeButtonItem mnu_SpecificationBooks_New;
		private BarLargeButtonItem mnu_SpecificationBooks_Edit;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarLargeButtonItem mnu_SpecificationBooks_Delete;
		private PanelControl pnl_Main;
		private LabelControl labelControl1;
		/// <summary>
		/// Book selector; its SelectedValue is the book key passed to every Read, and its
		/// SelectedValueChanged event starts the grid refresh cascade.
		/// </summary>
		private ZallaFen.Controls.IO.SDComboBox pcmbBooks;
		private SplitContainerControl splitContainerControl1;
		private PanelControl panelGroups;
		private PanelControl panelSubGroups;
		private GridControl gridControlGroups;
		private AdvBandedGridView GridViewGroups;
		private SDGridBand gridBandGroups;
		private GridControl gridControlSubGroups;
		private AdvBandedGridView GridViewSubGroups;
		private SDGridBand gridBandSubGroups;
		private ContextMenuStrip contextMenuGroups;
		private ToolStripMenuItem cmnuGroups_New;
		private ToolStripMenuItem cmnuGroups_Edit;
		private ToolStripMenuItem cmnuGroups_Delete;
		private ContextMenuStrip contextMenuSubGroups;
		private ToolStripMenuItem cmnuSubGroups_New;
		private ToolStripMenuItem cmnuSubGroups_Edit;
		private ToolStripMenuItem cmnuSubGroups_Delete;
		private SplitContainerControl splitContainerControl2;
		private PanelControl panelPositions;
		private GridControl gridControlPositions;
		private AdvBandedGridView GridViewPositions;
		private SDGridBand gridBandPositions;
		private ContextMenuStrip contextMenuPositions;
		private ToolStripMenuItem cmnuPositions_New;
		private ToolStripMenuItem cmnuPositions_Edit;
		private ToolStripMenuItem cmnuPositions_Delete;
		private BarLargeButtonItem mnu_ImportOenorm;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem cmnuPositions_SaveLayout;
		private ToolStripMenuItem cmnuPositions_RestoreLayout;
		private ToolStripMenuItem cmnuPositions_DeleteLayout;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem cmnuSubGroups_SaveLayout;
		private ToolStripMenuItem cmnuSubGroups_RestoreLayout;
		private ToolStripMenuItem cmnuSubGroups_DeleteLayout;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem cmnuGroups_SaveLayout;
		private ToolStripMenuItem cmnuGroups_RestoreLayout;
		private ToolStripMenuItem cmnuGroups_DeleteLayout;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructor / Destructor

		/// <summary>
		/// SetFormValues runs before InitializeComponent and SetupForm after it; the books object
		/// is then built on the app's connection and given the current user id.
		/// </summary>
		public frmSpecifications(AppSettings clsX) {
			this.mclsAppSettings = clsX;
			this.mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			this.mclsAppSettings.SetupForm(this);
			this.mclsBooks = new Specification_Books(this.mclsAppSettings.Connection);
			this.mclsBooks.UserId = this.mclsAppSettings.UserId;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Wraps mbEditFlag; DetailsUpdate clears it and CancelEdit reads it to decide whether to
		/// ask about saving.
		/// </summary>
		private bool IsModified {
			get {
				return this.mbEditFlag;
			}
			set {
				this.mbEditFlag = value;
			}
		}

		#endregion

		#region Component Designer Stuff...

		/// <summary>
		/// Designer-generated layout and event wiring. All nine layout menu items share
		/// cmnItem_Click, which dispatches on the item's Text, so the captions "Layout speichern",
		/// "Layout wiederherstellen" and "Layout löschen" set here must match the switch cases
		/// there exactly.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.mnu_SpecificationBooks = new DevExpress.XtraBars.BarSubItem();
			this.mnu_SpecificationBooks_New = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnu_SpecificationBooks_Edit = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnu_SpecificationBooks_Delete = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnu_ImportOenorm = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.pnl_Main = new DevExpress.XtraEditors.PanelControl();
			this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.panelGroups = new DevExpress.XtraEditors.PanelControl();
			this.gridControlGroups = new DevExpress.XtraGrid.GridControl();
			this.GridViewGroups = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.gridBandGroups = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.panelSubGroups = new DevExpress.XtraEditors.PanelControl();
			this.gridControlSubGroups = new DevExpress.XtraGrid.GridControl();
			this.GridViewSubGroups = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.gridBandSubGroups = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.panelPositions = new DevExpress.XtraEditors.PanelControl();
			this.gridControlPositions = new DevExpress.XtraGrid.GridControl();
			this.GridViewPositions = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.gridBandPositions = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.pcmbBooks = new ZallaFen.Controls.IO.SDComboBox();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.contextMenuGroups = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmnuGroups_New = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuGroups_Edit = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuGroups_Delete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.cmnuGroups_SaveLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuGroups_RestoreLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuGroups_DeleteLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuSubGroups = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmnuSubGroups_New = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuSubGroups_Edit = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuSubGroups_Delete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cmnuSubGroups_SaveLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuSubGroups_RestoreLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuSubGroups_DeleteLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuPositions = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmnuPositions_New = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuPositions_Edit = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuPositions_Delete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cmnuPositions_SaveLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuPositions_RestoreLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.cmnuPositions_DeleteLayout = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnl_Main)).BeginInit();
			this.pnl_Main.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
			this.splitContainerControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelGroups)).BeginInit();
			this.panelGroups.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSubGroups)).BeginInit();
			this.panelSubGroups.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlSubGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewSubGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelPositions)).BeginInit();
			this.panelPositions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlPositions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewPositions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbBooks.Properties)).BeginInit();
			this.contextMenuGroups.SuspendLayout();
			this.contextMenuSubGroups.SuspendLayout();
			this.contextMenuPositions.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(612, 487);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem1.Text = "Abbrechen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnCancel.SuperTip = superToolTip1;
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(566, 487);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem2.Text = "Übernehmen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnCheck.SuperTip = superToolTip2;
			this.btnCheck.TabIndex = 12;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnu_SpecificationBooks,
            this.mnu_SpecificationBooks_New,
            this.mnu_SpecificationBooks_Edit,
            this.mnu_SpecificationBooks_Delete,
            this.mnu_ImportOenorm});
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 6;
			// 
			// bar2
			// 
			this.bar2.Appearance.Options.UseFont = true;
			this.bar2.BarName = "Main menu";
			this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnu_SpecificationBooks)});
			this.bar2.OptionsBar.AllowQuickCustomization = false;
			this.bar2.OptionsBar.DisableClose = true;
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
			this.bar2.Text = "Main menu";
			// 
			// mnu_SpecificationBooks
			// 
			this.mnu_SpecificationBooks.Caption = "Leistungsbücher";
			this.mnu_SpecificationBooks.Id = 0;
			this.mnu_SpecificationBooks.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnu_SpecificationBooks_New),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnu_SpecificationBooks_Edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnu_SpecificationBooks_Delete),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnu_ImportOenorm, true)});
			this.mnu_SpecificationBooks.Name = "mnu_SpecificationBooks";
			// 
			// mnu_SpecificationBooks_New
			// 
			this.mnu_SpecificationBooks_New.Appearance.Options.UseFont = true;
			this.mnu_SpecificationBooks_New.Caption = "Neues Leistungsbuch";
			this.mnu_SpecificationBooks_New.Id = 2;
			this.mnu_SpecificationBooks_New.Name = "mnu_SpecificationBooks_New";
			this.mnu_SpecificationBooks_New.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnu_SpecificationBooks_New_ItemClick);
			// 
			// mnu_SpecificationBooks_Edit
			// 
			this.mnu_SpecificationBooks_Edit.Appearance.Options.UseFont = true;
			this.mnu_SpecificationBooks_Edit.Caption = "Leistungsbuch bearbeiten";
			this.mnu_SpecificationBooks_Edit.Id = 3;
			this.mnu_SpecificationBooks_Edit.Name = "mnu_SpecificationBooks_Edit";
			this.mnu_SpecificationBooks_Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnu_SpecificationBooks_Edit_ItemClick);
			// 
			// mnu_SpecificationBooks_Delete
			// 
			this.mnu_SpecificationBooks_Delete.Appearance.Options.UseFont = true;
			this.mnu_SpecificationBooks_Delete.Caption = "Leistungsbuch löschen";
			this.mnu_SpecificationBooks_Delete.Id = 4;
			this.mnu_SpecificationBooks_Delete.Name = "mnu_SpecificationBooks_Delete";
			this.mnu_SpecificationBooks_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnu_SpecificationBooks_Delete_ItemClick);
			// 
			// mnu_ImportOenorm
			// 
			this.mnu_ImportOenorm.Appearance.Options.UseFont = true;
			this.mnu_ImportOenorm.Caption = "Önorm A2063 in aktuelles Leistungsbuch importieren";
			this.mnu_ImportOenorm.Id = 5;
			this.mnu_ImportOenorm.Name = "mnu_ImportOenorm";
			this.mnu_ImportOenorm.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnu_ImportOenorm_ItemClick);
			// 
			// pnl_Main
			// 
			this.pnl_Main.Controls.Add(this.splitContainerControl2);
			this.pnl_Main.Controls.Add(this.pcmbBooks);
			this.pnl_Main.Controls.Add(this.labelControl1);
			this.pnl_Main.Controls.Add(this.btnCancel);
			this.pnl_Main.Controls.Add(this.btnCheck);
			this.pnl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnl_Main.Location = new System.Drawing.Point(0, 24);
			this.pnl_Main.Name = "pnl_Main";
			this.pnl_Main.Size = new System.Drawing.Size(656, 531);
			this.pnl_Main.TabIndex = 18;
			// 
			// splitContainerControl2
			// 
			this.splitContainerControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainerControl2.Horizontal = false;
			this.splitContainerControl2.Location = new System.Drawing.Point(4, 34);
			this.splitContainerControl2.Name = "splitContainerControl2";
			// 
			// splitContainerControl2.Panel1
			// 
			this.splitContainerControl2.Panel1.Controls.Add(this.splitContainerControl1);
			this.splitContainerControl2.Panel1.Text = "Panel1";
			// 
			// splitContainerControl2.Panel2
			// 
			this.splitContainerControl2.Panel2.Controls.Add(this.panelPositions);
			this.splitContainerControl2.Panel2.Text = "Panel2";
			this.splitContainerControl2.Size = new System.Drawing.Size(648, 447);
			this.splitContainerControl2.SplitterPosition = 215;
			this.splitContainerControl2.TabIndex = 20;
			this.splitContainerControl2.Text = "splitContainerControl2";
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl1.Name = "splitContainerControl1";
			// 
			// splitContainerControl1.Panel1
			// 
			this.splitContainerControl1.Panel1.Controls.Add(this.panelGroups);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			// 
			// splitContainerControl1.Panel2
			// 
			this.splitContainerControl1.Panel2.Controls.Add(this.panelSubGroups);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.Size = new System.Drawing.Size(648, 215);
			this.splitContainerControl1.SplitterPosition = 316;
			this.splitContainerControl1.TabIndex = 19;
			this.splitContainerControl1.Text = "splitContainerControl1";
			// 
			// panelGroups
			// 
			this.panelGroups.Controls.Add(this.gridControlGroups);
			this.panelGroups.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGroups.Location = new System.Drawing.Point(0, 0);
			this.panelGroups.Name = "panelGroups";
			this.panelGroups.Size = new System.Drawing.Size(316, 215);
			this.panelGroups.TabIndex = 0;
			// 
			// gridControlGroups
			// 
			this.gridControlGroups.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlGroups.Location = new System.Drawing.Point(2, 2);
			this.gridControlGroups.MainView = this.GridViewGroups;
			this.gridControlGroups.MenuManager = this.barManager1;
			this.gridControlGroups.Name = "gridControlGroups";
			this.gridControlGroups.Size = new System.Drawing.Size(312, 211);
			this.gridControlGroups.TabIndex = 17;
			this.gridControlGroups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewGroups});
			this.gridControlGroups.DoubleClick += new System.EventHandler(this.gridControlGroups_DoubleClick);
			// 
			// GridViewGroups
			// 
			this.GridViewGroups.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandGroups});
			this.GridViewGroups.GridControl = this.gridControlGroups;
			this.GridViewGroups.Name = "GridViewGroups";
			this.GridViewGroups.OptionsView.ShowGroupPanel = false;
			this.GridViewGroups.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridViewGroups_CustomDrawGroupRow);
			this.GridViewGroups.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridViewGroups_ShowGridMenu);
			this.GridViewGroups.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridViewGroups_FocusedRowChanged);
			// 
			// gridBandGroups
			// 
			this.gridBandGroups.Caption = "Leistungsgruppen";
			this.gridBandGroups.Name = "gridBandGroups";
			this.gridBandGroups.Width = 125;
			// 
			// panelSubGroups
			// 
			this.panelSubGroups.Controls.Add(this.gridControlSubGroups);
			this.panelSubGroups.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSubGroups.Location = new System.Drawing.Point(0, 0);
			this.panelSubGroups.Name = "panelSubGroups";
			this.panelSubGroups.Size = new System.Drawing.Size(326, 215);
			this.panelSubGroups.TabIndex = 0;
			// 
			// gridControlSubGroups
			// 
			this.gridControlSubGroups.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlSubGroups.Location = new System.Drawing.Point(2, 2);
			this.gridControlSubGroups.MainView = this.GridViewSubGroups;
			this.gridControlSubGroups.MenuManager = this.barManager1;
			this.gridControlSubGroups.Name = "gridControlSubGroups";
			this.gridControlSubGroups.Size = new System.Drawing.Size(322, 211);
			this.gridControlSubGroups.TabIndex = 1;
			this.gridControlSubGroups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewSubGroups});
			this.gridControlSubGroups.DoubleClick += new System.EventHandler(this.gridControlSubGroups_DoubleClick);
			// 
			// GridViewSubGroups
			// 
			this.GridViewSubGroups.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandSubGroups});
			this.GridViewSubGroups.GridControl = this.gridControlSubGroups;
			this.GridViewSubGroups.Name = "GridViewSubGroups";
			this.GridViewSubGroups.OptionsView.ShowGroupPanel = false;
			this.GridViewSubGroups.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridViewSubGroups_CustomDrawGroupRow);
			this.GridViewSubGroups.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridViewSubGroups_ShowGridMenu);
			this.GridViewSubGroups.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridViewSubGroups_FocusedRowChanged);
			// 
			// gridBandSubGroups
			// 
			this.gridBandSubGroups.Caption = "Unterleistungsgruppen";
			this.gridBandSubGroups.Name = "gridBandSubGroups";
			this.gridBandSubGroups.Width = 190;
			// 
			// panelPositions
			// 
			this.panelPositions.Controls.Add(this.gridControlPositions);
			this.panelPositions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelPositions.Location = new System.Drawing.Point(0, 0);
			this.panelPositions.Name = "panelPositions";
			this.panelPositions.Size = new System.Drawing.Size(648, 226);
			this.panelPositions.TabIndex = 0;
			// 
			// gridControlPositions
			// 
			this.gridControlPositions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlPositions.Location = new System.Drawing.Point(2, 2);
			this.gridControlPositions.MainView = this.GridViewPositions;
			this.gridControlPositions.MenuManager = this.barManager1;
			this.gridControlPositions.Name = "gridControlPositions";
			this.gridControlPositions.Size = new System.Drawing.Size(644, 222);
			this.gridControlPositions.TabIndex = 0;
			this.gridControlPositions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewPositions});
			this.gridControlPositions.DoubleClick += new System.EventHandler(this.gridControlPositions_DoubleClick);
			// 
			// GridViewPositions
			// 
			this.GridViewPositions.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandPositions});
			this.GridViewPositions.GridControl = this.gridControlPositions;
			this.GridViewPositions.Name = "GridViewPositions";
			this.GridViewPositions.OptionsView.ShowGroupPanel = false;
			this.GridViewPositions.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridViewPositions_CustomDrawGroupRow);
			this.GridViewPositions.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridViewPositions_ShowGridMenu);
			// 
			// gridBandPositions
			// 
			this.gridBandPositions.Caption = "Leistungspositionen";
			this.gridBandPositions.Name = "gridBandPositions";
			this.gridBandPositions.Width = 222;
			// 
			// pcmbBooks
			// 
			this.pcmbBooks.DataField = "";
			this.pcmbBooks.DataSource = null;
			this.pcmbBooks.DisplayMember = "";
			this.pcmbBooks.EditValueAsSelected = false;
			this.pcmbBooks.Location = new System.Drawing.Point(102, 9);
			this.pcmbBooks.MaxLength = 0;
			this.pcmbBooks.MenuManager = this.barManager1;
			this.pcmbBooks.Name = "pcmbBooks";
			this.pcmbBooks.Properties.Appearance.Options.UseFont = true;
			this.pcmbBooks.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
						new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pcmbBooks.ReadOnly = false;
			this.pcmbBooks.Size = new System.Drawing.Size(197, 21);
			this.pcmbBooks.TabIndex = 16;
			this.pcmbBooks.TypeCode = 0;
			this.pcmbBooks.ValueMember = "";
			this.pcmbBooks.SelectedValueChanged += new System.EventHandler(this.pcmbBooks_SelectedValueChanged);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(11, 11);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(78, 14);
			this.labelControl1.TabIndex = 15;
			this.labelControl1.Text = "Leistungsbuch";
			// 
			// contextMenuGroups
			// 
			this.contextMenuGroups.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuGroups_New,
            this.cmnuGroups_Edit,
            this.cmnuGroups_Delete,
            this.toolStripSeparator3,
            this.cmnuGroups_SaveLayout,
            this.cmnuGroups_RestoreLayout,
            this.cmnuGroups_DeleteLayout});
			this.contextMenuGroups.Name = "contextMenuGroups";
			this.contextMenuGroups.Size = new System.Drawing.Size(222, 142);
			this.contextMenuGroups.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuGroups_Opening);
			// 
			// cmnuGroups_New
			// 
			this.cmnuGroups_New.Name = "cmnuGroups_New";
			this.cmnuGroups_New.Size = new System.Drawing.Size(221, 22);
			this.cmnuGroups_New.Text = "neue Leistungsgruppe";
			this.cmnuGroups_New.Click += new System.EventHandler(this.cmnuGroups_New_Click);
			// 
			// cmnuGroups_Edit
			// 
			this.cmnuGroups_Edit.Name = "cmnuGroups_Edit";
			this.cmnuGroups_Edit.Size = new System.Drawing.Size(221, 22);
			this.cmnuGroups_Edit.Text = "Leistungsgruppe bearbeiten";
			this.cmnuGroups_Edit.Click += new System.EventHandler(this.cmnuGroups_Edit_Click);
			// 
			// cmnuGroups_Delete
			// 
			this.cmnuGroups_Delete.Name = "cmnuGroups_Delete";
			this.cmnuGroups_Delete.Size = new System.Drawing.Size(221, 22);
			this.cmnuGroups_Delete.Text = "Leistungsgruppe löschen";
			this.cmnuGroups_Delete.Click += new System.EventHandler(this.cmnuGroups_Delete_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(218, 6);
			// 
			// cmnuGroups_SaveLayout
			// 
			this.cmnuGroups_SaveLayout.Name = "cmnuGroups_SaveLayout";
			this.cmnuGroups_SaveLayout.Size = new System.Drawing.Size(221, 22);
			this.cmnuGroups_SaveLayout.Text = "Layout speichern";
			this.cmnuGroups_SaveLayout.Click += new System.EventHandler(this.cmnItem_Click);
			// 
			// cmnuGroups_RestoreLayout
			// 
			this.cmnuGroups_RestoreLayout.Name = "cmnuGroups_RestoreLayout";
			this.cmnuGroups_RestoreLayout.Size = new System.Drawing.Size(221, 22);
			this.cmnuGroups_RestoreLayout.Text = "Layout wiederherstellen";
			this.cmnuGroups_RestoreLayout.Click += new System.EventHandler(this.cmnItem_Click);
			// 
			// cmnuGroups_DeleteLayout
			// 
			this.cmnuGroups_DeleteLayout.Name = "cmnuGroups_DeleteLayout";
			this.cmnuGroups_DeleteLayout.Size = new System.Drawing.Size(221, 22);
			this.cmnuGroups_DeleteLayout.Text = "Layout löschen";
			this.cmnuGroups_DeleteLayout.Click += new System.EventHandler(this.cmnItem_Click);
			// 
			// contextMenuSubGroups
			// 
			this.contextMenuSubGroups.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuSubGroups_New,
            this.cmnuSubGroups_Edit,
            this.cmnuSubGroups_Delete,
            this.toolStripSeparator2,
            this.cmnuSubGroups_SaveLayout,
            this.cmnuSubGroups_RestoreLayout,
            this.cmnuSubGroups_DeleteLayout});
			this.contextMenuSubGroups.Name = "contextMenuSubGroups";
			this.contextMenuSubGroups.Size = new System.Drawing.Size(248, 142);
			this.contextMenuSubGroups.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuSubGroups_Opening);
			// 
			// cmnuSubGroups_New
			// 
			this.cmnuSubGroups_New.Name = "cmnuSubGroups_New";
			this.cmnuSubGroups_New.Size = new System.Drawing.Size(247, 22);
			this.cmnuSubGroups_New.Text = "neue Unterleistungsgruppe";
			this.cmnuSubGroups_New.Click += new System.EventHandler(this.cmnuSubGroups_New_Click);
			// 
			// cmnuSubGroups_Edit
			// 
			this.cmnuSubGroups_Edit.Name = "cmnuSubGroups_Edit";
			this.cmnuSubGroups_Edit.Size = new System.Drawing.Size(247, 22);
			this.cmnuSubGroups_Edit.Text = "Unterleistungsgruppe bearbeiten";
			this.cmnuSubGroups_Edit.Click += new System.EventHandler(this.cmnuSubGroups_Edit_Click);
			// 
			// cmnuSubGroups_Delete
			// 
			this.cmnuSubGroups_Delete.Name = "cmnuSubGroups_Delete";
			this.cmnuSubGroups_Delete.Size = new System.Drawing.Size(247, 22);
			this.cmnuSubGroups_Delete.Text = "Unterleistungsgruppe löschen";
			this.cmnuSubGroups_Delete.Click += new System.EventHandler(this.cmnuSubGroups_Delete_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(244, 6);
			// 
			// cmnuSubGroups_SaveLayout
			// 
			this.cmnuSubGroups_SaveLayout.Name = "cmnuSubGroups_SaveLayout";
			this.cmnuSubGroups_SaveLayout.Size = new System.Drawing.Size(247, 22);
			this.cmnuSubGroups_SaveLayout.Text = "Layout speichern";
			this.cmnuSubGroups_SaveLayout.Click += new System.EventHandler(this.cmnItem_Click);
			// 
			// cmnuSubGroups_RestoreLayout
			// 
			this.cmnuSubGroups_RestoreLayout.Name = "cmnuSubGroups_RestoreLayout";
			this.cmnuSubGroups_RestoreLayout.Size = new System.Drawing.Size(247, 22);
			this.cmnuSubGroups_RestoreLayout.Text = "Layout wiederherstellen";
			this.cmnuSubGroups_RestoreLayout.Click += new System.EventHandler(this.cmnItem_Click);
			// 
			// cmnuSubGroups_DeleteLayout
			// 
			this.cmnuSubGroups_DeleteLayout.Name = "cmnuSubGroups_DeleteLayout";
			this.cmnuSubGroups_DeleteLayout.Size = new System.Drawing.Size(247, 22);
			this.cmnuSubGroups_DeleteLayout.Text = "Layout löschen";
			this.cmnuSubGroups_DeleteLayout.Click += new System.EventHandler(this.cmnItem_Click);
			// 
			// contextMenuPositions
			// 
			this.contextMenuPositions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuPositions_New,
            this.cmnuPositions_Edit,
            this.cmnuPositions_Delete,
            this.toolStripSeparator1,
            this.cmnuPositions_SaveLayout,
            this.cmnuPositions_RestoreLayout,
            this.cmnuPositions_DeleteLayout});
			this.contextMenuPositions.Name = "contextMenuPositions";
			this.contextMenuPositions.Size = new System.Drawing.Size(200, 142);
			this.contextMenuPositions.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuPositions_Opening);
			// 
			// cmnuPositions_New
			// 
			this.cmnuPositions_New.Name = "cmnuPositions_New";
			this.cmnuPositions_New.Size = new System.Drawing.Size(199, 22);
			this.cmnuPositions_New.Text = "neue Position";
			this.cmnuPositions_New.Click += new System.EventHandler(this.cmnuPositions_New_Click);
			// 
			// cmnuPositions_Edit
			// 
			this.cmnuPositions_Edit.Name = "cmnuPositions_Edit";
			this.cmnuPositions_Edit.Size = new System.Drawing.Size(199, 22);
			this.cmnuPositions_Edit.Text = "Position bearbeiten";
			this.cmnuPositions_Edit.Click += new System.EventHandler(this.cmnuPositions_Edit_Click);
			// 
			// cmnuPositions_Delete
			// 
			this.cmnuPositions_Delete.Name = "cmnuPositions_Delete";
			this.cmnuPositions_Delete.Size = new System.Drawing.Size(199, 22);
			this.cmnuPositions_Delete.Text = "Position löschen";
			this.cmnuPositions_Delete.Click += new System.EventHandler(this.cmnuPositions_Delete_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(196, 6);
			// 
			// cmnuPositions_SaveLayout
			// 
			this.cmnuPositions_SaveLayout.Name = "cmnuPositions_SaveLayout";
			this.cmnuPositions_SaveLayout.Size = new System.Drawing.Size(199, 22);
			this.cmnuPositions_SaveLayout.Text = "Layout speichern";
			this.cmnuPositions_SaveLayout.Click += new System.EventHandler(this.cmnItem_Click);
			// 
			// cmnuPositions_RestoreLayout
			// 
			this.cmnuPositions_RestoreLayout.Name = "cmnuPositions_RestoreLayout";
			this.cmnuPositions_RestoreLayout.Size = new System.Drawing.Size(199, 22);
			this.cmnuPositions_RestoreLayout.Text = "Layout wiederherstellen";
			this.cmnuPositions_RestoreLayout.Click += new System.EventHandler(this.cmnItem_Click);
			// 
			// cmnuPositions_DeleteLayout
			// 
			this.cmnuPositions_DeleteLayout.Name = "cmnuPositions_DeleteLayout";
			this.cmnuPositions_DeleteLayout.Size = new System.Drawing.Size(199, 22);
			this.cmnuPositions_DeleteLayout.Text = "Layout löschen";
			this.cmnuPositions_DeleteLayout.Click += new System.EventHandler(this.cmnItem_Click);
			// 
			// frmSpecifications
			// 
			this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseForeColor = true;
			this.ClientSize = new System.Drawing.Size(656, 555);
			this.Controls.Add(this.pnl_Main);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "frmSpecifications";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Leistungsstamm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSpecifications_Closing);
			this.Load += new System.EventHandler(this.frmSpecifications_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSpecifications_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSpecifications_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnl_Main)).EndInit();
			this.pnl_Main.ResumeLayout(false);
			this.pnl_Main.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
			this.splitContainerControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelGroups)).EndInit();
			this.panelGroups.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSubGroups)).EndInit();
			this.panelSubGroups.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlSubGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewSubGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelPositions)).EndInit();
			this.panelPositions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlPositions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridViewPositions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcmbBooks.Properties)).EndInit();
			this.contextMenuGroups.ResumeLayout(false);
			this.contextMenuSubGroups.ResumeLayout(false);
			this.contextMenuPositions.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Escape closes the form, which goes through frmSpecifications_Closing and CancelEdit.
		/// Ctrl+F opens the filter search on whichever of the three grids has focus. Any exception
		/// here is swallowed without a message.
		/// </summary>
		private void frmSpecifications_KeyDown(object sender, KeyEventArgs e) {
			try {

				if (e.KeyCode == Keys.Escape) {
					e.Handled = true;
					this.Close();
				}

				#region Suche

				if (e.Control && e.KeyCode == Keys.F) {

					#region Groups
					if (this.gridControlGroups.Focused) {
						SDGridHelper.FilterSearch(this.gridControlGroups);
						e.Handled = true;
					}
					#endregion

					#region Positions
					if (this.gridControlPositions.Focused) {
						SDGridHelper.FilterSearch(this.gridControlPositions);
						e.Handled = true;
					}
					#endregion

					#region SubGroups
					if (this.gridControlSubGroups.Focused) {
						SDGridHelper.FilterSearch(this.gridControlSubGroups);
						e.Handled = true;
					}
					#endregion

				}

				#endregion

			} catch {

			}
		}

		/// <summary>
		/// Startup order matters: the combo is filled, the menus and grid columns are built and the
		/// fonts are set before a book is selected, so the selection's refresh binds data to grids
		/// that already have their columns.
		/// </summary>
		private void frmSpecifications_Load(object sender, EventArgs e) {
			
			try {

				// When the licence check returns false, Close is requested for the form.
				if (this.mclsAppSettings.DemoLicenceHandler("Leistungsstamm") == false) {
					this.Close();
				}
				
				this.mclsBooks.FillListControl(this.pcmbBooks);
				this.SetupContextMenues();
				this.SetupGrids();
				SDGridHelper.SetFont(this.gridControlGroups, GlobalSettings.WinFormsDefaultFontName);
				SDGridHelper.SetFont(this.gridControlPositions, GlobalSettings.WinFormsDefaultFontName);
				SDGridHelper.SetFont(this.gridControlSubGroups, GlobalSettings.WinFormsDefaultFontName);

				// With no books in the table, no index is selected, so no refresh runs and all
				// three grids stay unbound.
				if (this.mclsBooks.Count() > 0) {
					this.pcmbBooks.SelectedIndex = 0;
				}

				// Starts in non-edit mode, which disables btnCheck, and with the modified flag
				// cleared.
				this.DetailsSwitchEditMode(false);
				this.IsModified = false;

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Shows the help page for this form; Handled stops the event from bubbling to parent
		/// controls.
		/// </summary>
		private void frmSpecifications_HelpRequested(object sender, HelpEventArgs hlpevent) {

			AppRoutines.DisplayHelp(this, "Stamm_Leistungen.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Closing is cancelled only when CancelEdit returns false, that is when the user dismisses
		/// the save-changes prompt with something other than Yes or No.
		/// </summary>
		private void frmSpecifications_Closing(object sender, CancelEventArgs e) {

			e.Cancel = !this.CancelEdit();
		}

		/// <summary>
		/// Closes only when DetailsUpdate reports success; otherwise the form stays open.
		/// </summary>
		private void btnCheck_Click(object sender, EventArgs e) {

			if (this.DetailsUpdate()) {
				this.Close();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			this.Close();
		}

		private void mnu_SpecificationBooks_New_ItemClick(object sender, ItemClickEventArgs e) {
			this.RecordAdd();
		}

		private void mnu_SpecificationBooks_Delete_ItemClick(object sender, ItemClickEventArgs e) {
			this.RecordDelete();
		}

		private void mnu_SpecificationBooks_Edit_ItemClick(object sender, ItemClickEventArgs e) {
			this.RecordEdit();
		}

		/// <summary>
		/// Entry point of the refresh cascade: book, then groups, subgroups and positions.
		/// </summary>
		private void pcmbBooks_SelectedValueChanged(object sender, EventArgs e) {
			this.RecordDisplay();
		}

		private void cmnuGroups_New_Click(object sender, EventArgs e) {
			this.AddGroup();
		}

		private void cmnuGroups_Edit_Click(object sender, EventArgs e) {
			this.EditGroup();
		}

		private void cmnuGroups_Delete_Click(object sender, EventArgs e) {
			this.DeleteGroup();
		}

		private void cmnuSubGroups_New_Click(object sender, EventArgs e) {
			this.AddSubGroup();
		}

		private void cmnuSubGroups_Edit_Click(object sender, EventArgs e) {
			this.EditSubGroup();
		}

		private void cmnuSubGroups_Delete_Click(object sender, EventArgs e) {
			this.DeleteSubGroup();
		}

		private void cmnuPositions_New_Click(object sender, EventArgs e) {
			this.AddPosition();
		}

		/// <summary>
		/// Shared handler for every layout item. The item's Owner is the context menu, and its
		/// SourceControl is the grid the menu was shown over, because the ShowGridMenu handlers
		/// pass that grid to Show. The file name combines grid name, form name and user id; for
		/// user 7 on the groups grid it is AppPath +
		/// "Layout\gridControlGroups_frmSpecifications_7.xml". Deleting a file that does not exist
		/// does nothing.
		/// </summary>
		private void cmnItem_Click(object sender, EventArgs e) {

			try {

				ToolStripItem cmnuItem = (ToolStripItem)sender;
				GridControl grd = (GridControl)((ContextMenuStrip)cmnuItem.Owner).SourceControl;
				string strForm = grd.FindForm().Name.ToString();
				string strPath = AppSettings.AppPath + "Layout\\" + grd.Name + "_" + strForm + "_" + this.mclsAppSettings.UserId + ".xml";

				switch (cmnuItem.Text) {
					case "Layout speichern":
						AppRoutines.SaveGridLayout(grd, strPath);
						break;
					case "Layout wiederherstellen":
						AppRoutines.RestoreGridLayout(grd, strPath, true);
						break;
					case "Layout löschen":
						if (System.IO.File.Exists(strPath)) System.IO.File.Delete(strPath);
						break;
					default:
						break;
				}
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void cmnuPositions_Edit_Click(object sender, EventArgs e) {
			this.EditPosition();
		}

		private void cmnuPositions_Delete_Click(object sender, EventArgs e) {
			this.DeletePosition();
		}

		/// <summary>
		/// Resets the group menu on each opening. Items whose Name contains "Layout" are always
		/// enabled and all others start disabled. New needs a selected book; Edit and Delete also
		/// need a focused group row.
		/// </summary>
		private void contextMenuGroups_Opening(object sender, CancelEventArgs e) {

			try {

				for (int idx = 0; idx < this.contextMenuGroups.Items.Count; idx++) {
					if (this.contextMenuGroups.Items[idx].Name.Contains("Layout") == false) {
						this.contextMenuGroups.Items[idx].Enabled = false;
					} else {
						this.contextMenuGroups.Items[idx].Enabled = true;
					}
				}

				if (this.pcmbBooks.SelectedValue != null) {

					this.cmnuGroups_New.Enabled = true;

					if (this.GridViewGroups.GetFocusedRow() != null) {
						this.cmnuGroups_Edit.Enabled = true;
						this.cmnuGroups_Delete.Enabled = true;
					}
				}

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}

		}

		/// <summary>
		/// New needs a selected book and a focused group, because the new subgroup takes that
		/// group's number. Edit and Delete need only a focused subgroup row. The layout items are
		/// left as they are.
		/// </summary>
		private void contextMenuSubGroups_Opening(object sender, CancelEventArgs e) {

			try {

				this.cmnuSubGroups_New.Enabled = false;
				this.cmnuSubGroups_Edit.Enabled = false;
				this.cmnuSubGroups_Delete.Enabled = false;

				if (this.pcmbBooks.SelectedValue != null && this.GridViewGroups.GetFocusedRow() != null) {
					this.cmnuSubGroups_New.Enabled = true;
				}

				if (this.GridViewSubGroups.GetFocusedRow() != null) {
					this.cmnuSubGroups_Edit.Enabled = true;
					this.cmnuSubGroups_Delete.Enabled = true;
				}

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// New needs a focused subgroup; Edit and Delete need a focused position row. The layout
		/// items keep whatever Enabled state they already have.
		/// </summary>
		private void contextMenuPositions_Opening(object sender, CancelEventArgs e) {
			
			try {

				this.cmnuPositions_Delete.Enabled = false;
				this.cmnuPositions_Edit.Enabled = false;
				this.cmnuPositions_New.Enabled = false;

				if (this.GridViewSubGroups.GetFocusedRow() != null) {
					this.cmnuPositions_New.Enabled = true;
				}

				if (this.GridViewPositions.GetFocusedRow() != null) {
					this.cmnuPositions_Delete.Enabled = true;
					this.cmnuPositions_Edit.Enabled = true;
				}

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}

		}

		/// <summary>
		/// Replaces the grid's menu with the form's own menu for row and user menu types only, and
		/// only once a book is selected; for other menu types this handler does nothing.
		/// </summary>
		private void GridViewGroups_ShowGridMenu(object sender, GridMenuEventArgs e) {
			
			try {
				if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User) {
					if (this.pcmbBooks.SelectedValue != null) {
						this.contextMenuGroups.Show(this.gridControlGroups, e.HitInfo.HitPoint);
					}
				}
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// The subgroup menu appears only when both a book and a group are selected, matching the
		/// parent context AddSubGroup needs.
		/// </summary>
		private void GridViewSubGroups_ShowGridMenu(object sender, GridMenuEventArgs e) {

			try {
				if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User) {
					if (this.pcmbBooks.SelectedValue != null && this.GridViewGroups.GetFocusedRow() != null) {
						this.contextMenuSubGroups.Show(this.gridControlSubGroups, e.HitInfo.HitPoint);
					}
				}
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// The position menu requires the whole chain (book, group and subgroup) to be selected,
		/// because each position action reads all of these keys.
		/// </summary>
		private void GridViewPositions_ShowGridMenu(object sender, GridMenuEventArgs e) {

			try {
				if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User) {
					if (this.pcmbBooks.SelectedValue != null && this.GridViewGroups.GetFocusedRow() != null && this.GridViewSubGroups.GetFocusedRow() != null) {
						this.contextMenuPositions.Show(this.gridControlPositions, e.HitInfo.HitPoint);
					}
				}
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Reads GroupNumber from the focused row, reloads the subgroups, and then calls the
		/// subgroup handler directly so that the positions follow the subgroup row focused after
		/// rebinding. The event arguments passed on are not used by that handler. With no focused
		/// group, both child grids are unbound.
		/// </summary>
		private void GridViewGroups_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
			
			try {

				if (this.GridViewGroups.GetFocusedRow() != null) {

					string sGroupId = this.GridViewGroups.GetFocusedRowCellValue("GroupNumber").ToString();
					this.FillGridSubGroups(sGroupId);
					this.GridViewSubGroups_FocusedRowChanged(sender, new FocusedRowChangedEventArgs(e.PrevFocusedRowHandle, e.FocusedRowHandle));

				} else {
					this.gridControlSubGroups.BeginUpdate();
					this.gridControlSubGroups.DataSource = null;
					this.gridControlSubGroups.EndUpdate();
					this.gridControlPositions.BeginUpdate();
					this.gridControlPositions.DataSource = null;
					this.gridControlPositions.EndUpdate();
				}

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Reloads positions for the focused subgroup, or unbinds the position grid when no
		/// subgroup row is focused.
		/// </summary>
		private void GridViewSubGroups_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {

			try {

				if (this.GridViewSubGroups.GetFocusedRow() != null) {

					string sSubGroupId = this.GridViewSubGroups.GetFocusedRowCellValue("SubGroupNumber").ToString();
					this.FillGridPositions(sSubGroupId);

				} else {
					this.gridControlPositions.BeginUpdate();
					this.gridControlPositions.DataSource = null;
					this.gridControlPositions.EndUpdate();
				}
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Double-clicking opens the edit dialog; EditGroup does nothing when no data row is
		/// focused, for example after a click on an empty area.
		/// </summary>
		private void gridControlGroups_DoubleClick(object sender, EventArgs e) {
			this.EditGroup();
		}

		private void gridControlSubGroups_DoubleClick(object sender, EventArgs e) {
			this.EditSubGroup();
		}

		private void gridControlPositions_DoubleClick(object sender, EventArgs e) {
			this.EditPosition();
		}

		private void mnu_ImportOenorm_ItemClick(object sender, ItemClickEventArgs e) {
			this.ImportOenorm();
		}

		/// <summary>
		/// Group rows read "caption (Anzahl = n)". When a column has no caption, its ToString is
		/// used instead. Grouping by Einheit over 3 rows gives "Einheit (Anzahl = 3)".
		/// GetChildRowCount counts direct children, so with nested grouping the count is the number
		/// of inner group rows.
		/// </summary>
		private void GridViewPositions_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e) {

			GridView view = sender as GridView;
			GridGroupRowInfo info = e.Info as GridGroupRowInfo;
			string caption = info.Column.Caption;
			
			if (string.IsNullOrEmpty(caption)) {
				caption = info.Column.ToString();
			}

			info.GroupText = string.Format("{0} (Anzahl = {1})", caption, view.GetChildRowCount(e.RowHandle));
		}

		/// <summary>
		/// Same group-row text as the positions grid, applied to the groups grid.
		/// </summary>
		private void GridViewGroups_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e) {

			GridView view = sender as GridView;
			GridGroupRowInfo info = e.Info as GridGroupRowInfo;
			string caption = info.Column.Caption;

			if (string.IsNullOrEmpty(caption)) {
				caption = info.Column.ToString();
			}

			info.GroupText = string.Format("{0} (Anzahl = {1})", caption, view.GetChildRowCount(e.RowHandle));
		}

		/// <summary>
		/// Same group-row text again, for the subgroups grid.
		/// </summary>
		private void GridViewSubGroups_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e) {

			GridView view = sender as GridView;
			GridGroupRowInfo info = e.Info as GridGroupRowInfo;
			string caption = info.Column.Caption;

			if (string.IsNullOrEmpty(caption)) {
				caption = info.Column.ToString();
			}

			info.GroupText = string.Format("{0} (Anzahl = {1})", caption, view.GetChildRowCount(e.RowHandle));
		}

		/// <summary>
		/// Replaces the standard form border painter with one drawn in the application's default
		/// WinForms font.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() {
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// Form values are written back to the ini settings on every Dispose call, whether or not
		/// disposing is true, before the designer components are released.
		/// </summary>
		protected override void Dispose(bool disposing) {

			this.mclsAppSettings.SetIniFormValues(this);
			if (disposing) {
				if (this.components != null) {
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region ContextMenubar Methods

		/// <summary>
		/// Resolves the image indexes once for the groups menu and the positions layout items, then
		/// copies them to the matching items in the other menus, so every menu shows the same icons
		/// for the same actions.
		/// </summary>
		private void SetupContextMenues() {

			#region General

			this.contextMenuGroups.ImageList = this.mclsAppSettings.ImageList16;
			this.contextMenuSubGroups.ImageList = this.mclsAppSettings.ImageList16;
			this.contextMenuPositions.ImageList = this.mclsAppSettings.ImageList16;
			#endregion

			#region Leistungsgruppen

			this.cmnuGroups_New.ImageIndex = ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 69);
			this.cmnuGroups_Edit.ImageIndex = ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 22);
			this.cmnuGroups_Delete.ImageIndex = ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 92);
			#endregion

			#region Unterleistungsgruppen

			this.cmnuSubGroups_New.ImageIndex = this.cmnuGroups_New.ImageIndex;
			this.cmnuSubGroups_Edit.ImageIndex = this.cmnuGroups_Edit.ImageIndex;
			this.cmnuSubGroups_Delete.ImageIndex = this.cmnuGroups_Delete.ImageIndex;
			#endregion

			#region Positionen

			this.cmnuPositions_New.ImageIndex = this.cmnuGroups_New.ImageIndex;
			this.cmnuPositions_Edit.ImageIndex = this.cmnuGroups_Edit.ImageIndex;
			this.cmnuPositions_Delete.ImageIndex = this.cmnuGroups_Delete.ImageIndex;
			this.cmnuPositions_SaveLayout.ImageIndex = ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 35);
			this.cmnuPositions_DeleteLayout.ImageIndex = ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 56);
			this.cmnuPositions_RestoreLayout.ImageIndex = ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 30);
			this.cmnuSubGroups_DeleteLayout.ImageIndex = this.cmnuPositions_DeleteLayout.ImageIndex;
			this.cmnuSubGroups_SaveLayout.ImageIndex = this.cmnuPositions_SaveLayout.ImageIndex;
			this.cmnuSubGroups_RestoreLayout.ImageIndex = this.cmnuPositions_RestoreLayout.ImageIndex;
			this.cmnuGroups_DeleteLayout.ImageIndex = this.cmnuPositions_DeleteLayout.ImageIndex;
			this.cmnuGroups_SaveLayout.ImageIndex = this.cmnuPositions_SaveLayout.ImageIndex;
			this.cmnuGroups_RestoreLayout.ImageIndex = this.cmnuPositions_RestoreLayout.ImageIndex;
			#endregion

		}

		#endregion

		#region Database Methods

		/// <summary>
		/// Import needs a selected book that Read can load. If Read fails, nothing happens. After
		/// the dialog closes, the grids are refreshed only when it reports OK.
		/// </summary>
		private void ImportOenorm() {

			try {

				bool OkClicked = false;
				string msg = "";

				if (this.pcmbBooks.SelectedValue == null) {
					msg = "Es wurde kein Leistungsbuch für den Import selektiert!" + Environment.NewLine + "Import wird abgebrochen.";
					mclsAppSettings.DisplayMessage(msg);
					return;
				}

				string sBookId = this.pcmbBooks.SelectedValue.ToString();
				if (this.mclsBooks.Read(sBookId)) {

					// If the book already has groups, the user must confirm that the imported
					// positions are appended; answering No aborts before the dialog opens.
					if (this.mclsBooks.Groups.Count(this.mclsBooks.ID.ToString()) > 0) {
						msg = "Zu diesem Leistungsbuch existieren bereits Positionen!" + Environment.NewLine + "Wollen Sie wirklich in dieses Buch importieren und die neuen Positionen anfügen?";
						if (this.mclsAppSettings.DisplayDialog(msg) == System.Windows.Forms.DialogResult.No) {
							return;
						}
					}

					// The import dialog receives the shared mclsBooks, positioned on the selected
					// book by the Read above.
					frmExchangeOenorm frm = new frmExchangeOenorm(this.mclsAppSettings, this.mclsBooks);
					frm.ShowDialog();
					OkClicked = frm.mbOkClicked;
					frm.Dispose();

					if (OkClicked == true) {
						this.RecordDisplay();
					}
				}

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Reloads the book list and selects the first entry if any exist, which fires
		/// SelectedValueChanged and refreshes the grids for that book.
		/// </summary>
		private void FillComboBooks() {

			this.mclsBooks.FillListControl(this.pcmbBooks);
			if (this.pcmbBooks.Properties.Items.Count > 0) {
				this.pcmbBooks.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Rebuilds all columns from scratch. Each column is added to its band and to its view, and
		/// each grid gets its own column instance. Every grid must keep the key column its handlers
		/// read with GetFocusedRowCellValue: GroupNumber in groups, SubGroupNumber in subgroups,
		/// PositionNumber in positions.
		/// </summary>
		private void SetupGrids() {

			try {

				GridViewGroups.BeginUpdate();
				GridViewSubGroups.BeginUpdate();
				GridViewPositions.BeginUpdate();
				GridViewGroups.Columns.Clear();
				GridViewSubGroups.Columns.Clear();
				GridViewPositions.Columns.Clear();
				gridBandGroups.Columns.Clear();
				gridBandSubGroups.Columns.Clear();
				gridBandPositions.Columns.Clear();

				// A new column object is created for each grid even when the field is the same,
				// because a grid column belongs to one view.
				BandedGridColumn col = AppRoutines.GetDefaultColumn("IdBook", "ID Leistungsbuch", false, 20);
				col.AppearanceCell.Options.UseTextOptions = true;
				col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				this.gridBandGroups.Columns.Add(col);
				this.GridViewGroups.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("IdBook", "ID Leistungsbuch", false, 20);
				col.AppearanceCell.Options.UseTextOptions = true;
				col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				this.gridBandSubGroups.Columns.Add(col);
				this.GridViewSubGroups.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("IdBook", "ID Leistungsbuch", false, 20);
				col.AppearanceCell.Options.UseTextOptions = true;
				col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				this.gridBandPositions.Columns.Add(col);
				this.GridViewPositions.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("GroupNumber", "Gruppennummer", true, 80);
				this.gridBandGroups.Columns.Add(col);
				this.GridViewGroups.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("GroupNumber", "Gruppennummer", false, 80);
				this.gridBandSubGroups.Columns.Add(col);
				this.GridViewSubGroups.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("GroupNumber", "Gruppennummer", false, 80);
				this.gridBandPositions.Columns.Add(col);
				this.GridViewPositions.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("SubGroupNumber", "Untergruppennummer", true, 80);
				this.gridBandSubGroups.Columns.Add(col);
				this.GridViewSubGroups.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("SubGroupNumber", "Untergruppennummer", false, 80);
				this.gridBandPositions.Columns.Add(col);
				this.GridViewPositions.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("PosNr", "Positionsnummer", true, 60);
				this.gridBandGroups.Columns.Add(col);
				this.GridViewGroups.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("PosNr", "Positionsnummer", true, 80);
				this.gridBandSubGroups.Columns.Add(col);
				this.GridViewSubGroups.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("PosNr", "Positionsnummer", true, 100);
				this.gridBandPositions.Columns.Add(col);
				this.GridViewPositions.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("PositionNumber", "Position", false, 60);
				this.gridBandPositions.Columns.Add(col);
				this.GridViewPositions.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 150);
				this.gridBandGroups.Columns.Add(col);
				this.GridViewGroups.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 170);
				this.gridBandSubGroups.Columns.Add(col);
				this.GridViewSubGroups.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 220);
				this.gridBandPositions.Columns.Add(col);
				this.GridViewPositions.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 150);
				this.gridBandGroups.Columns.Add(col);
				this.GridViewGroups.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", false, 150);
				this.gridBandSubGroups.Columns.Add(col);
				this.GridViewSubGroups.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", false, 150);
				this.gridBandPositions.Columns.Add(col);
				this.GridViewPositions.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("Quantity", "Menge", true, 80);
				this.gridBandPositions.Columns.Add(col);
				this.GridViewPositions.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("Measure", "Einheit", true, 60);
				this.gridBandPositions.Columns.Add(col);
				this.GridViewPositions.Columns.Add(col);

				#region Preisdarstellung

				// "{0:c2}" shows the price as currency with two decimals in the current culture,
				// so 12.5 appears as 12.50 with the culture's currency symbol; the cell background
				// comes from the settings colour.
				col = AppRoutines.GetDefaultColumn("PiecePricePurchase", "Einzelpreis EK", true, 60);
				col.DisplayFormat.FormatType = FormatType.Custom;
				col.DisplayFormat.FormatString = "{0:c2}";
				col.AppearanceCell.BackColor = this.mclsAppSettings.ListColor_PurchasePrice;
				col.AppearanceCell.Options.UseBackColor = true;
				this.gridBandPositions.Columns.Add(col);
				this.GridViewPositions.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("PiecePriceSales", "Einzelpreis VK", true, 60);
				col.DisplayFormat.FormatType = FormatType.Custom;
				col.DisplayFormat.FormatString = "{0:c2}";
				col.AppearanceCell.BackColor = this.mclsAppSettings.ListColor_PurchasePrice;
				col.AppearanceCell.Options.UseBackColor = true;
				this.gridBandPositions.Columns.Add(col);
				this.GridViewPositions.Columns.Add(col);

				#endregion


				// Updates end before any saved layout is reloaded, so the layout applies to the
				// finished column set.
				GridViewGroups.EndUpdate();
				GridViewSubGroups.EndUpdate();
				GridViewPositions.EndUpdate();

				// Saved layouts are applied at startup only when the ini setting asks for it;
				// otherwise the columns keep the defaults built above.
				if (this.mclsAppSettings.IniValues.ReloadGridLayoutAutomatically == true) {
					this.ReloadGridLayout(this.gridControlGroups);
					this.ReloadGridLayout(this.gridControlSubGroups);
					this.ReloadGridLayout(this.gridControlPositions);
				}

			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Builds the per-user layout path from the grid name, form name and user id, and hands it
		/// to AppRoutines together with the user id; errors are reported, not thrown.
		/// </summary>
		private void ReloadGridLayout(GridControl grd) {

			try {
				string strForm = grd.FindForm().Name.ToString();
				string strPath = AppSettings.AppPath + "\\Layout\\" + grd.Name + "_" + strForm + "_" + this.mclsAppSettings.UserId + ".xml";
				AppRoutines.ReloadGridLayout(grd, this.mclsAppSettings.UserId, strPath);
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}

		}

		/// <summary>
		/// Groups.Read receives only the group number, unlike FillGridPositions, which passes book,
		/// group and subgroup. If Read fails, the subgroup grid keeps its previous rows.
		/// </summary>
		private void FillGridSubGroups(string sGroupId) {

			try {

				if (this.mclsBooks.Groups.Read(sGroupId)) {

					DataTable dtbl = this.mclsBooks.Groups.SubGroups.Query();
					this.gridControlSubGroups.BeginUpdate();
					this.gridControlSubGroups.DataSource = dtbl;
					this.gridControlSubGroups.EndUpdate();

				}

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Takes the book from the combo and the group from the focused group row. If either is
		/// missing, ToString throws and the exception is shown by the handler. If Read fails, the
		/// position grid keeps its previous rows.
		/// </summary>
		private void FillGridPositions(string sSubGroupId) {

			try {

				string sBookNumber = this.pcmbBooks.SelectedValue.ToString();
				string sGroup = this.GridViewGroups.GetFocusedRowCellValue("GroupNumber").ToString();
				if (this.mclsBooks.Groups.SubGroups.Read(sBookNumber, sGroup, sSubGroupId)) {

					DataTable dtbl = this.mclsBooks.Groups.SubGroups.Positions.Query();
					this.gridControlPositions.BeginUpdate();
					this.gridControlPositions.DataSource = dtbl;
					this.gridControlPositions.EndUpdate();

				}
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Reads the selected book, prepares a new group with Groups.Add, and opens the dialog on
		/// the shared Groups object with mbCanEdit set to true. On OK the whole book is
		/// redisplayed; the dialog is disposed by the using block.
		/// </summary>
		private bool AddGroup() {

			try {

				bool retVal = false;
				string sBook = this.pcmbBooks.SelectedValue.ToString();
				if (this.mclsBooks.Read(sBook)) {
					this.mclsBooks.Groups.Add();
					using (frmSpecification_Groups frm = new frmSpecification_Groups(this.mclsAppSettings, this.mclsBooks.Groups)) {
						frm.mbCanEdit = true;
						frm.ShowDialog();
						retVal = frm.mbOkClicked;
					}

					if (retVal == true) {
						this.RecordDisplay();
					}
				}
				return retVal;
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Needs a focused group. After SubGroups.Add, GroupNumber is set so that the new subgroup
		/// is tied to that group before the dialog opens; on OK only the subgroup grid is reloaded.
		/// </summary>
		private bool AddSubGroup() {

			try {

				bool retVal = false;

				if (this.GridViewGroups.GetFocusedDataRow() != null) {

					string sGroup = this.GridViewGroups.GetFocusedRowCellValue("GroupNumber").ToString();
					if (this.mclsBooks.Groups.Read(sGroup)) {

						this.mclsBooks.Groups.SubGroups.Add();
						this.mclsBooks.Groups.SubGroups.GroupNumber = sGroup;

						using (frmSpecification_SubGroups frm = new frmSpecification_SubGroups(this.mclsAppSettings, this.mclsBooks.Groups.SubGroups)) {
							frm.mbCanEdit = true;
							frm.ShowDialog();
							retVal = frm.mbOkClicked;
						}
						
						if (retVal == true) {
							this.FillGridSubGroups(sGroup);
						}
					}
				}
				return retVal;

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Reads the subgroup using book, group and subgroup keys, prepares a new position with
		/// Positions.Add, and on OK reloads only the position grid.
		/// </summary>
		private bool AddPosition() {

			try {

				bool retVal = false;

				if (this.GridViewSubGroups.GetFocusedDataRow() != null) {

					string sGroup = this.GridViewGroups.GetFocusedRowCellValue("GroupNumber").ToString();
					string sSubGroup = this.GridViewSubGroups.GetFocusedRowCellValue("SubGroupNumber").ToString();
					string sBook = this.pcmbBooks.SelectedValue.ToString();

					if (this.mclsBooks.Groups.SubGroups.Read(sBook, sGroup, sSubGroup)) {

						this.mclsBooks.Groups.SubGroups.Positions.Add();
						using (frmSpecification_Positions frm = new frmSpecification_Positions(this.mclsAppSettings, this.mclsBooks.Groups.SubGroups.Positions)) {
							frm.mbCanEdit = true;
							frm.ShowDialog();
							retVal = frm.mbOkClicked;
						}

						if (retVal == true) {
							this.FillGridPositions(sSubGroup);
						}

					}
				}
				return retVal;

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Edit passes mbCanEdit as false, unlike AddGroup. On OK the book is redisplayed, which
		/// rebinds the groups and cascades into the child grids.
		/// </summary>
		private bool EditGroup() {

			try {
 
				bool retVal = false;
				if (this.GridViewGroups.GetFocusedDataRow() != null) {

					string sGroup = this.GridViewGroups.GetFocusedRowCellValue("GroupNumber").ToString();
					if (this.mclsBooks.Groups.Read(sGroup)) {
						using (frmSpecification_Groups frm = new frmSpecification_Groups(this.mclsAppSettings, this.mclsBooks.Groups)) {
							frm.mbCanEdit = false;
							frm.ShowDialog();
							retVal = frm.mbOkClicked;
						}

						if (retVal == true) {
							this.RecordDisplay();
						}
					}

				}
				return retVal;
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Reads the subgroup by its three keys so the dialog edits the record behind the focused
		/// row; on OK the subgroups are reloaded, and the positions follow through the focus
		/// handler.
		/// </summary>
		private bool EditSubGroup() {

			try {

				bool retVal = false;

				if (this.GridViewSubGroups.GetFocusedDataRow() != null) {

					string sGroup = this.GridViewGroups.GetFocusedRowCellValue("GroupNumber").ToString();
					string sSubGroup = this.GridViewSubGroups.GetFocusedRowCellValue("SubGroupNumber").ToString();
					string sBook = this.pcmbBooks.SelectedValue.ToString();

					if (this.mclsBooks.Groups.SubGroups.Read(sBook, sGroup, sSubGroup)) {
						using (frmSpecification_SubGroups frm = new frmSpecification_SubGroups(this.mclsAppSettings, this.mclsBooks.Groups.SubGroups)) {
							frm.mbCanEdit = false;
							frm.ShowDialog();
							retVal = frm.mbOkClicked;
						}

						if (retVal == true) {
							this.FillGridSubGroups(sGroup);
						}
					}
				}
				return retVal;
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// A position is identified by four keys: book, group, subgroup and position number. Each
		/// comes from the combo or the focused row of its grid.
		/// </summary>
		private bool EditPosition() {

			try {
				bool retVal = false;

				if (this.GridViewPositions.GetFocusedDataRow() != null) {

					string sGroup = this.GridViewGroups.GetFocusedRowCellValue("GroupNumber").ToString();
					string sSubGroup = this.GridViewSubGroups.GetFocusedRowCellValue("SubGroupNumber").ToString();
					string sBook = this.pcmbBooks.SelectedValue.ToString();
					string sPosition = this.GridViewPositions.GetFocusedRowCellValue("PositionNumber").ToString();

					if (this.mclsBooks.Groups.SubGroups.Positions.Read(sBook, sGroup, sSubGroup, sPosition)) {
						using (frmSpecification_Positions frm = new frmSpecification_Positions(this.mclsAppSettings, this.mclsBooks.Groups.SubGroups.Positions)) {
							frm.mbCanEdit = false;
							frm.ShowDialog();
							retVal = frm.mbOkClicked;
						}

						if (retVal == true) {
							this.FillGridPositions(sSubGroup);
						}
					}

				}

				return retVal;
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Delete(true) runs on the group just read; when it returns true the book is redisplayed
		/// so that all three grids reflect the removal.
		/// </summary>
		private bool DeleteGroup() {

			try {
				bool retVal = false;

				if (this.GridViewGroups.GetFocusedDataRow() != null) {

					string sGroup = this.GridViewGroups.GetFocusedRowCellValue("GroupNumber").ToString();
					if (this.mclsBooks.Groups.Read(sGroup)) {

						retVal = this.mclsBooks.Groups.Delete(true);
						if (retVal == true) {
							this.RecordDisplay();
						}
					}
				}
				return retVal;
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}

		}

		/// <summary>
		/// Deletes the subgroup read by its three keys; on success only the subgroup list of the
		/// current group is reloaded.
		/// </summary>
		private bool DeleteSubGroup() {

			try {

				bool retVal = false;
				if (this.GridViewSubGroups.GetFocusedDataRow() != null) {

					string sGroup = this.GridViewGroups.GetFocusedRowCellValue("GroupNumber").ToString();
					string sSubGroup = this.GridViewSubGroups.GetFocusedRowCellValue("SubGroupNumber").ToString();
					string sBook = this.pcmbBooks.SelectedValue.ToString();

					if (this.mclsBooks.Groups.SubGroups.Read(sBook, sGroup, sSubGroup)) {
						retVal = this.mclsBooks.Groups.SubGroups.Delete(true);
						if (retVal == true) {
							this.FillGridSubGroups(sGroup);
						}
					}
				}
				return retVal;
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Deletes the position read by its four keys; on success the position grid of the current
		/// subgroup is reloaded.
		/// </summary>
		private bool DeletePosition() {

			try {

				bool retVal = false;
				if (this.GridViewPositions.GetFocusedDataRow() != null) {

					string sGroup = this.GridViewGroups.GetFocusedRowCellValue("GroupNumber").ToString();
					string sSubGroup = this.GridViewSubGroups.GetFocusedRowCellValue("SubGroupNumber").ToString();
					string sBook = this.pcmbBooks.SelectedValue.ToString();
					string sPosition = this.GridViewPositions.GetFocusedRowCellValue("PositionNumber").ToString();

					if (this.mclsBooks.Groups.SubGroups.Positions.Read(sBook, sGroup, sSubGroup, sPosition)) {
						retVal = this.mclsBooks.Groups.SubGroups.Positions.Delete(true);
						if (retVal == true) {
							this.FillGridPositions(sSubGroup);
						}
					}
				}
				return retVal;
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Books.Add prepares a new book before the dialog opens with mbCanEdit set to true. On OK
		/// the combo is reloaded and the first entry selected, which refreshes the grids for that
		/// book.
		/// </summary>
		private bool RecordAdd() {

			try {

				bool retVal = false;

				mclsBooks.Add();
				using (frmSpecification_Books frm = new frmSpecification_Books(this.mclsAppSettings, this.mclsBooks)) {
					frm.mbCanEdit = true;
					frm.ShowDialog();
					retVal = frm.mbOkClicked;
					string retID = frm.msNewID;

				}

				if (retVal == true) {
					this.FillComboBooks();
					this.pcmbBooks.SelectedIndex = 0;
				}
				return retVal;

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Reads the selected book and deletes it. The combo is then reloaded, and all three grids
		/// are unbound afterwards, so any rows loaded by the combo's new selection are cleared.
		/// </summary>
		private void RecordDelete() {
			
			try {

				string sBookId = this.pcmbBooks.SelectedValue.ToString();

				if (this.mclsBooks.Read(sBookId)) {
					if (this.mclsBooks.Delete(true)) {

						this.FillComboBooks();
						this.pcmbBooks.SelectedText = "";

						this.gridControlGroups.BeginUpdate();
						this.gridControlGroups.DataSource = null;
						this.gridControlGroups.EndUpdate();

						this.gridControlSubGroups.BeginUpdate();
						this.gridControlSubGroups.DataSource = null;
						this.gridControlSubGroups.EndUpdate();

						this.gridControlPositions.BeginUpdate();
						this.gridControlPositions.DataSource = null;
						this.gridControlPositions.EndUpdate();
					}
				}

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Reads the selected book and opens the book dialog without setting mbCanEdit; on OK the
		/// book list is reloaded.
		/// </summary>
		private bool RecordEdit() {

			try {

				bool retVal = false;
				string sBook = this.pcmbBooks.SelectedValue.ToString();

				if (this.mclsBooks.Read(sBook)) {

					using (frmSpecification_Books frm = new frmSpecification_Books(this.mclsAppSettings, this.mclsBooks)) {
						frm.ShowDialog();
						retVal = frm.mbOkClicked;
					}

					if (retVal == true) {
						this.FillComboBooks();
						this.pcmbBooks.SelectedText = "";
					}
				}
				return retVal;

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Reads the selected book, binds its groups, and then calls the group focus handler
		/// directly so the subgroup and position grids follow the group row now focused; the (1,1)
		/// arguments are not used there. It returns true even when Read fails; false comes only
		/// from an exception.
		/// </summary>
		private bool RecordDisplay() {

			try {

				string sBookId = this.pcmbBooks.SelectedValue.ToString();

				if (this.mclsBooks.Read(sBookId)) {

					DataTable dtbl = this.mclsBooks.Groups.Query();
					this.gridControlGroups.BeginUpdate();
					this.gridControlGroups.DataSource = dtbl;
					this.gridControlGroups.EndUpdate();

					this.GridViewGroups_FocusedRowChanged(this.pcmbBooks, new FocusedRowChangedEventArgs(1,1));

				}

				return true;

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

		#endregion

		#region Details

		/// <summary>
		/// Clears the modified flag and reports success; btnCheck_Click and the Yes branch of
		/// CancelEdit depend on this return value.
		/// </summary>
		private bool DetailsUpdate() {

			try {

				this.IsModified = false;
				return true;
			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Returns true to let the form close. When nothing is modified, it returns true without
		/// asking. Otherwise Yes returns the DetailsUpdate result, No returns true, and any other
		/// answer returns false to keep the form open. On an exception, the value set so far is
		/// returned.
		/// </summary>
		private bool CancelEdit() {

			bool retVal = true;

			try {

				if (this.IsModified) {

					switch (this.mclsAppSettings.ExHandler.DlgSaveChanges()) {

						case DialogResult.Yes:
							retVal = this.DetailsUpdate();
							break;

						case DialogResult.No:
							retVal = true;
							break;

						default:
							retVal = false;
							break;
					}

					if (retVal) this.DetailsSwitchEditMode(false);
				}
				return retVal;

			} catch (Exception ex) {
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return retVal;
			}
		}

		/// <summary>
		/// Enables btnCheck and sets mbEditmode together, so the button's state always matches the
		/// stored mode.
		/// </summary>
		private void DetailsSwitchEditMode(bool bAllowEdit) {

			try {
				this.btnCheck.Enabled = bAllowEdit;
				this.mbEditmode = bAllowEdit;
			} catch (Exception ex) {

				this.mclsAppSettings.ExHandler.ShowException(ex);
			}

		}

		#endregion

	}

}
