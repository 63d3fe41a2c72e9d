/*
 * Shows a settings window with a tree on the left and a detail panel on the right. The tree has
 * one root node with a child for each active employee other than the current user. Selecting a
 * child runs DetailsDisplay, which fills a grid with See/Add/Edit/Delete flags for four fixed
 * categories, read through Permissions.IsAllowed for that employee and the current user. The edit
 * button or a double-click enters edit mode, which locks the tree. Edit mode ends either in
 * DetailsUpdate, which rewrites the employee's records in one transaction, or in CancelEdit, which
 * asks whether to save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using ZallaFen;
using ZallaFen.Controls.IO;
using DevExpress.XtraGrid.Columns;

namespace ZenlaVik
{
	public class frmMySetup : XtraForm
	{
		/// <summary>
		/// Backing field of IsModified. It is set by the RowChanged handler of mdtPermissions and
		/// reset by DetailsSwitchEditMode.
		/// </summary>
		private bool mbEditFlag;
		/// <summary>
		/// Node type values that are written into each tree node's Tag as NodeType=n and switched
		/// on by DetailsDisplay and DetailsUpdate.
		/// </summary>
		private const int cNodeTypePermissions = 1;
		private const int cNodeTypeMails = 2;
		/// <summary>
		/// True while the detail grid is editable. DetailsUpdate does nothing and returns true when
		/// this is false.
		/// </summary>
		private bool mbEditmode;
		/// <summary>
		/// The detail control currently shown, or null when none is shown. Other methods tell the
		/// grid apart from the mail panel by the control's Name.
		/// </summary>
		private Control mfraDetails;
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Holds one row per category, with a Category key, a display Caption and four Boolean flag
		/// columns. It is bound to pgrdPermissions in the Load handler.
		/// </summary>
		private DataTable mdtPermissions;
		private SDTreeList tvwMenu;
		private Panel pnlDetails;
		private SplitterControl vsplitter;
		private GridControl pgrdPermissions;
		private AdvBandedGridView GridView1;
		private SDGridBand gridBand1;
		private Panel pnlMails;
		private Label lblMailInterval;
		private SimpleButton btnEdit;
		private SimpleButton btnCancel;
		private SimpleButton btnCheck;
		private SDComboBox pcmbMailInterval;
		private IContainer components;

		public frmMySetup(AppSettings clsX)
		{
			this.mclsAppSettings = clsX;
			this.mclsAppSettings.SetFormValues(this);
			this.InitializeComponent();
			this.mclsAppSettings.SetupForm(this);
			this.mdtPermissions = new DataTable("Permissions");
			// This handler also fires while the Load handler adds rows and while DetailsDisplay
			// writes flags. Each of those paths ends in DetailsSwitchEditMode, which clears the
			// flag again.
			this.mdtPermissions.RowChanged += DataTablePermissions_Row_Changed;
		}

		private bool IsModified
		{
			get
			{
				return this.mbEditFlag;
			}
			set
			{
				this.mbEditFlag = value;
			}
		}

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}
		
		/// <summary>
		/// Rebuilds the grid columns from scratch. Each column is added to both the band and the
		/// view, because the banded view shows a column only through its band. Caption has to stay
		/// first, since DetailsSwitchEditMode makes Columns[0] read-only.
		/// </summary>
		private void SetupGrid()
		{
			try
			{
				this.gridBand1.Columns.Clear();
				this.GridView1.Columns.Clear();
				DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col;

				col = AppRoutines.GetDefaultColumn("Caption", "Berechtigung", true, 170, false);
				this.gridBand1.Columns.Add(col);
				this.GridView1.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("See", this.mclsAppSettings.Translate("Sehen"), true, 60, false);
				this.gridBand1.Columns.Add(col);
				this.GridView1.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("Add", this.mclsAppSettings.Translate("Anlegen"), true, 60, false);
				this.gridBand1.Columns.Add(col);
				this.GridView1.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("Edit", this.mclsAppSettings.Translate("Bearbeiten"), true, 60, false);
				this.gridBand1.Columns.Add(col);
				this.GridView1.Columns.Add(col);

				col = AppRoutines.GetDefaultColumn("Delete", this.mclsAppSettings.Translate("Löschen"), true, 60, false);
				this.gridBand1.Columns.Add(col);
				this.GridView1.Columns.Add(col);

				this.GridView1.Bands.AddRange(new GridBand[] { this.gridBand1 });
			}
			catch (Exception EX)
			{
				this.mclsAppSettings.ExHandler.ShowException(EX);
			}
		}
		
		/// <summary>
		/// Returns true when edit mode may be left. Yes saves and passes on the result of
		/// DetailsUpdate. No reloads the stored flags through DetailsDisplay, which drops the grid
		/// changes. Any other answer returns false and stays in edit mode.
		/// </summary>
		private bool CancelEdit()
		{
			bool bRet = true;
			try
			{
				// Both operands read the same field, so the prompt appears only after a row has
				// changed since the last mode switch.
				if (this.mbEditFlag && this.IsModified)
				{
					switch (this.mclsAppSettings.ExHandler.DlgSaveChanges())
					{
						case DialogResult.Yes:
							bRet = this.DetailsUpdate();
							break;
						case DialogResult.No:
							bRet = true;
							this.DetailsDisplay();
							break;
						default:
							bRet = false;
							break;
					}
				}
				if (bRet)
				{
					this.DetailsSwitchEditMode(false);
				}
				return bRet;
			}
			catch (Exception EX)
			{
				this.mclsAppSettings.ExHandler.ShowException(EX);
				return bRet;
			}
		}

		/// <summary>
		/// Hides both detail controls and then shows the one that matches the selected node. Its
		/// order matters: the grid rows are overwritten first, which sets IsModified through
		/// RowChanged, and DetailsSwitchEditMode then clears it.
		/// </summary>
		private void DetailsDisplay()
		{
			try
			{
				this.pgrdPermissions.Visible = false;
				this.pnlMails.Visible = false;
				this.mfraDetails = null;
				if (this.tvwMenu.SelectedNode == null)
				{
					this.DetailsSwitchEditMode(false);
					return;
				}
				// The Tag is a pipe-separated key=value string. The root holds only NodeType=1 and
				// has no ID, so selecting it leaves mfraDetails null and shows nothing.
				ParamString prsNodeInfo = new ParamString(this.tvwMenu.SelectedNode.Tag.ToString());
				int iNodeType = Convert.ToInt32(prsNodeInfo.GetValue("NodeType"));
				switch (iNodeType)
				{
					case ZenlaVik.frmMySetup.cNodeTypePermissions:
						{
							string sEmployeeId = DataHandler.CString(prsNodeInfo.GetValue("ID"));
							if (!string.IsNullOrEmpty(sEmployeeId))
							{
								this.mfraDetails = this.pgrdPermissions;
								// Permissions are stored per owner. When no user ID is set, the
								// literal ADMIN is used as the owner, the same way DetailsUpdate
								// does.
								string sId = this.mclsAppSettings.UserId;
								if (string.IsNullOrEmpty(sId))
								{
									sId = "ADMIN";
								}
								foreach (DataRow dtrPermission in this.mdtPermissions.Rows)
								{
									string sCategory = dtrPermission["Category"].ToString();
									// Each flag is a separate record: for example, with category
									// MYCONTACTS the four lookups use MYCONTACTS, MYCONTACTS_ADD,
									// MYCONTACTS_EDIT and MYCONTACTS_DELETE.
									dtrPermission["See"] = this.mclsAppSettings.Employees.Permissions.IsAllowed(sEmployeeId, sCategory, sId);
									dtrPermission["Add"] = this.mclsAppSettings.Employees.Permissions.IsAllowed(sEmployeeId, sCategory + "_ADD", sId);
									dtrPermission["Edit"] = this.mclsAppSettings.Employees.Permissions.IsAllowed(sEmployeeId, sCategory + "_EDIT", sId);
									dtrPermission["Delete"] = this.mclsAppSettings.Employees.Permissions.IsAllowed(sEmployeeId, sCategory + "_DELETE", sId);
								}
							}
							break;
						}

					case ZenlaVik.frmMySetup.cNodeTypeMails:
						this.mfraDetails = this.pnlMails;
						break;
				}
				this.DetailsSwitchEditMode(false);
				this.DetailframeMaximize();
			}
			catch (Exception EX)
			{
				this.mclsAppSettings.ExHandler.ShowException(EX);
			}
		}

		private void DetailsEdit()
		{
			try
			{
				// Only the permissions grid can be edited. The mail panel node never enters edit
				// mode.
				if (this.mfraDetails != null && this.mfraDetails.Name == "pgrdPermissions")
				{
					this.DetailsSwitchEditMode(true);
				}
			}
			catch (Exception EX)
			{
				this.mclsAppSettings.ExHandler.ShowException(EX);
			}
		}
		
		/// <summary>
		/// Returns true outside edit mode and after a successful save. It returns false for a node
		/// without an employee ID, for the mail node, and on any exception.
		/// </summary>
		private bool DetailsUpdate()
		{
			IDbTransaction tra = null;
			try
			{
				bool bRet = false;
				if (!this.mbEditmode)
				{
					return true;
				}
				ParamString prsNodeInfo = new ParamString(this.tvwMenu.SelectedNode.Tag.ToString());
				int iNodeType = Convert.ToInt32(prsNodeInfo.GetValue("NodeType"));
				switch (iNodeType)
				{
					case ZenlaVik.frmMySetup.cNodeTypePermissions:
						{
							string sEmployeeId = DataHandler.CString(prsNodeInfo.GetValue("ID"));
							if (!string.IsNullOrEmpty(sEmployeeId))
							{
								// The transaction is handed to the Employees object so that every
								// DeleteX and Update below runs inside it.
								tra = this.mclsAppSettings.Connection.BeginTransaction();
								this.mclsAppSettings.Employees.Transaction = tra;
								string sId = this.mclsAppSettings.UserId;
								if (string.IsNullOrEmpty(sId))
								{
									sId = "ADMIN";
								}
								foreach (DataRow dtrPermission in this.mdtPermissions.Rows)
								{
									string sCategory = dtrPermission["Category"].ToString();
									// Existing records are first removed with the category
									// followed by a percent sign, for example MYCONTACTS%. Then
									// one record is added for each flag that is checked, so
									// unchecked flags end up with no record.
									this.mclsAppSettings.Employees.Permissions.DeleteX(sEmployeeId, sCategory + "%", sId);
									if (DataHandler.CBoolean(dtrPermission["See"]))
									{
										this.mclsAppSettings.Employees.Permissions.Add();
										this.mclsAppSettings.Employees.Permissions.IdEmployee = sEmployeeId;
										this.mclsAppSettings.Employees.Permissions.Category = sCategory;
										this.mclsAppSettings.Employees.Permissions.ID = sId;
										this.mclsAppSettings.Employees.Permissions.Update();
									}
									if (DataHandler.CBoolean(dtrPermission["Add"]))
									{
										this.mclsAppSettings.Employees.Permissions.Add();
										this.mclsAppSettings.Employees.Permissions.IdEmployee = sEmployeeId;
										this.mclsAppSettings.Employees.Permissions.Category = sCategory + "_ADD";
										this.mclsAppSettings.Employees.Permissions.ID = sId;
										this.mclsAppSettings.Employees.Permissions.Update();
									}
									if (DataHandler.CBoolean(dtrPermission["Edit"]))
									{
										this.mclsAppSettings.Employees.Permissions.Add();
										this.mclsAppSettings.Employees.Permissions.IdEmployee = sEmployeeId;
										this.mclsAppSettings.Employees.Permissions.Category = sCategory + "_EDIT";
										this.mclsAppSettings.Employees.Permissions.ID = sId;
										this.mclsAppSettings.Employees.Permissions.Update();
									}
									if (DataHandler.CBoolean(dtrPermission["Delete"]))
									{
										this.mclsAppSettings.Employees.Permissions.Add();
										this.mclsAppSettings.Employees.Permissions.IdEmployee = sEmployeeId;
										this.mclsAppSettings.Employees.Permissions.Category = sCategory + "_DELETE";
										this.mclsAppSettings.Employees.Permissions.ID = sId;
										this.mclsAppSettings.Employees.Permissions.Update();
									}
								}
								tra.Commit();
								// Cleared after Commit so that an exception in the lines that
								// follow does not call Rollback on a transaction that has already
								// been committed.
								tra = null;
								this.DetailsSwitchEditMode(false);
								bRet = true;
							}
							break;
						}
					case ZenlaVik.frmMySetup.cNodeTypeMails:
						{
							break;
						}
				}
				return bRet;
			}
			catch	(Exception EX) 
			{
				if (tra != null)
				{
					// Rolls back every delete and insert made so far, so a partial save never
					// stays behind.
					tra.Rollback();
				}
				this.mclsAppSettings.ExHandler.ShowException(EX);
				return false;
			}
		}

		/// <summary>
		/// Stretches the current detail control across pnlDetails. It leaves 3 px on the left and
		/// 50 px at the bottom for the buttons: for a 503x212 panel the control becomes 500x162.
		/// </summary>
		private void DetailframeMaximize()
		{
			try
			{
				if (this.mfraDetails == null)
				{
					return;
				}
				this.mfraDetails.Visible = true;
				this.mfraDetails.Left = 3;
				this.mfraDetails.Top = 0;
				this.mfraDetails.Width = this.pnlDetails.Width - 3;
				this.mfraDetails.Height = this.pnlDetails.Height - (this.mfraDetails.Top + 50);
				this.mfraDetails.Refresh();
			}
			catch (Exception EX)
			{
				this.mclsAppSettings.ExHandler.ShowException(EX);
			}
		}
		
		private void DetailsSwitchEditMode(bool bAllowEdit)
		{
			try
			{
				// Edit is offered only in view mode and only when a detail control is shown. Check
				// is offered only in edit mode.
				this.btnEdit.Enabled = (!bAllowEdit && this.mfraDetails != null);
				this.btnCheck.Enabled = bAllowEdit;
				// The tree is locked while editing because DetailsUpdate reads the selected node's
				// Tag to decide whose records to write.
				this.tvwMenu.Enabled = (!bAllowEdit);
				if (this.mfraDetails != null)
				{
					if (this.mfraDetails.Name == "pgrdPermissions")
					{
						SDGridHelper.SetEditModeOfDataGrids(this.mfraDetails, bAllowEdit);
					}
					else
					{
						ScreenHandler.SetEditMode(this.mfraDetails, bAllowEdit);
					}
					// Keeps the Caption column read-only in both modes. This needs SetupGrid to
					// have run first, which the Load handler ensures before it calls
					// DetailsDisplay.
					this.GridView1.Columns[0].OptionsColumn.ReadOnly = true;
					this.GridView1.Columns[0].OptionsColumn.AllowEdit = false;
				}
				this.mbEditmode = bAllowEdit;
				this.IsModified = false;
				if (bAllowEdit)
				{
					if (this.mfraDetails != null)
					{
						this.mfraDetails.Focus();
					}
				}
				else
				{
					this.tvwMenu.Focus();
				}
			}
			catch (Exception EX)
			{
				this.mclsAppSettings.ExHandler.ShowException(EX);
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			// Called before the components are disposed, while the form and its controls still
			// exist.
			this.mclsAppSettings.SetIniFormValues(this);
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTipCancel = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleCancel = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTipCheck = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleCheck = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTipEdit = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleEdit = new DevExpress.Utils.ToolTipTitleItem();
			this.tvwMenu = new SDTreeList();
			this.pnlDetails = new Panel();
			this.btnCancel = new SimpleButton();
			this.btnCheck = new SimpleButton();
			this.btnEdit = new SimpleButton();
			this.pnlMails = new Panel();
			this.pcmbMailInterval = new SDComboBox();
			this.lblMailInterval = new Label();
			this.pgrdPermissions = new GridControl();
			this.GridView1 = new AdvBandedGridView();
			this.gridBand1 = new SDGridBand();
			this.vsplitter = new SplitterControl();
			((ISupportInitialize)(this.tvwMenu)).BeginInit();
			this.pnlDetails.SuspendLayout();
			this.pnlMails.SuspendLayout();
			((ISupportInitialize)(this.pcmbMailInterval.Properties)).BeginInit();
			((ISupportInitialize)(this.pgrdPermissions)).BeginInit();
			((ISupportInitialize)(this.GridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// tvwMenu
			// 
			this.tvwMenu.Appearance.Row.Options.UseFont = true;
			this.tvwMenu.Appearance.SelectedRow.BackColor = Color.SteelBlue;
			this.tvwMenu.Appearance.SelectedRow.ForeColor = Color.White;
			this.tvwMenu.DisplayColumnFieldName = "";
			this.tvwMenu.Dock = DockStyle.Left;
			this.tvwMenu.HighlightSelectedNode = true;
			this.tvwMenu.Location = new Point(0, 0);
			this.tvwMenu.Name = "tvwMenu";
			this.tvwMenu.OptionsBehavior.AllowIncrementalSearch = true;
			this.tvwMenu.OptionsBehavior.EnableFiltering = true;
			this.tvwMenu.SelectedNode = null;
			this.tvwMenu.Size = new Size(158, 212);
			this.tvwMenu.TabIndex = 0;
			this.tvwMenu.DoubleClick += new EventHandler(this.tvwMenu_DoubleClick);
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.btnCancel);
			this.pnlDetails.Controls.Add(this.btnCheck);
			this.pnlDetails.Controls.Add(this.btnEdit);
			this.pnlDetails.Controls.Add(this.pnlMails);
			this.pnlDetails.Controls.Add(this.pgrdPermissions);
			this.pnlDetails.Dock = DockStyle.Fill;
			this.pnlDetails.Location = new Point(158, 0);
			this.pnlDetails.Name = "pnlDetails";
			this.pnlDetails.Size = new Size(503, 212);
			this.pnlDetails.TabIndex = 11;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.Location = new Point(454, 165);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(40, 40);
			toolTipTitleCancel.Text = "Abbrechen";
			superToolTipCancel.Items.Add(toolTipTitleCancel);
			this.btnCancel.SuperTip = superToolTipCancel;
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCheck.Location = new Point(408, 165);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new Size(40, 40);
			toolTipTitleCheck.Text = "Übernehmen";
			superToolTipCheck.Items.Add(toolTipTitleCheck);
			this.btnCheck.SuperTip = superToolTipCheck;
			this.btnCheck.TabIndex = 11;
			this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnEdit.Location = new Point(15, 165);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new Size(40, 40);
			toolTipTitleEdit.Text = "Bearbeiten";
			superToolTipEdit.Items.Add(toolTipTitleEdit);
			this.btnEdit.SuperTip = superToolTipEdit;
			this.btnEdit.TabIndex = 10;
			this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
			// 
			// pnlMails
			// 
			this.pnlMails.Controls.Add(this.pcmbMailInterval);
			this.pnlMails.Controls.Add(this.lblMailInterval);
			this.pnlMails.Location = new Point(15, 104);
			this.pnlMails.Name = "pnlMails";
			this.pnlMails.Size = new Size(240, 54);
			this.pnlMails.TabIndex = 9;
			// 
			// pcmbMailInterval
			// 
			this.pcmbMailInterval.DataField = "";
			this.pcmbMailInterval.DataSource = null;
			this.pcmbMailInterval.DisplayMember = "";
			this.pcmbMailInterval.EditValueAsSelected = false;
			this.pcmbMailInterval.Location = new Point(11, 27);
			this.pcmbMailInterval.MaxLength = 0;
			this.pcmbMailInterval.Name = "pcmbMailInterval";
			this.pcmbMailInterval.Properties.Appearance.Options.UseFont = true;
			this.pcmbMailInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.pcmbMailInterval.ReadOnly = false;
			this.pcmbMailInterval.Size = new Size(121, 21);
			this.pcmbMailInterval.TabIndex = 2;
			this.pcmbMailInterval.TypeCode = 0;
			this.pcmbMailInterval.ValueMember = "";
			// 
			// lblMailInterval
			// 
			this.lblMailInterval.Location = new Point(8, 6);
			this.lblMailInterval.Name = "lblMailInterval";
			this.lblMailInterval.Size = new Size(124, 17);
			this.lblMailInterval.TabIndex = 0;
			this.lblMailInterval.Text = "Maileingang abfragen";
			// 
			// pgrdPermissions
			// 
			this.pgrdPermissions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pgrdPermissions.Location = new Point(7, 12);
			this.pgrdPermissions.MainView = this.GridView1;
			this.pgrdPermissions.Name = "pgrdPermissions";
			this.pgrdPermissions.Size = new Size(412, 85);
			this.pgrdPermissions.TabIndex = 1;
			this.pgrdPermissions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.GridView1 });
			this.pgrdPermissions.KeyDown += new KeyEventHandler(this.frmMySetup_KeyDown);
			// 
			// GridView1
			// 
			this.GridView1.GridControl = this.pgrdPermissions;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridView1.OptionsView.ShowBands = false;
			this.GridView1.OptionsView.ShowGroupPanel = false;
			// 
			// gridBand1
			// 
			this.gridBand1.Caption = "Mandanten/Dokumente";
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.OptionsBand.ShowCaption = false;
			this.gridBand1.Width = 548;
			// 
			// vsplitter
			// 
			this.vsplitter.Location = new Point(158, 0);
			this.vsplitter.Name = "vsplitter";
			this.vsplitter.Size = new Size(6, 212);
			this.vsplitter.TabIndex = 12;
			this.vsplitter.TabStop = false;
			this.vsplitter.SplitterMoved += new SplitterEventHandler(this.vsplitter_SplitterMoved);
			// 
			// frmMySetup
			// 
			this.ClientSize = new Size(661, 212);
			this.Controls.Add(this.vsplitter);
			this.Controls.Add(this.pnlDetails);
			this.Controls.Add(this.tvwMenu);
			this.KeyPreview = true;
			this.Name = "frmMySetup";
			this.StartPosition = FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Einstellungen von";
			this.Closing += new CancelEventHandler(this.frmMySetup_Closing);
			this.Load += new EventHandler(this.frmMySetup_Load);
			this.KeyDown += new KeyEventHandler(this.frmMySetup_KeyDown);
			((ISupportInitialize)(this.tvwMenu)).EndInit();
			this.pnlDetails.ResumeLayout(false);
			this.pnlMails.ResumeLayout(false);
			((ISupportInitialize)(this.pcmbMailInterval.Properties)).EndInit();
			((ISupportInitialize)(this.pgrdPermissions)).EndInit();
			((ISupportInitialize)(this.GridView1)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Builds everything in order: the tree nodes, the permission table and its rows, the grid
		/// columns and the data binding, then the first selection. Only after that does it
		/// subscribe to AfterFocusNode.
		/// </summary>
		private void frmMySetup_Load(object sender, EventArgs e)
		{
			try
			{
				if (this.mclsAppSettings.UserIsAdmin)
				{
					this.Text = this.Text + " ADMIN";
				}
				else
				{
					this.Text = this.Text + " " + this.mclsAppSettings.UserShortcut;
				}
				this.tvwMenu.HighlightSelectedNode = true;
				this.tvwMenu.GenerateDefaultColumns();


				this.tvwMenu.BeginUpdate();
				this.tvwMenu.BeginUnboundLoad();

				DevExpress.XtraTreeList.Nodes.TreeListNode nodPermissions = this.tvwMenu.AddNode(frmMySetup.cNodeTypePermissions.ToString(), this.mclsAppSettings.Translate("Freigaben"));
				nodPermissions.Tag = "NodeType=" + frmMySetup.cNodeTypePermissions.ToString();
				// Skips the current user and inactive employees. Each child node shows "Surname,
				// Forename" and carries the employee ID in its Tag.
				foreach (DataRow dtrEmployees in new ZenlaVik.Tables.Employees(this.mclsAppSettings.Connection).DataTable().Rows)
				{
					if (dtrEmployees["ID"].ToString() != this.mclsAppSettings.UserId && !DataHandler.CBoolean(dtrEmployees["InActive"]))
					{
						DevExpress.XtraTreeList.Nodes.TreeListNode nodEInfo = this.tvwMenu.AppendNode(new string[] { frmMySetup.cNodeTypePermissions.ToString(), dtrEmployees["Surname"].ToString() + ", " + dtrEmployees["Forename"].ToString() }, nodPermissions);
						nodEInfo.Tag = "NodeType=" + frmMySetup.cNodeTypePermissions.ToString() + "|ID=" + dtrEmployees["ID"]?.ToString();
					}
				}
				this.tvwMenu.EndUnboundLoad();
				this.tvwMenu.EndUpdate();

				//Userberechtigungen holen 
				this.mdtPermissions.Columns.Add("Category", Type.GetType("System.String"));
				this.mdtPermissions.Columns.Add("Caption", Type.GetType("System.String"));
				this.mdtPermissions.Columns.Add("See", Type.GetType("System.Boolean"));
				this.mdtPermissions.Columns.Add("Add", Type.GetType("System.Boolean"));
				this.mdtPermissions.Columns.Add("Edit", Type.GetType("System.Boolean"));
				this.mdtPermissions.Columns.Add("Delete", Type.GetType("System.Boolean"));
				DataRow dtrCategory;

				// Every category row starts with all flags false. DetailsDisplay overwrites them
				// for the selected employee.
				dtrCategory = this.mdtPermissions.NewRow();
				dtrCategory["Category"] = "MYAPPOINTMENTS";
				dtrCategory["Caption"] = this.mclsAppSettings.Translate("darf meine Termine");
				dtrCategory["See"] = false;
				dtrCategory["Add"] = false;
				dtrCategory["Edit"] = false;
				dtrCategory["Delete"] = false;
				this.mdtPermissions.Rows.Add(dtrCategory);

				dtrCategory = this.mdtPermissions.NewRow();
				dtrCategory["Category"] = "MYCONTACTS";
				dtrCategory["Caption"] = this.mclsAppSettings.Translate("darf meine Kontakte");
				dtrCategory["See"] = false;
				dtrCategory["Add"] = false;
				dtrCategory["Edit"] = false;
				dtrCategory["Delete"] = false;
				this.mdtPermissions.Rows.Add(dtrCategory);

				dtrCategory = this.mdtPermissions.NewRow();
				dtrCategory["Category"] = "MYMAILINBOX";
				dtrCategory["Caption"] = this.mclsAppSettings.Translate("darf meine Eingangsmails");
				dtrCategory["See"] = false;
				dtrCategory["Add"] = false;
				dtrCategory["Edit"] = false;
				dtrCategory["Delete"] = false;
				this.mdtPermissions.Rows.Add(dtrCategory);

				dtrCategory = this.mdtPermissions.NewRow();
				dtrCategory["Category"] = "MYMAILOUTBOX";
				dtrCategory["Caption"] = this.mclsAppSettings.Translate("darf meine Ausgangsmails");
				dtrCategory["See"] = false;
				dtrCategory["Add"] = false;
				dtrCategory["Edit"] = false;
				dtrCategory["Delete"] = false;
				this.mdtPermissions.Rows.Add(dtrCategory);
				
				this.SetupGrid();

				SDGridHelper.SetFont(pgrdPermissions, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1);
				this.pgrdPermissions.DataSource = this.mdtPermissions;

				// Nodes[0] is the root added above, so it always exists. When there are no
				// employees, nothing is selected and DetailsDisplay switches to view mode with no
				// details.
				if (this.tvwMenu.Nodes[0].HasChildren)
				{
					this.tvwMenu.Nodes[0].ExpandAll();
					this.tvwMenu.SelectedNode = this.tvwMenu.Nodes[0].Nodes[0];
				}

				this.DetailsDisplay();
				// Subscribing after the first selection has been set keeps that assignment from
				// triggering a second DetailsDisplay on top of the explicit call above.
				this.tvwMenu.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treelist_AfterSelectNode);

				this.mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception EX)
			{
				this.mclsAppSettings.ExHandler.ShowException(EX);
			}
		}
			
		private void treelist_AfterSelectNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
			try
			{
				this.DetailsDisplay();
			}
			catch (Exception EX)
			{
				this.mclsAppSettings.ExHandler.ShowException(EX);
			}
		}

		private void vsplitter_SplitterMoved(object sender, SplitterEventArgs e)
		{
			try
			{
				// Keeps the detail panel directly to the right of the splitter. Any error here is
				// ignored.
				this.pnlDetails.Left = this.vsplitter.Left + this.vsplitter.Width;
			}
			catch
			{ }
		}
		#region Data events

		private void DataTablePermissions_Row_Changed(System.Object sender, DataRowChangeEventArgs e)
		{
			IsModified = true;
		}

		#endregion

		#region Form Events
		private void frmMySetup_Closing(object sender, CancelEventArgs e)
		{
			try
			{
				// Keeps the form open when the user cancels the save prompt or the save fails.
				e.Cancel = !this.CancelEdit();
			}
			catch (Exception EX)
			{
				this.mclsAppSettings.ExHandler.ShowException(EX);
			}
		}

		private void frmMySetup_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Escape)
				{
					e.Handled = true;
					if (this.mbEditmode)
					{
						// CancelEdit leaves edit mode itself when it succeeds. If the user cancels
						// the save prompt, it returns false and edit mode stays on.
						this.CancelEdit();
					}
					else
					{
						// Escape outside edit mode empties the permission table before closing.
						this.mdtPermissions.Rows.Clear();
						this.Close();
					}
				}
				// Ctrl+F searches the tree when it has focus, and otherwise filters the grid if
				// the grid is visible.
				if (e.Control && e.KeyCode == Keys.F)
				{
					if (this.tvwMenu.Focused)
					{
						ScreenHandler.SearchList(this.tvwMenu, "");
					}
					else if (this.pgrdPermissions.Visible)
					{
						SDGridHelper.FilterSearch(pgrdPermissions);
					}
					e.Handled = true;
				}
			}
			catch
			{ }
		}
		#endregion

		#region Button/Menu Events
		private void tvwMenu_DoubleClick(object sender, EventArgs e)
		{
			this.DetailsEdit();
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			this.DetailsEdit();
		}

		private void btnCheck_Click(object sender, EventArgs e)
		{
			// The return value is not used. When the save fails, the exception has already been
			// shown and edit mode stays on, so the user can retry or cancel.
			this.DetailsUpdate();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// In edit mode Cancel only leaves editing, going through the save prompt. Otherwise it
			// closes the form, and the Closing handler runs CancelEdit again.
			if (this.mbEditmode)
			{
				this.CancelEdit();
			}
			else
			{
				this.Close();
			}
		}
		
		#endregion

	}
}
