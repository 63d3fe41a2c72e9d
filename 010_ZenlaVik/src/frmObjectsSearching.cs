/*
 * Lets the user pick one object record for a given company and document type through a free-text
 * search. On Load the grid columns are built, the object-type combo is filled, and either a search
 * runs at once (when msDefaultValue is set) or focus goes to the search box. btnSearch_Click joins
 * the objects table with its details and owner address tables, matches the escaped search text
 * with LIKE against many text columns, and binds the result to the grid. Double-click, Enter in
 * the grid or btnCheck store the focused row's IdDoc in SelectedID and close the form. Escape or
 * btnCancel close the form without setting it.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid;
using ZallaFen;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenlaVik
{
	/// <summary>
	/// Callers set the public fields (miParamDocType, miParamIdCompany, msDefaultValue) after
	/// construction and before showing the form, because Load and the search read them.
	/// </summary>
	public class frmObjectsSearching : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		private System.Windows.Forms.Panel pnlSelection;
		private DevExpress.XtraGrid.GridControl grdRecords;
		private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
		private System.Windows.Forms.Label lblObjectType;
		private ZallaFen.Controls.IO.SDCombiBox pcmbIdObjectType;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// miParamIdCompany filters O.IdCompany and miParamDocType filters O.IdDocType in every
		/// search; a doc type left at 0 is queried as IdDocType=0.
		/// </summary>
		public int miParamDocType, miParamIdCompany;
		/// <summary>
		/// Holds the chosen row's IdDoc as a string; it stays "" when the form closes without a row
		/// being taken.
		/// </summary>
		private string msSelectedID = "";
		/// <summary>
		/// Copied into txtSuchfeld on Load; a non-empty value triggers an immediate search.
		/// </summary>
		public string msDefaultValue = "";
		private bool boStartSearch;
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Last search result; Load creates it empty so SetCurrentFocus can read Rows.Count before
		/// any search has run.
		/// </summary>
		private DataTable mdtblRecords;

		public frmObjectsSearching(AppSettings clsX, bool StartSearch)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);

			InitializeComponent();

			mclsAppSettings.SetupForm(this);
			// Falls back to the settings' company when none is set; a caller assigning the public
			// field after construction overrides this.
			if (miParamIdCompany == 0)
			{
				miParamIdCompany = mclsAppSettings.IdCompany;
			}
			boStartSearch = StartSearch;
			this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 51));
		}

		/// <summary>
		/// Read by the caller once the form has closed; empty means nothing was chosen.
		/// </summary>
		public string SelectedID
		{
			get 
			{
				return msSelectedID;
			}
		}

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}
		/// <summary>
		/// Clears the band and view columns first, so calling it again does not duplicate columns.
		/// Each column is added to both GridView1 and gridBand1 so it shows under the band. The
		/// field names must match the columns returned by the search query (O.*, A.*,
		/// D.Description, D.SerialNumber).
		/// </summary>
		private void SetupGrid()
		{
			try
			{
				this.gridBand1.Columns.Clear();
				this.GridView1.Columns.Clear();

				var customFormatter = new ZallaFen.SDCustomFormatter();

				DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn clm;

				clm = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 75, false);
				clm.AppearanceCell.Options.UseTextOptions = true;
				clm.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("IdDoc", "ID", "GridColumnId", true, 50, false);
				clm.AppearanceCell.Options.UseTextOptions = true;
				clm.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("ObjectNumber", "Objektnummer", true, 60, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("ObjectName", "Objektname", true, 80, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("DocDate", "Datum", true, 70, false);
				// MySQL dates go through SDCustomFormatter with the "MySqlDate" format string;
				// other databases use a standard DateTime format of day.month.four-digit year.
				if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql)
				{
					clm.DisplayFormat.Format = customFormatter;
					clm.DisplayFormat.FormatString = "MySqlDate"; 
					clm.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
				}
				else
				{
					clm.DisplayFormat.FormatString = "dd.MM.yyyy";
					clm.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime; 
				}
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("IdAdress", "Eigentümer", true, 70, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("Matchcode", "Suchbegriff", false, 70, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				// The captions of the two company-name columns and the serial-number column come
				// from ini values, not fixed text.
				clm = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 80, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 80, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("Street", "Strasse", true, 80, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("Zip", "PLZ", true, 80, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("City", "Ort", true, 80, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("LocationAdress1", "Standort Name1", true, 100, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("LocationAdress2", "Standort Name2", false, 100, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("LocationStreet", "Standort Strasse", false, 100, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("LocationZIP", "Standort PLZ", false, 80, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("LocationCity", "Standort Ort", false, 100, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("Description", "Bezeichnung", true, 80, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("SerialNumber", mclsAppSettings.IniValues.ObjectDetails_SerialNumber, true, 50, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("FreeTextField1", "freies Feld 1", false, 70, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("FreeTextField2", "freies Feld 2", false, 70, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("FreeTextField3", "freies Feld 3", false, 70, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("FreeTextField4", "freies Feld 4", false, 70, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				clm = AppRoutines.GetDefaultColumn("FreeTextField5", "freies Feld 5", false, 70, false);
				gridBand1.Columns.Add(clm);
				GridView1.Columns.Add(clm);

				// The band is registered with the view only after its columns are filled.
				GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
				this.gridBand1});

				// The layout file is AppPath\Layout\grdRecords_frmObjectsSearching_<UserId>.xml,
				// built from the grid name, the form name and the user id. It is restored after
				// the columns exist so the saved layout can apply to them.
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					string sFilename = AppSettings.AppPath + "\\Layout\\" + grdRecords.Name + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";

					AppRoutines.RestoreGridLayout(grdRecords, sFilename, false);
				}
			}
			catch (Exception exc)
			{
				// Errors are shown and not rethrown, so the grid may be left with only some of its
				// columns.
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		/// <summary>
		/// Focus moves to the grid's first row only when there are results and the search box is
		/// not empty. For example, an empty search that lists rows still leaves the cursor in
		/// txtSuchfeld.
		/// </summary>
		private void SetCurrentFocus()
		{
			if (this.mdtblRecords.Rows.Count > 0 && !string.IsNullOrEmpty(this.txtSuchfeld.Text))
			{
				this.ActiveControl = this.grdRecords;
				this.GridView1.FocusedRowHandle = 0;
			}
			else
			{
				this.ActiveControl = this.txtSuchfeld;
			}
		}
		/// <summary>
		/// Does nothing, and keeps the form open, unless a data source is bound, the view has at
		/// least one row, and the focused row is a data row rather than a group row. A group row
		/// has no IdDoc cell to read.
		/// </summary>
		private void RecordSelected()
		{
			try
			{
				if (this.grdRecords.DataSource != null && this.GridView1.RowCount > 0 && !this.GridView1.IsGroupRow(this.GridView1.FocusedRowHandle))
				{
					this.msSelectedID = DataHandler.CString(this.GridView1.GetFocusedRowCellValue("IdDoc"));
					this.Close();
				}
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Form values are written back to the ini on every Dispose call, including when
			// disposing is false, before the components are released.
			this.mclsAppSettings.SetIniFormValues(this);

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Vom Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			this.pnlSelection = new System.Windows.Forms.Panel();
			this.lblObjectType = new System.Windows.Forms.Label();
			this.pcmbIdObjectType = new ZallaFen.Controls.IO.SDCombiBox();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
			this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.grdRecords = new DevExpress.XtraGrid.GridControl();
			this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.pnlSelection.SuspendLayout();
			this.txtSuchfeld.Properties.BeginInit();
			this.grdRecords.BeginInit();
			this.GridView1.BeginInit();
			this.SuspendLayout();
			// 
			// pnlSelection
			// 
			this.pnlSelection.Controls.Add(this.lblObjectType);
			this.pnlSelection.Controls.Add(this.pcmbIdObjectType);
			this.pnlSelection.Controls.Add(this.btnCancel);
			this.pnlSelection.Controls.Add(this.labelControl1);
			this.pnlSelection.Controls.Add(this.btnCheck);
			this.pnlSelection.Controls.Add(this.txtSuchfeld);
			this.pnlSelection.Controls.Add(this.btnSearch);
			this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlSelection.Location = new System.Drawing.Point(0, 274);
			this.pnlSelection.Name = "pnlSelection";
			this.pnlSelection.Size = new System.Drawing.Size(499, 74);
			this.pnlSelection.TabIndex = 0;
			// 
			// lblObjectType
			// 
			this.lblObjectType.Location = new System.Drawing.Point(87, 21);
			this.lblObjectType.Name = "lblObjectType";
			this.lblObjectType.Size = new System.Drawing.Size(72, 17);
			this.lblObjectType.TabIndex = 46;
			this.lblObjectType.Text = "Objektart";
			// 
			// pcmbIdObjectType
			// 
			this.pcmbIdObjectType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pcmbIdObjectType.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pcmbIdObjectType.DataField = "";
			this.pcmbIdObjectType.DataSource = null;
			this.pcmbIdObjectType.DisplayMember = "";
			this.pcmbIdObjectType.Location = new System.Drawing.Point(163, 17);
			this.pcmbIdObjectType.Margin = new System.Windows.Forms.Padding(1);
			this.pcmbIdObjectType.Modified = false;
			this.pcmbIdObjectType.Name = "pcmbIdObjectType";
			this.pcmbIdObjectType.ReadOnly = false;
			this.pcmbIdObjectType.Size = new System.Drawing.Size(180, 24);
			this.pcmbIdObjectType.SizeCombo = 80;
			this.pcmbIdObjectType.TabIndex = 45;
			this.pcmbIdObjectType.UseParentFont = true;
			this.pcmbIdObjectType.ValueMember = "";
			this.pcmbIdObjectType.Appearance.Options.UseBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(43, 5);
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
			this.labelControl1.Location = new System.Drawing.Point(15, 31);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(55, 13);
			this.labelControl1.TabIndex = 20;
			this.labelControl1.Text = "Suchbegriff";
			// 
			// btnCheck
			// 
			this.btnCheck.Location = new System.Drawing.Point(12, 5);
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
			this.txtSuchfeld.Location = new System.Drawing.Point(12, 48);
			this.txtSuchfeld.MaxLength = 0;
			this.txtSuchfeld.Name = "txtSuchfeld";
			this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
			this.txtSuchfeld.Size = new System.Drawing.Size(331, 20);
			this.txtSuchfeld.TabIndex = 1;
			this.txtSuchfeld.TypeCode = 0;
			this.txtSuchfeld.UseParentFont = true;
			this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearch.Location = new System.Drawing.Point(447, 11);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(45, 56);
			toolTipTitleItem3.Text = "Suchen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnSearch.SuperTip = superToolTip3;
			this.btnSearch.TabIndex = 1;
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
			this.grdRecords.Size = new System.Drawing.Size(499, 273);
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
			this.gridBand1.Caption = "Objekte";
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.OptionsBand.ShowCaption = false;
			this.gridBand1.Width = 548;
			// 
			// frmObjectsSearching
			// 
			this.ClientSize = new System.Drawing.Size(499, 348);
			this.Controls.Add(this.grdRecords);
			this.Controls.Add(this.pnlSelection);
			this.KeyPreview = true;
			this.Name = "frmObjectsSearching";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Suchen";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmObjectsSearching_FormClosing);
			this.Load += new System.EventHandler(this.frmObjectsSearching_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmObjectsSearching_KeyDown);
			this.pnlSelection.ResumeLayout(false);
			this.pnlSelection.PerformLayout();
			this.txtSuchfeld.Properties.EndInit();
			this.grdRecords.EndInit();
			this.GridView1.EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Saves the grid's view type so that Load can read it back through ReadTblApplication next
		/// time.
		/// </summary>
		private void frmObjectsSearching_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			this.mclsAppSettings.StoreGridViewTypeTblApplication(this.grdRecords);
		}
		private void frmObjectsSearching_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Columns are built before the font is set and before any data is bound, so both
				// apply to the final columns.
				SetupGrid();

				ZallaFen.SDGridHelper.SetFont(this.grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);

				// An empty placeholder table; the search replaces it with the DataSet's table.
				mdtblRecords = new DataTable("tblObjects");

				this.mclsAppSettings.Constants.FillListControl(this.mclsAppSettings.Constants.TypeMainObject, this.pcmbIdObjectType, "");
                this.mclsAppSettings.TranslateSDCombiBoxColumns(this);

				this.txtSuchfeld.Text = this.msDefaultValue;
				// PerformClick runs btnSearch_Click directly, which calls SetCurrentFocus itself;
				// only the no-default branch needs the explicit call.
				if (!string.IsNullOrEmpty(this.msDefaultValue))
				{
					this.btnSearch.PerformClick();
				}
				else
				{
					SetCurrentFocus();
				}

				// A stored view type, keyed by grid and user id, switches the grid to that view
				// and its user layout file. Only in that case is the shared mouse-up handler
				// attached.
				string sViewTypeDefault = mclsAppSettings.ReadTblApplication(ZallaFen.SDGridHelper.GetDefaultRegistryValue(this.grdRecords, this.mclsAppSettings.UserId));

				if (!string.IsNullOrEmpty(sViewTypeDefault))
				{
					ZallaFen.SDGridHelper.ChangeViewType(this.grdRecords, sViewTypeDefault, ZallaFen.SDGridHelper.GetDefaultGridLayoutPath(this.grdRecords, AppSettings.AppPath, this.mclsAppSettings.UserId, sViewTypeDefault));
					this.grdRecords.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mclsAppSettings.grd_MouseUp);
				}

				this.mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		/// <summary>
		/// Builds one SQL statement and replaces the grid's data source with the result. For text
		/// "ab" the WHERE clause becomes "O.IdCompany=c AND O.IdDocType=t AND (O.IdDoc LIKE '%ab%'
		/// OR ... OR A.Matchcode LIKE '%ab%')". An empty text yields LIKE '%%', which matches any
		/// row where at least one searched column is not null.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				DataSet objDataSet = new DataSet();

				string sSelect;

				mdtblRecords.Clear();

				// The INNER JOIN drops objects whose IdAdress has no address row. The LEFT JOIN
				// keeps objects without details, leaving Description and SerialNumber null.
				// Details are matched on IdDoc, IdDocType and IdCompany together.
				sSelect = "SELECT O.*, A.*, D.Description, D.SerialNumber FROM tblAdress A INNER JOIN (tblObjects O LEFT JOIN tblObjects_Details D ON (O.IdDoc = D.IdDoc) AND (O.IdDocType = D.IdDocType) AND (O.IdCompany = D.IdCompany))  ON A.ID = O.IdAdress";

				StringBuilder sbSql = new StringBuilder();

				sbSql.Append(" WHERE O.IdCompany=" + this.miParamIdCompany.ToString() + " AND O.IdDocType=" + this.miParamDocType.ToString());

				// The text is escaped once and the same value is placed inside single quotes in
				// every LIKE clause.
				var escapedSearchText = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				// The opening parenthesis groups all OR terms, which close at the last Matchcode
				// clause, so the company and doc-type conditions apply to every alternative.
				sbSql.Append(string.Format(" AND (O.IdDoc LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR O.ObjectName LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR O.ObjectNumber LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR A.CompanyName1 LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR O.IdAdress LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR A.CompanyName2 LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR A.Matchcode LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR A.Zip LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR A.Street LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR D.SerialNumber LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR D.Description LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR O.LocationAdress1 LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR O.LocationAdress2 LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR O.FreeTextField1 LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR O.FreeTextField2 LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR O.FreeTextField3 LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR O.FreeTextField4 LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR O.FreeTextField5 LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR A.City LIKE '%{0}%'", escapedSearchText));
				sbSql.Append(string.Format(" OR A.Matchcode LIKE '%{0}%')", escapedSearchText));
                
				int iIdObjectType;
				// The type filter is added only when the combo text parses as an integer. For
				// example, "3" appends " AND O.IdObjectType=3"; non-numeric text adds no filter.
				if (!string.IsNullOrEmpty(this.pcmbIdObjectType.Text) && int.TryParse(this.pcmbIdObjectType.Text, out iIdObjectType))
				{
					sbSql.Append(string.Format(" AND O.IdObjectType={0}", iIdObjectType));
				}

                // The adapter fills the DataSet with the single result set, which then becomes
                // Tables[0].
                ZallaFen.DBConnection.SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, sSelect + sbSql.ToString()).Fill(objDataSet);

				this.mdtblRecords = objDataSet.Tables[0];

				// The grid is hidden while the new table is bound and shown again afterwards.
				this.grdRecords.Visible = false;

				this.mdtblRecords = objDataSet.Tables[0];
				this.grdRecords.DataSource = objDataSet.Tables[0];

				this.grdRecords.Visible = true;

				SetCurrentFocus();
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}

		}
		/// <summary>
		/// Enter in the search box runs the search. Marking the key handled stops the carriage
		/// return from being processed further by the text box.
		/// </summary>
		private void txtSuchfeld_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				this.btnSearch.PerformClick();
				e.Handled = true;
			}
		}
		
		private void grdRecords_DoubleClick(object sender, System.EventArgs e)
		{
			RecordSelected();
		}

		/// <summary>
		/// Enter (key value 13) in the grid takes the focused row, just as a double-click does.
		/// </summary>
		private void grdRecords_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue == 13)
			{
				RecordSelected();
				e.Handled = true;
			}
		}

		/// <summary>
		/// KeyPreview is on, so these keys reach the form from any child control. Escape (27)
		/// closes without a selection, and Ctrl+F opens the grid's filter search.
		/// </summary>
		private void frmObjectsSearching_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue == 27)
			{
				this.Close();
				e.Handled = true;
			}
			if (e.Control && e.KeyCode == Keys.F)
			{
                ZallaFen.SDGridHelper.FilterSearch(this.grdRecords);
				e.Handled = true;
			}
		}

		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			RecordSelected();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Only row and column menus are handled here: the menu source is set to this grid, then
		/// the "GridStandard" context menu opens at the click point.
		/// </summary>
		private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
		{
			try
			{
				if ((e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column))
				{
					this.mclsAppSettings.SetMenuSource(this.grdRecords);
					this.mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true).Show(this.grdRecords, e.HitInfo.HitPoint);
				}
			}
			catch (Exception exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		/// <summary>
		/// Group rows read "caption: value (Anzahl = n)", where n is the child-row count. For
		/// example, grouping by City gives "Ort: &lt;value&gt; (Anzahl = 4)". When the column has
		/// no caption, its ToString() text is used instead.
		/// </summary>
		private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
		{
			GridView View = sender as GridView;
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo Info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;

			string Caption = Info.Column.Caption;

			if (string.IsNullOrEmpty(Caption))
			{
				Caption = Info.Column.ToString();
			}

			Info.GroupText = Caption + ": " + DataHandler.CString(Info.EditValue) + " (Anzahl = " + View.GetChildRowCount(e.RowHandle).ToString() + ")";
		}
	}
}
