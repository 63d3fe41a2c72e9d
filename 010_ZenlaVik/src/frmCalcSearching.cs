/*
 * Shows a search dialog that lets the user find and pick one record from tblCalculations by a
 * search term and a completion status. The constructor applies the stored form settings and the
 * company, and Load builds the grid columns, restores the saved layout and can start a search
 * straight away. The search assembles one SQL query and binds its result table to the grid.
 * Pressing Enter, double-clicking or clicking the accept button stores the IdDoc of the focused
 * row and closes the form, so callers read SelectedID after the dialog has closed. SelectedID
 * stays empty when the user cancels.
 */
using SDControls;
using AlneZo;
using SDHelpers;
using SDImages;
using ZallaFen;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBConnection = ZallaFen.DBConnection;

namespace ZenlaVik
{ 
	public class frmCalcSearching : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Set by the caller before Load; the search restricts rows to D.IdDocType equal to this
		/// value.
		/// </summary>
		public int miParamDocType;
		public int miParamIdCompany;
        /// <summary>
        /// Stays empty until RecordSelected accepts a non-group row.
        /// </summary>
        private string msSelectedID = "";
		private bool boStartSearch;

        private AppSettings mclsAppSettings;

        private System.Data.DataTable mdtblRecords;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.Panel pnlSelection;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.RadioGroup radioGroupStatus;
        private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Copied into the search box on Load, so a caller can preset the search term.
        /// </summary>
        public string msDefaultValue = "";

