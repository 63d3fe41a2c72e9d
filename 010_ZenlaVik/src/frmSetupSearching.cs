/*
 * Lets the user search company records and pick one. Enter in the search box, the default button
 * or a search at load queries tblCompanies left-joined with tblCountries, matching the term
 * anywhere in Nr or Lettering, and binds the result to a banded grid. A double-click, Enter in the
 * grid or the check button stores the focused row's Nr and closes the form, and the caller reads
 * it through SelectedID. Escape or cancel close the form with SelectedID left empty. Grid layout
 * and view type are restored on load and stored again on closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using System.Data;
using System.Windows.Forms;
using DevExpress.Skins;
using ZallaFen;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using AlneZo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using ZallaFen.Controls.IO;
using ZallaFen.DBConnection;
using SDImages;

namespace ZenlaVik
{
	public class frmSetupSearching : DevExpress.XtraEditors.XtraForm
	{
		public int miParamDocType = 0;
		public int miParamIdCompany = 0;	
		
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		private System.Windows.Forms.Panel pnlSelection;
		/// <summary>
		/// Stays empty unless RecordSelected accepts a non-group row with a non-empty Nr, so an
		/// empty SelectedID after closing means nothing was chosen.
		/// </summary>
		private string msSelectedID =  "";
		/// <summary>
		/// Copied into the search box in Load, so it must be set before the form is shown.
		/// </summary>
		public string msDefaultValue = "";
		private DevExpress.XtraGrid.GridControl grdRecords;
		/// <summary>
		/// When true, Load runs the search at once with the default value.
		/// </summary>
		private bool boStartSearch = false;
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Load creates an empty table so that the first btnSearch_Click can call Clear on it; each
		/// search then replaces it with the query's result table.
		/// </summary>
		private DataTable mdtblRecords;
		private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private SDTextBox txtSuchfeld;
		private System.ComponentModel.IContainer components;

		public frmSetupSearching(AppSettings clsX, bool StartSearch)
		{
			mclsAppSettings = clsX;
			// Form values are applied before the controls exist, and SetupForm only after
			// InitializeComponent has created them; keep this order.
			mclsAppSettings.SetFormValues(this);		
			
			InitializeComponent();			
			
			mclsAppSettings.SetupForm(this);	

			if (miParamIdCompany == 0) {
				miParamIdCompany = mclsAppSettings.IdCompany;
			}
			
			boStartSearch = StartSearch;

			this.Icon = GraphicsHelper.GetIconFromImage(ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 51));
		}
		
		public string SelectedID
		{
			get {return msSelectedID;}
		}
		
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() {
			return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{						
			// Form values are written back on every Dispose call, before the designer components
			// are released.
			mclsAppSettings.SetIniFormValues(this);
			
			if( disposing )
			{
				if(components != null) {
					components.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}
		/// <summary>
		/// Closes the form only if three guards pass: the grid is bound, the focused Nr is
		/// non-empty and the focused row is not a group row. Otherwise the form stays open;
		/// exceptions are shown, not rethrown.
		/// </summary>
		private void RecordSelected()
		{
			try {	

				if (grdRecords.DataSource != null) {
					if (DataHandler.CString(GridView1.GetFocusedRowCellValue("Nr")) != "")
					{											
						if (!GridView1.IsGroupRow(GridView1.FocusedRowHandle))
						{																
							msSelectedID = DataHandler.CString(GridView1.GetFocusedRowCellValue("Nr"));
							this.Close();
						}
					}
				}
	        } catch(Exception exc) {
		        mclsAppSettings.ExHandler.ShowException(exc);  
	        }
		} 
		
		private void SetupGrid()
		{
			try {						
			
				// Clearing first keeps a repeated call from adding the columns twice.
				this.gridBand1.Columns.Clear();
				GridView1.Columns.Clear();

				// Each column is appended to the band and to the view, so this order is the
				// display order: Nr, Lettering, Shortcut, Country, IsMemberOfEU. IdCountry is
				// queried but gets no column.
				BandedGridColumn gcID = AppRoutines.GetDefaultColumn("Nr", "Nummer", "GridColumnID", true, 70, false);					
				gcID.AppearanceCell.Options.UseTextOptions = true;
				gcID.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		
				this.gridBand1.Columns.Insert(this.gridBand1.Columns.Count, gcID);
				GridView1.Columns.Add(gcID);								
				
				BandedGridColumn gcLettering = AppRoutines.GetDefaultColumn("Lettering", "Beschreibung", "GridColumnDescription", true, 200, false);									
				this.gridBand1.Columns.Insert(this.gridBand1.Columns.Count, gcLettering);
				GridView1.Columns.Add(gcLettering);
				
				BandedGridColumn gcShortcut = AppRoutines.GetDefaultColumn("Shortcut", "Kurztext", false, 50, false);
				this.gridBand1.Columns.Insert(this.gridBand1.Columns.Count, gcShortcut);
				GridView1.Columns.Add(gcShortcut);

				BandedGridColumn gcCountry = AppRoutines.GetDefaultColumn("Country", "Land", false, 70, false);
				this.gridBand1.Columns.Insert(this.gridBand1.Columns.Count, gcCountry);
				GridView1.Columns.Add(gcCountry);
				
				// Sized to one small image plus a margin, e.g. 16 + 2 = 18 pixels for 16-pixel
				// icons.
				BandedGridColumn gcIsMemberOfEU = AppRoutines.GetDefaultColumn("IsMemberOfEU", "IsMemberOfEU", false, mclsAppSettings.ImageList16.ImageSize.Width + 2, false);
				this.gridBand1.Columns.Insert(this.gridBand1.Columns.Count, gcIsMemberOfEU);
				GridView1.Columns.Add(gcIsMemberOfEU);

				this.GridView1.Bands.AddRange(new GridBand[] {this.gridBand1});
				
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					// With AppPath "C:\App" and UserId 7 this gives
					// C:\App\Layout\grdRecords_frmSetupSearching_7.xml, one saved layout per user.
					string gridViewFileLayout = AppSettings.AppPath + @"\Layout\" + grdRecords.Name + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";

					AppRoutines.RestoreGridLayout(grdRecords, gridViewFileLayout, false);
				}
			} catch (Exception exc) {
			mclsAppSettings.ExHandler.ShowException(exc);
	    }
		}

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
			this.pnlSelection = new System.Windows.Forms.Panel();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
			this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.grdRecords = new DevExpress.XtraGrid.GridControl();
			this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.pnlSelection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlSelection
			// 
			this.pnlSelection.Controls.Add(this.btnCancel);
			this.pnlSelection.Controls.Add(this.labelControl1);
			this.pnlSelection.Controls.Add(this.btnCheck);
			this.pnlSelection.Controls.Add(this.txtSuchfeld);
			this.pnlSelection.Controls.Add(this.btnSearch);
			this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlSelection.Location = new System.Drawing.Point(0, 233);
			this.pnlSelection.Name = "pnlSelection";
			this.pnlSelection.Size = new System.Drawing.Size(304, 74);
			this.pnlSelection.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(43, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(25, 25);
			toolTipTitleItem9.Text = "Abbrechen";
			superToolTip9.Items.Add(toolTipTitleItem9);
			this.btnCancel.SuperTip = superToolTip9;
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(15, 33);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(62, 14);
			this.labelControl1.TabIndex = 20;
			this.labelControl1.Text = "Suchbegriff";
			// 
			// btnCheck
			// 
			this.btnCheck.Location = new System.Drawing.Point(12, 5);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(25, 25);
			toolTipTitleItem10.Text = "Übernehmen";
			superToolTip10.Items.Add(toolTipTitleItem10);
			this.btnCheck.SuperTip = superToolTip10;
			this.btnCheck.TabIndex = 14;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// txtSuchfeld
			// 
			this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSuchfeld.DataField = "";
			this.txtSuchfeld.Location = new System.Drawing.Point(12, 49);
			this.txtSuchfeld.MaxLength = 0;
			this.txtSuchfeld.Name = "txtSuchfeld";
			this.txtSuchfeld.Properties.Appearance.Options.UseFont = true;
			this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
			this.txtSuchfeld.Size = new System.Drawing.Size(217, 21);
			this.txtSuchfeld.TabIndex = 1;
			this.txtSuchfeld.TypeCode = ZallaFen.Controls.IO.SDTextBox.TextBoxType.None;
			this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearch.Location = new System.Drawing.Point(256, 11);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(45, 56);
			toolTipTitleItem11.Text = "Suchen";
			superToolTip11.Items.Add(toolTipTitleItem11);
			this.btnSearch.SuperTip = superToolTip11;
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
			this.grdRecords.Size = new System.Drawing.Size(304, 232);
			this.grdRecords.TabIndex = 8;
			this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
			this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
			this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdRecords_KeyDown);
			// 
			// GridView1
			// 
			this.GridView1.ActiveFilterEnabled = false;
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
			this.gridBand1.Caption = "Einstellungen";
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.OptionsBand.ShowCaption = false;
			this.gridBand1.Width = 548;
			// 
			// frmSetupSearching
			// 
			this.AcceptButton = this.btnSearch;
			this.ClientSize = new System.Drawing.Size(304, 307);
			this.Controls.Add(this.grdRecords);
			this.Controls.Add(this.pnlSelection);
			this.KeyPreview = true;
			this.Name = "frmSetupSearching";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Suchen";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSetupSearching_FormClosing);
			this.Load += new System.EventHandler(this.frmSetupSearching_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSetupSearching_KeyDown);
			this.pnlSelection.ResumeLayout(false);
			this.pnlSelection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	
		private void frmSetupSearching_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Stores the current view type so that Load can restore it next time.
			mclsAppSettings.StoreGridViewTypeTblApplication(grdRecords);
		}

		private void frmSetupSearching_Load(object sender, EventArgs e)
		{
			try {
				
				//Define columns
				SetupGrid();
				
				mdtblRecords = new DataTable("tblCompanies");																																					
				
				SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName, -1);
				
				txtSuchfeld.Text = msDefaultValue;
				txtSuchfeld.Focus();
				
				// The immediate search runs before the stored view type is applied below.
				if (boStartSearch == true)
				{
					btnSearch.PerformClick();
				}
				else
				{
					txtSuchfeld.Focus();
				}
				
				string strGridLayoutDescription = mclsAppSettings.ReadTblApplication(SDGridHelper.GetDefaultRegistryValue(grdRecords, mclsAppSettings.UserId));
				// The view type is changed and the mouse-up handler attached only when a
				// description was stored.
				if (!string.IsNullOrEmpty(strGridLayoutDescription)) {
					SDGridHelper.ChangeViewType(grdRecords, strGridLayoutDescription, SDGridHelper.GetDefaultGridLayoutPath(grdRecords, AppSettings.AppPath, mclsAppSettings.UserId, strGridLayoutDescription));
					grdRecords.MouseUp += mclsAppSettings.grd_MouseUp;
				}
	        }catch(Exception exc) {
		        mclsAppSettings.ExHandler.ShowException(exc);  
	        }	        
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			try {
			
				// Empties the previous result before the new table replaces it.
				mdtblRecords.Clear();

				string strSQL =   "SELECT tblCompanies.Nr, tblCompanies.Lettering, tblCompanies.IdCountry, "
                                + "       tblCountries.Shortcut, tblCountries.Country, tblCountries.IsMemberOfEU "
                                + "FROM   tblCompanies "
                                + "       LEFT JOIN tblCountries ON tblCompanies.IdCountry = tblCountries.Nr";

				string strSQL_Filter = "";								
				string escapedValue = TableHandler.EscapeLikeValue(txtSuchfeld.Text);

				// The escaped term is wrapped in % on both sides, so it matches anywhere. "mar"
				// gives WHERE (tblCompanies.Nr LIKE '%mar%' OR tblCompanies.Lettering LIKE
				// '%mar%'). An empty term gives '%%', which matches every row whose Nr or
				// Lettering is not null.
				strSQL_Filter += string.Format(" WHERE (tblCompanies.Nr LIKE '%{0}%'", escapedValue);
				strSQL_Filter += string.Format(" OR tblCompanies.Lettering LIKE '%{0}%')", escapedValue);
																				
				DataSet dstSDT = new DataSet();
				
				SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQL + strSQL_Filter).Fill(dstSDT);
		
				// The adapter fills one result set, so the first table holds all rows.
				mdtblRecords = dstSDT.Tables[0];
											
				// The grid is hidden while it is rebound and shown again afterwards.
				grdRecords.Visible = false;
				grdRecords.DataSource = mdtblRecords;
				grdRecords.Visible = true;
										
				// With hits, focus moves to the grid so Enter there selects a row. With none,
				// focus returns to the box for a new term.
				if (mdtblRecords.Rows.Count > 0)
				{							
					grdRecords.Focus();
				}
				else
				{
					txtSuchfeld.Focus();
				}			
			} catch (Exception exc) {
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter starts the search; setting Handled stops the key from being processed further
			// in the text box.
			if (e.KeyChar == (char) System.Windows.Forms.Keys.Return ) 
			{
				btnSearch.PerformClick();
				e.Handled = true;
			}
		}

		private void grdRecords_DoubleClick(object sender, EventArgs e)
		{
			RecordSelected();
		}

		private void grdRecords_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in the grid selects the focused row instead of starting a search.
			if (e.KeyValue == (char) System.Windows.Forms.Keys.Return ) 
			{
				RecordSelected();
				e.Handled = true;			
			}
		}

		private void frmSetupSearching_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview is on, so the form sees these keys before the focused control. Escape
			// closes the form without a selection.
			if (e.KeyValue == (char) System.Windows.Forms.Keys.Escape ) 
			{
				this.Close();
				e.Handled = true;
			}
			// Ctrl+F opens the grid's filter search.
			if (e.Control && (e.KeyCode == Keys.F))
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
			this.Close();
		}

		private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e) {													
			try {
				// Only row and column menus get the application's standard grid menu, shown at the
				// clicked point; other menu types are left alone.
				if ((e.MenuType == GridMenuType.Row) || (e.MenuType == GridMenuType.Column))
				{										
					mclsAppSettings.SetMenuSource(grdRecords);
					mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true).Show(grdRecords, e.HitInfo.HitPoint);					
				}			
	        }catch(Exception exc) {
		        mclsAppSettings.ExHandler.ShowException(exc);  
	        }	 	
		}

		private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e) {
			GridView view = sender as GridView;

			GridGroupRowInfo info = e.Info as GridGroupRowInfo;

			string strDescription = info.Column.Caption;

			if (string.IsNullOrEmpty(strDescription))
			{
				strDescription = info.Column.ToString();
			}

			// Grouping by Land with the value "Deutschland" over 3 rows shows "Land: Deutschland
			// (Anzahl = 3)". A column without a caption falls back to the column's ToString.
			info.GroupText = strDescription + ": " + DataHandler.CString(info.EditValue) + " (Anzahl = " + view.GetChildRowCount(e.RowHandle).ToString() + ")";
		} // GridView1_CustomDrawGroupRow
	}
}
