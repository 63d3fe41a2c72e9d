/*
 * Employee lookup dialog: the caller builds it with the settings object and a start-search flag,
 * may set msDefaultValue, shows it, and reads SelectedID after it closes. On load it builds the
 * grid columns, shows or hides the privacy and department filters, and can run the query at once.
 * Each search builds one SQL statement from the search text, the optional filters and the inactive
 * checkbox, then binds the resulting table to the grid. Picking a row stores its ID and closes the
 * form, while Escape or cancel close it with SelectedID left empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using AlneZo;
using ZallaFen;
using ZallaFen.DBConnection;
using ZallaFen.Controls;

namespace ZenlaVik
{
	public class frmEmployeesSearching : XtraForm
	{
		public int miParamDocType;
		/// <summary>
		/// Read only in Load, where it decides whether the query runs before the user types
		/// anything.
		/// </summary>
		private bool boStartSearch;
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Load creates an empty table so that StartSearch's Clear and SetCurrentFocus's row count
		/// have something to work on. Each search then replaces it with the first table of a new
		/// DataSet.
		/// </summary>
		private DataTable mdtblRecords;
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		private System.Windows.Forms.Panel pnlSelection;
		private DevExpress.XtraGrid.GridControl grdRecords;
		private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
		private ZallaFen.Controls.IO.SDCheckedComboBox cmbPrivacy;
		private System.Windows.Forms.Label lblPrivacy;
		private ZallaFen.Controls.IO.SDCheckedComboBox cmbDepartment;
		private System.Windows.Forms.Label lblDepartment;
		private ZallaFen.Controls.IO.SDCheckBox pchkInActive;
		private System.ComponentModel.IContainer components;

		public frmEmployeesSearching(AppSettings clsX, bool StartSearch)
		{
			mclsAppSettings = clsX;
			// SetFormValues gets the form before its controls exist, and SetupForm gets it after
			// InitializeComponent has created them.
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			boStartSearch = StartSearch;
			Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 51));
		}

        /// <summary>
        /// Stays empty unless RecordSelected finds a non-empty ID, so any other way of closing
        /// leaves SelectedID as "".
        /// </summary>
        private string msSelectedID = "";
        public string SelectedID
        {
            get { return msSelectedID; }
        }

        /// <summary>
        /// Copied into the search box during Load, so it must be set before the form is shown.
        /// </summary>
        public string msDefaultValue = "";

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

		private void RecordSelected()
		{
			try
			{
				msSelectedID = SDGridHelper.GetFocusedRowCellValue(grdRecords, "ID");
				// An empty grid or an empty ID cell leaves the form open, and the user can keep
				// searching.
				if (!String.IsNullOrEmpty(msSelectedID))
				{
					Close();
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void SetupFromForPrivacy()
		{
			try
			{
                // Hidden combos are also skipped by StartSearch, which tests Visible before adding
                // their SQL conditions.
                if (!mclsAppSettings.IsPrivacyModulInstalled)
				{
					lblPrivacy.Visible = false;
					cmbPrivacy.Visible = false;
					lblDepartment.Visible = false;
					cmbDepartment.Visible = false;
				}
				else
				{
					// These value members replace the designer's "Nr" before the data sources are
					// bound.
					cmbPrivacy.ValueMember = "PrivacyId";
					cmbPrivacy.DataBaseType = mclsAppSettings.mDatabaseType;
					cmbPrivacy.DataSource = mclsAppSettings.Constants.GetDataTable("PRIVPERM", "Lettering", "PrivacyId");
					cmbPrivacy.TypeCode = 9;
					cmbDepartment.ValueMember = "IdDepartment";
					cmbDepartment.DataBaseType = mclsAppSettings.mDatabaseType;
					cmbDepartment.DataSource = mclsAppSettings.Constants.GetDataTable(mclsAppSettings.Constants.TypeDepartment, "Lettering", "IdDepartment");
					cmbDepartment.TypeCode = 9;
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void SetupGrid()
		{
			try
			{
				// Both collections are cleared first so that calling this again does not add
				// duplicate columns.
				gridBand1.Columns.Clear();
				GridView1.Columns.Clear();
				BandedGridColumn colID = AppRoutines.GetDefaultColumn("ID", "ID", true, 40, false);
				colID.AppearanceCell.Options.UseTextOptions = true;
				colID.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				SDGridHelper.AddGridColumn(GridView1, gridBand1, colID);
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Shortcut", "Login", true, 40, false));
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Surname", "Nachname", true, 80, false));
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Forename", "Vorname", true, 80, false));
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Street", "Strasse", true, 100, false));
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("ZIP", "PLZ", true, 80, false));
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("City", "Ort", true, 100, false));
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PhoneBusiness", "Tel. geschäftlich", true, 100, false));
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("eMailBusiness", "Email geschäftlich", true, 100, false));
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PhonePrivate", "Tel. privat", false, 100, false));
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("CellPhonePrivat", "Handy privat", false, 100, false));
				BandedGridColumn colBirthday = AppRoutines.GetDefaultColumn("Birthday", "Geburtstag", false, 70, false);
				
				// MySQL 4.1 birthdays go through the custom formatter. Every other database uses a
				// plain date format, so a birthday shows as, for example, 24.12.1980.
				if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql_4_1)
				{
					colBirthday.DisplayFormat.Format = new SDCustomFormatter();
					colBirthday.DisplayFormat.FormatString = "MySqlDate";
					colBirthday.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
				}
				else
				{
					colBirthday.DisplayFormat.FormatString = "dd.MM.yyyy";
					colBirthday.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				}
				SDGridHelper.AddGridColumn(GridView1, gridBand1, colBirthday);
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Location", "Funktion", false, 100, false));
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdDepartment", "ID Abteilung", false, 30, true));
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Department", "Abteilung", false, 70, true));
				// The band is added to the view only after all its columns are attached.
				GridView1.Bands.AddRange(new GridBand[] {gridBand1});
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					// Builds a per-user layout path. For user 7 this gives
					// AppPath\Layout\grdRecords_frmEmployeesSearching_7.xml.
					string LayoutValue = AppSettings.AppPath + @"\Layout\" + grdRecords.Name + "_" + grdRecords.FindForm().Name + "_" + mclsAppSettings.UserId + ".xml";
					AppRoutines.RestoreGridLayout(grdRecords, LayoutValue, false);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void StartSearch()
		{
			try
			{
				using (DataSet ds = new DataSet())
				{
					mdtblRecords.Clear();
					// A correlated subquery takes the department's Lettering from the constants
					// table rows grouped 'DEPART'. The Grouping field is escaped for the current
					// database type.
					string Sql = "SELECT *, (SELECT Lettering FROM tblConstants WHERE " + "(tblEmployees.IdDepartment = Nr) AND " + "(" + DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + "= 'DEPART')) AS Department";
					Sql += " FROM tblEmployees";
					string strQ = "";
					// The escaped text is wrapped in %...% for every column. An empty box
					// therefore gives LIKE '%%', which lists every row with a non-null value in
					// any of these columns.
					string strS = TableHandler.EscapeLikeValue(txtSuchfeld.Text);
					strQ = " WHERE (ID LIKE '%" + strS + "%'";
					strQ = strQ + " OR Surname LIKE '%" + strS + "%'";
					strQ = strQ + " OR Forename LIKE '%" + strS + "%'";
					strQ = strQ + " OR Shortcut LIKE '%" + strS + "%'";
					strQ = strQ + " OR Zip LIKE '%" + strS + "%'";
					strQ = strQ + " OR Street LIKE '%" + strS + "%'";
					strQ = strQ + " OR eMailBusiness LIKE '%" + strS + "%'";
					strQ = strQ + " OR PhoneBusiness LIKE '%" + strS + "%'";
					// The closing parenthesis keeps all the ORs in one group, so each AND added
					// below applies to the whole text match.
					strQ = strQ + " OR City LIKE '%" + strS + "%')";
					if (cmbPrivacy.Visible && cmbPrivacy.GetSqlString != "")
					{
						// Keeps an employee only if at least one checked permission row matches
						// the conditions chosen in the privacy combo.
						strQ = strQ + " AND ((SELECT COUNT(R.IdAuto) FROM tblPrivacy_Permissions AS R " + " WHERE R.IdEmployee=tblEmployees.ID AND IsChecked=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType) + " AND " + cmbPrivacy.GetSqlString + ")>0)";
					}
					if (cmbDepartment.Visible && cmbDepartment.GetSqlString != "")
					{
						strQ = strQ + " AND " + cmbDepartment.GetSqlString;
					}
					// A null InActive counts as 0. With the box unchecked, active and unset
					// employees are listed; with it checked, only inactive ones are.
					strQ = strQ + " AND " + DataHandler.IsNullCondition("InActive", "0", mclsAppSettings.mDatabaseType) + "=" + DataHandler.CSqlBool(pchkInActive.Checked, mclsAppSettings.mDatabaseType);
					SDDBConnection.GetAdapter(mclsAppSettings.Connection, Sql + strQ).Fill(ds);
					mdtblRecords = ds.Tables[0];
					// The grid is hidden while the new table is bound and shown again once binding
					// is done.
					grdRecords.Visible = false;
					grdRecords.DataSource = mdtblRecords;
					grdRecords.Visible = true;
					SetCurrentFocus();
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void SetCurrentFocus()
		{
			// The first row gets focus only when there are results and search text. Otherwise
			// focus goes back to the search box so the user can refine the query.
			if ((mdtblRecords.Rows.Count > 0) && (!String.IsNullOrEmpty(txtSuchfeld.Text)))
			{
				ActiveControl = grdRecords;
				GridView1.FocusedRowHandle = 0;
			}
			else
			{
				ActiveControl = txtSuchfeld;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Saves the form values on every Dispose call, whether or not disposing is true,
			// before the components are released.
			mclsAppSettings.SetIniFormValues(this);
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
			this.pnlSelection = new System.Windows.Forms.Panel();
			this.pchkInActive = new ZallaFen.Controls.IO.SDCheckBox();
			this.cmbDepartment = new ZallaFen.Controls.IO.SDCheckedComboBox();
			this.lblDepartment = new System.Windows.Forms.Label();
			this.cmbPrivacy = new ZallaFen.Controls.IO.SDCheckedComboBox();
			this.lblPrivacy = new System.Windows.Forms.Label();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
			this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.grdRecords = new DevExpress.XtraGrid.GridControl();
			this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.pnlSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pchkInActive.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbDepartment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbPrivacy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlSelection
			// 
			this.pnlSelection.Controls.Add(this.pchkInActive);
			this.pnlSelection.Controls.Add(this.cmbDepartment);
			this.pnlSelection.Controls.Add(this.lblDepartment);
			this.pnlSelection.Controls.Add(this.cmbPrivacy);
			this.pnlSelection.Controls.Add(this.lblPrivacy);
			this.pnlSelection.Controls.Add(this.btnCancel);
			this.pnlSelection.Controls.Add(this.labelControl1);
			this.pnlSelection.Controls.Add(this.btnCheck);
			this.pnlSelection.Controls.Add(this.txtSuchfeld);
			this.pnlSelection.Controls.Add(this.btnSearch);
			this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlSelection.Location = new System.Drawing.Point(0, 231);
			this.pnlSelection.Name = "pnlSelection";
			this.pnlSelection.Size = new System.Drawing.Size(530, 74);
			this.pnlSelection.TabIndex = 0;
			// 
			// pchkInActive
			// 
			this.pchkInActive.DataField = "";
			this.pchkInActive.Location = new System.Drawing.Point(131, 12);
			this.pchkInActive.Name = "pchkInActive";
			this.pchkInActive.Properties.Caption = "Inaktiv";
			this.pchkInActive.Size = new System.Drawing.Size(82, 19);
			this.pchkInActive.TabIndex = 240;
			this.pchkInActive.UseParentFont = true;
			// 
			// cmbDepartment
			// 
			this.cmbDepartment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbDepartment.DataBaseType = ZallaFen.DataHandler.SupportedDatabases.Default;
			this.cmbDepartment.DataField = "";
			this.cmbDepartment.DataSource = null;
			this.cmbDepartment.DisplayMember = "Lettering";
			this.cmbDepartment.FormatString = "";
			this.cmbDepartment.Location = new System.Drawing.Point(334, 22);
			this.cmbDepartment.Name = "cmbDepartment";
			this.cmbDepartment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbDepartment.Properties.DisplayMember = "Lettering";
			this.cmbDepartment.Properties.ValueMember = "Nr";
			this.cmbDepartment.ReadOnly = false;
			this.cmbDepartment.Size = new System.Drawing.Size(127, 20);
			this.cmbDepartment.TabIndex = 238;
			this.cmbDepartment.TypeCode = 0;
			this.cmbDepartment.UseParentFont = true;
			this.cmbDepartment.ValueMember = "Nr";
			this.cmbDepartment.ValuePraefix = "";
			// 
			// lblDepartment
			// 
			this.lblDepartment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblDepartment.Location = new System.Drawing.Point(220, 24);
			this.lblDepartment.Name = "lblDepartment";
			this.lblDepartment.Size = new System.Drawing.Size(88, 18);
			this.lblDepartment.TabIndex = 239;
			this.lblDepartment.Text = "Abteilung:";
			// 
			// cmbPrivacy
			// 
			this.cmbPrivacy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbPrivacy.DataBaseType = ZallaFen.DataHandler.SupportedDatabases.Default;
			this.cmbPrivacy.DataField = "";
			this.cmbPrivacy.DataSource = null;
			this.cmbPrivacy.DisplayMember = "Lettering";
			this.cmbPrivacy.FormatString = "";
			this.cmbPrivacy.Location = new System.Drawing.Point(334, 45);
			this.cmbPrivacy.Name = "cmbPrivacy";
			this.cmbPrivacy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbPrivacy.Properties.DisplayMember = "Lettering";
			this.cmbPrivacy.Properties.ValueMember = "Nr";
			this.cmbPrivacy.ReadOnly = false;
			this.cmbPrivacy.Size = new System.Drawing.Size(127, 20);
			this.cmbPrivacy.TabIndex = 236;
			this.cmbPrivacy.TypeCode = 0;
			this.cmbPrivacy.UseParentFont = true;
			this.cmbPrivacy.ValueMember = "Nr";
			this.cmbPrivacy.ValuePraefix = "";
			// 
			// lblPrivacy
			// 
			this.lblPrivacy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblPrivacy.Location = new System.Drawing.Point(220, 48);
			this.lblPrivacy.Name = "lblPrivacy";
			this.lblPrivacy.Size = new System.Drawing.Size(110, 18);
			this.lblPrivacy.TabIndex = 237;
			this.lblPrivacy.Text = "Einverständnis:";
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(43, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(25, 25);
			toolTipTitleItem1.Text = "Abbrechen";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnCancel.SuperTip = superToolTip1;
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(15, 33);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(55, 13);
			this.labelControl1.TabIndex = 20;
			this.labelControl1.Text = "Suchbegriff";
			// 
			// btnCheck
			// 
			this.btnCheck.Location = new System.Drawing.Point(12, 4);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(25, 25);
			toolTipTitleItem2.Text = "Übernehmen";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnCheck.SuperTip = superToolTip2;
			this.btnCheck.TabIndex = 14;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// txtSuchfeld
			// 
			this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSuchfeld.DataField = "";
			this.txtSuchfeld.Location = new System.Drawing.Point(12, 50);
			this.txtSuchfeld.MaxLength = 0;
			this.txtSuchfeld.Name = "txtSuchfeld";
			this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
			this.txtSuchfeld.Size = new System.Drawing.Size(179, 20);
			this.txtSuchfeld.TabIndex = 1;
			this.txtSuchfeld.TypeCode = 0;
			this.txtSuchfeld.UseParentFont = true;
			this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearch.Location = new System.Drawing.Point(473, 12);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(45, 55);
			toolTipTitleItem3.Text = "Suchen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnSearch.SuperTip = superToolTip3;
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
			this.grdRecords.Size = new System.Drawing.Size(530, 230);
			this.grdRecords.TabIndex = 8;
			this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
			this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
			this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdRecords_KeyDown);
			// 
			// GridView1
			// 
			this.GridView1.GridControl = this.grdRecords;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
			this.GridView1.OptionsView.ShowBands = false;
			this.GridView1.OptionsView.ShowGroupPanel = false;
			this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
			// 
			// gridBand1
			// 
			this.gridBand1.Caption = "Mitarbeiter";
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.OptionsBand.ShowCaption = false;
			this.gridBand1.Width = 548;
			// 
			// frmEmployeesSearching
			// 
			this.ClientSize = new System.Drawing.Size(530, 305);
			this.Controls.Add(this.grdRecords);
			this.Controls.Add(this.pnlSelection);
			this.KeyPreview = true;
			this.Name = "frmEmployeesSearching";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Suchen";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEmployeesSearching_FormClosing);
			this.Load += new System.EventHandler(this.frmEmployeesSearching_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEmployeesSearching_KeyDown);
			this.pnlSelection.ResumeLayout(false);
			this.pnlSelection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pchkInActive.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbDepartment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbPrivacy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
			this.ResumeLayout(false);
		}

		private void frmEmployeesSearching_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Saves the current grid view type; Load reads it back on the next opening.
			mclsAppSettings.StoreGridViewTypeTblApplication(grdRecords);
		}

		private void frmEmployeesSearching_Load(object sender, EventArgs e)
		{
			try
			{
				SetupGrid();
				mdtblRecords = new DataTable("tblEmployees");
				SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName, -1f);
				SetupFromForPrivacy();
				txtSuchfeld.Text = msDefaultValue;
                txtSuchfeld.Focus();
				// Without an immediate search the grid stays empty until the user presses Enter or
				// the search button.
				if (boStartSearch)
				{
					StartSearch();
				}
				else
				{
					txtSuchfeld.Focus();
				}
				// The saved view name is keyed by grid and user. When one exists, the view type
				// and its layout file are applied, and the shared mouse-up handler is attached.
				string SelectedViewName = mclsAppSettings.ReadTblApplication(SDGridHelper.GetDefaultRegistryValue(grdRecords, mclsAppSettings.UserId));
				if (!String.IsNullOrEmpty(SelectedViewName))
				{
					SDGridHelper.ChangeViewType(grdRecords, SelectedViewName, SDGridHelper.GetDefaultGridLayoutPath(grdRecords, AppSettings.AppPath, mclsAppSettings.UserId, SelectedViewName));
					grdRecords.MouseUp += mclsAppSettings.grd_MouseUp;
				}
                mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			StartSearch();
		}

		private void txtSuchfeld_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the search box runs the query. Marking it handled stops the key from being
			// processed further.
			if (e.KeyChar == 13)
			{
				StartSearch();
				e.Handled = true;
			}
		}

		private void grdRecords_DoubleClick(object sender, EventArgs e)
		{
			RecordSelected();
		}

		private void grdRecords_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter on the grid takes the focused row, just like a double-click or the check
			// button.
			if (e.KeyValue == 13)
			{
				RecordSelected();
				e.Handled = true;
			}
		}

		private void frmEmployeesSearching_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so the form sees keys before its controls. Escape therefore closes
			// the dialog from any control, and Ctrl+F opens the grid filter search.
			if (e.KeyValue == 27)
			{
				Close();
				e.Handled = true;
			}
			if (e.Control && e.KeyCode == Keys.F)
			{
				SDGridHelper.FilterSearch(grdRecords);
				e.Handled = true;
			}
		}

		private void btnCheck_Click(object sender, EventArgs e)
		{
			RecordSelected();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

        private void GridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            try
            {
                // Only column and row menus are replaced by the shared grid menu. SetMenuSource is
                // called before Show so the menu acts on this grid.
                if ((e.MenuType == GridMenuType.Column) || (e.MenuType == GridMenuType.Row))
                {
                    var menu = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true);
                    mclsAppSettings.SetMenuSource(grdRecords);
                    menu.Show((Control)grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

		private void GridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
		{
			// Group rows read caption, value and child count. For example, grouping by city gives
			// "Ort: Bern (Anzahl = 12)". The column's own name is used when it has no caption.
			GridView view = sender as GridView;
			var info = e.Info as GridGroupRowInfo;
			string cap = info.Column.Caption;
			if (String.IsNullOrEmpty(cap))
			{
				cap = info.Column.ToString();
			}
			info.GroupText = cap + ": " + DataHandler.CString(info.EditValue) + " (Anzahl = " + view.GetChildRowCount(e.RowHandle).ToString() + ")";
		}
	}
}