		public frmCalcSearching(AppSettings clsX, bool StartSearch)
		{			
			mclsAppSettings = clsX;
            // Runs before InitializeComponent. Dispose later saves the values back with
            // SetIniFormValues before the components are released.
            mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			boStartSearch = StartSearch;
			// The field still holds its default zero here, so the company always comes from the
			// settings at construction. A caller can overwrite the public field afterwards, as
			// long as it does so before a search runs.
			if (miParamIdCompany == 0)
			{
				miParamIdCompany = mclsAppSettings.IdCompany;
			}
			this.Icon = GraphicsHelper.GetIconFromImage(ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 51));
		}

        public string SelectedID
		{
			get { return msSelectedID; }
		}

        private int CurrentRowIndex
        {
            get
            {
                // Any exception from the helper, such as one raised when no row is selected, makes
                // the getter return -1.
                try
                {
                    return SDGridHelper.SelectedRowIndex(grdRecords)[0];
                }
                catch
                {
                    return -1;
                }
            }
            set { SDGridHelper.SetSelectedRowIndex(grdRecords, value); }
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

		protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


		/// <summary>
		/// Accepts the focused row only when the grid is bound, IdDoc is non-empty and the row is
		/// not a group row. If the IdDoc cell is null, ToString throws, and the catch block reports
		/// the exception instead of closing the form.
		/// </summary>
		private void RecordSelected()
		{
			try
			{
				if (grdRecords.DataSource != null)
				{
					if (GridView1.GetFocusedRowCellValue("IdDoc").ToString() != "")
					{
						if (GridView1.IsGroupRow(GridView1.FocusedRowHandle) == false)
						{
							msSelectedID = DataHandler.CString(GridView1.GetFocusedRowCellValue("IdDoc"));
							// Closing the form at this point is what hands the ID back to the
							// caller.
							Close();
						}
					}
				}
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}


		private void SetupGrid()
		{
			try
			{
				var misgide = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
				misgide.Caption = "Kalkulationen";
				misgide.Name = "gridBand1";
				misgide.OptionsBand.ShowCaption = false;
				// Clearing the bands and columns first keeps a repeated call from adding duplicate
				// columns.
				misgide.Columns.Clear();
				GridView1.Bands.Clear();
				GridView1.Columns.Clear();
				SDGridHelper.AddGridColumn(GridView1, misgide, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", true, 40));			
				SDGridHelper.AddGridColumn(GridView1, misgide, AppRoutines.GetDefaultColumn("IdDoc", "Nummer", true, 50));
				var gcDocDate = AppRoutines.GetDefaultColumn("DocDate", "Datum", true, 70);
				// MySQL dates go through the custom formatter under the "MySqlDate" string. Every
				// other database uses a plain dd.MM.yyyy DateTime format.
				if(mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL)
				{
					gcDocDate.DisplayFormat.Format = new ZallaFen.SDCustomFormatter(); 
					gcDocDate.DisplayFormat.FormatString = "MySqlDate";
					gcDocDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
				}else{
					gcDocDate.DisplayFormat.FormatString = "dd.MM.yyyy";
					gcDocDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				}
				SDGridHelper.AddGridColumn(GridView1, misgide, gcDocDate);			
				SDGridHelper.AddGridColumn(GridView1, misgide, AppRoutines.GetDefaultColumn("IdAdress", "Kunde", true, 50));
				SDGridHelper.AddGridColumn(GridView1, misgide, AppRoutines.GetDefaultColumn("Matchcode", "Matchcode", true, 70));
				SDGridHelper.AddGridColumn(GridView1, misgide, AppRoutines.GetDefaultColumn("CompanyName1", this.mclsAppSettings.IniValues.AdressCompanyName1, true, 100));
				SDGridHelper.AddGridColumn(GridView1, misgide, AppRoutines.GetDefaultColumn("CompanyName2", this.mclsAppSettings.IniValues.AdressCompanyName2, true, 100));
				SDGridHelper.AddGridColumn(GridView1, misgide, AppRoutines.GetDefaultColumn("Street", "Strasse", true, 80));
				SDGridHelper.AddGridColumn(GridView1, misgide, AppRoutines.GetDefaultColumn("ZIP", "PLZ", true, 50));
				SDGridHelper.AddGridColumn(GridView1, misgide, AppRoutines.GetDefaultColumn("City", "Ort", true, 80));
				SDGridHelper.AddGridColumn(GridView1, misgide, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 80));
				var gcCompletelyProcessed = SDGridHelper.GetBandedGridColumn("CompletelyProcessed", "Erledigt", 20);
				DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1 = grdRecords.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
				repositoryItemCheckEdit1.Name = "rep_CompletelyProcessed";
                ExtendMySQlCheckEdit(repositoryItemCheckEdit1);
                repositoryItemCheckEdit1.PictureChecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 95);
                repositoryItemCheckEdit1.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                repositoryItemCheckEdit1.AllowGrayed = false;
                repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                gcCompletelyProcessed.ColumnEdit = repositoryItemCheckEdit1;
                // The column is one image wide plus 2 pixels of padding; for example, an image
                // width of 16 gives a column width of 18.
                gcCompletelyProcessed.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                SDGridHelper.AddGridColumn(GridView1, misgide, gcCompletelyProcessed);
				GridView1.Bands.Add(misgide);
                // The layout is restored only after all columns exist, so the saved file can match
                // them. The path is built as AppPath\Layout\grdRecords_<form name>_<UserId>.xml.
                if(mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
					string sFile = AppSettings.AppPath + "\\Layout\\" + grdRecords.Name + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
					AppRoutines.RestoreGridLayout(grdRecords, sFile, false);
				}
				
			}
			catch (Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}

        /// <summary>
        /// For MySQL, the checked and unchecked values become UInt64 1 and 0, so the editor
        /// compares cell values of that type correctly. Other databases keep the editor's defaults.
        /// </summary>
        private void ExtendMySQlCheckEdit(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit)
        {
            if (this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL)
            {
                edit.ValueChecked = UInt64.Parse("1");
                edit.ValueUnchecked = UInt64.Parse("0");
            }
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
            this.radioGroupStatus = new DevExpress.XtraEditors.RadioGroup();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSelection
            // 
            this.pnlSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSelection.Controls.Add(this.labelControl1);
            this.pnlSelection.Controls.Add(this.txtSuchfeld);
            this.pnlSelection.Controls.Add(this.radioGroupStatus);
            this.pnlSelection.Controls.Add(this.btnCheck);
            this.pnlSelection.Controls.Add(this.btnCancel);
            this.pnlSelection.Controls.Add(this.btnSearch);
            this.pnlSelection.Location = new System.Drawing.Point(0, 171);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(398, 73);
            this.pnlSelection.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 31);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 13);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "Suchbegriff";
            // 
            // txtSuchfeld
            // 
            this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(9, 48);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(221, 20);
            this.txtSuchfeld.TabIndex = 1;
            this.txtSuchfeld.TypeCode = 0;
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // radioGroupStatus
            // 
            this.radioGroupStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupStatus.EditValue = 0;
            this.radioGroupStatus.Location = new System.Drawing.Point(236, 11);
            this.radioGroupStatus.Name = "radioGroupStatus";
            this.radioGroupStatus.Properties.Appearance.Options.UseFont = true;
            this.radioGroupStatus.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Erledigte"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Offene")});
            this.radioGroupStatus.Size = new System.Drawing.Size(110, 56);
            this.radioGroupStatus.TabIndex = 16;
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCheck.Location = new System.Drawing.Point(9, 2);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(25, 25);
            toolTipTitleItem1.Text = "Übernehmen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCheck.SuperTip = superToolTip1;
            this.btnCheck.TabIndex = 14;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.Location = new System.Drawing.Point(40, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(25, 25);
            toolTipTitleItem2.Text = "Abbrechen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCancel.SuperTip = superToolTip2;
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(350, 11);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(43, 56);
            toolTipTitleItem3.Text = "Suchen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnSearch.SuperTip = superToolTip3;
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(0, 0);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(398, 169);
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
            // frmCalcSearching
            // 
            this.ClientSize = new System.Drawing.Size(399, 245);
            this.Controls.Add(this.grdRecords);
            this.Controls.Add(this.pnlSelection);
            this.KeyPreview = true;
            this.Name = "frmCalcSearching";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Suchen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCalcSearching_FormClosing);
            this.Load += new System.EventHandler(this.frmCalcSearching_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCalcSearching_KeyDown);
            this.pnlSelection.ResumeLayout(false);
            this.pnlSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);
        }
	
        /// <summary>
        /// Saves the grid view type on closing; Load reads it back through ReadTblApplication the
        /// next time the form opens.
        /// </summary>
        private void frmCalcSearching_FormClosing(object sender, FormClosingEventArgs e)
        {
            mclsAppSettings.StoreGridViewTypeTblApplication(grdRecords);
        }

        private void frmCalcSearching_Load(object sender, EventArgs e)
		{
			try
			{
				// The table must exist before the optional PerformClick, because btnSearch_Click
				// calls Clear on it and would otherwise throw.
				SetupGrid();
				mdtblRecords = new System.Data.DataTable("tblCalculations");
                ZallaFen.SDGridHelper.SetFont(grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, ZallaFen.GlobalSettings.WinFormsDefaultFontSize);
				txtSuchfeld.Text = msDefaultValue;
				txtSuchfeld.Focus();
				// With boStartSearch set, the search runs at once using msDefaultValue as the
				// term.
				if (boStartSearch)
				{
					btnSearch.PerformClick();
				}
				else
				{
					txtSuchfeld.Focus();
				}
				var s = mclsAppSettings.ReadTblApplication(SDGridHelper.GetDefaultRegistryValue(grdRecords, mclsAppSettings.UserId));
				// An empty result means no view type was stored, so the grid keeps the banded view
				// built by SetupGrid.
				if(!string.IsNullOrEmpty(s))
				{
					SDGridHelper.ChangeViewType(grdRecords, s, SDGridHelper.GetDefaultGridLayoutPath(grdRecords, AppSettings.AppPath, mclsAppSettings.UserId, s));
					grdRecords.MouseUp += mclsAppSettings.grd_MouseUp;
				}
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void btnSearch_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Clearing the old table empties the grid even if the query below fails.
				mdtblRecords.Clear();
				string sqlSQL = "SELECT D.IdCompany,D.DocDate,D.IdDoc,D.Ordertext,D.CompletelyProcessed,D.Subject,D.IdAdress,A.CompanyName1,A.CompanyName2,A.ZIP,A.City,A.Street,A.Matchcode FROM tblCalculations D LEFT JOIN tblAdress A ON A.ID = D.IdAdress";
				string sqlFilter = " WHERE D.IdCompany=" + miParamIdCompany.ToString() + " AND D.IdDocType=" + miParamDocType.ToString();
                
                // The raw term is passed through EscapeLikeValue before it is placed inside the
                // LIKE patterns.
                string sTmp = ZallaFen.TableHandler.EscapeLikeValue(txtSuchfeld.Text);
				
                // The term is matched as a substring of eight columns joined by OR. For example,
                // "Mei" produces "AND (D.IdDoc LIKE '%Mei%' OR A.CompanyName1 LIKE '%Mei%' ... OR
                // A.City LIKE '%Mei%')". An empty term gives '%%', which matches every non-null
                // value.
                sqlFilter = sqlFilter + " AND (D.IdDoc LIKE '%" + sTmp + "%'";
				sqlFilter = sqlFilter + " OR A.CompanyName1 LIKE '%" + sTmp + "%'";
				sqlFilter = sqlFilter + " OR D.Ordertext LIKE '%" + sTmp + "%'";
				sqlFilter = sqlFilter + " OR D.Subject LIKE '%" + sTmp + "%'";
				sqlFilter = sqlFilter + " OR A.Matchcode LIKE '%" + sTmp + "%'";
				sqlFilter = sqlFilter + " OR A.CompanyName2 LIKE '%" + sTmp + "%'";
				sqlFilter = sqlFilter + " OR A.ZIP LIKE '%" + sTmp + "%'";
				sqlFilter = sqlFilter + " OR A.City LIKE '%" + sTmp + "%')";

				// Index 0 adds no condition, index 1 keeps completed rows and index 2 keeps open
				// rows. For a completed row, MSSQL is compared with -1 and every other database
				// with 1.
				switch (radioGroupStatus.SelectedIndex)
				{
					case 0:
						sqlFilter = sqlFilter + "";
						break;
					case 1:
						if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MSSQL)
						{
							sqlFilter = sqlFilter + " AND (D.CompletelyProcessed = -1)";
						}
						else
						{
							sqlFilter = sqlFilter + " AND (D.CompletelyProcessed = 1)";
						}
						break;
					case 2:
						sqlFilter = sqlFilter + " AND (D.CompletelyProcessed = 0)";
						break;
				}

				var sqlDa = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlSQL + sqlFilter);
				var dts = new System.Data.DataSet();
				sqlDa.Fill(dts);

				// The table filled by the adapter replaces the one created in Load, so later
				// searches call Clear on this new table.
				mdtblRecords = dts.Tables[0];
				// The grid is hidden while its DataSource is swapped and shown again afterwards.
				grdRecords.Visible = false;
				grdRecords.DataSource = mdtblRecords;
				grdRecords.Visible = true;

				// When rows are found, focus moves to the grid so Enter can accept a row at once;
				// with no rows, the user stays in the search box to try another term.
				if (mdtblRecords.Rows.Count > 0)
				{
					grdRecords.Focus();
				}
				else
				{
					txtSuchfeld.Focus();
				}

			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void txtSuchfeld_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the search box runs the search, and setting Handled keeps the key from
			// being processed further.
			if (e.KeyChar == '\r')
			{
				btnSearch.PerformClick();
				e.Handled = true;
			}
		}

		private void grdRecords_DoubleClick(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (GridView1.IsGroupRow(GridView1.FocusedRowHandle) == false)
				{
					RecordSelected();
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		private void grdRecords_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Key value 13 is Enter, which accepts the focused row.
			if (e.KeyValue == 13)
			{
				RecordSelected();
				e.Handled = true;
			}
		}

        private void frmCalcSearching_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees these keys before its controls. Key value 27
            // (Escape) closes the form without a selection, and Ctrl+F opens the grid's filter
            // search.
            if (e.KeyValue == 27)
            {
                this.Close();
                e.Handled = true;
            }
            if (e.Control && (e.KeyCode == Keys.F))
            {
                SDGridHelper.FilterSearch(grdRecords); e.Handled = true;
            }
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            RecordSelected();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            try
            {
                // Only the user and column menus are shown, as the shared "GridStandard" context
                // menu at the click point. Other menu types are left unchanged.
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)
                {
                    mclsAppSettings.SetMenuSource(grdRecords);
                    mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true).Show(grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }



        private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            GridView gridView = sender as GridView;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            string sColumnCaption = "";
            // When the column has no caption, the group row falls back to the column's ToString.
            if (String.Compare(info.Column.Caption, String.Empty, false) == 0)
                sColumnCaption = info.Column.ToString();
            else
                sColumnCaption = info.Column.Caption;
            // Produces text such as "Ort: Bremen (Anzahl = 4)", where the number counts the
            // group's child rows.
            info.GroupText = sColumnCaption + ": " + ZallaFen.DataHandler.CString(info.EditValue) + " (Anzahl = " + gridView.GetChildRowCount(e.RowHandle) + ")";
        }

    }

}
