/*
 * Shows a read-only grid of currency records fetched from a feed URL held in the ini settings. On
 * Load, SetupGrid builds five bound columns and may restore a per-user saved layout, then the grid
 * font is set, then LoadDetails fetches the table, binds it and adds the fetch date to the title.
 * The AppSettings instance passed to the constructor serves every later step, and Dispose writes
 * the form values back to it. Exceptions in setup, loading and the context menu go to the shared
 * exception handler instead of propagating.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using ZallaFen.TorriZa;
using ZallaFen;

namespace ZenlaVik
{
	public class frmCurrencies : DevExpress.XtraEditors.XtraForm
	{
		#region Vars    
		private AppSettings mclsAppSettings;           // globale Eigenschaften
		#endregion

		#region Windows Form Designer generated code
        private SDGridBand gridBand1;
        private IContainer components;
		private PanelControl panelControl1;
		private DevExpress.XtraGrid.GridControl grdRecords;
		private AdvBandedGridView GridView1;

		/// <summary>
		/// SetFormValues runs before InitializeComponent creates the controls, and SetupForm runs
		/// after it.
		/// </summary>
		public frmCurrencies(AppSettings clsX)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			this.InitializeComponent();
			mclsAppSettings.SetupForm(this);
		}
		#endregion

		#region PainterSetup
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}		
		#endregion

		#region Setup

		private void SetupGrid()
		{
			try
			{
                ((GridBand)this.gridBand1).Columns.Clear();
                // Band and view columns are cleared first, so a repeated call rebuilds the five
                // columns instead of adding them twice.
                GridView1.Columns.Clear();

                BandedGridColumn clsColumn = null;

                clsColumn = AppRoutines.GetDefaultColumn("Name", "Währung", true, 120);
                SDGridHelper.AddGridColumn(GridView1, gridBand1, clsColumn);

                clsColumn = AppRoutines.GetDefaultColumn("Kuerzel", "Kürzel", true, 50);
                clsColumn.AppearanceCell.Options.UseTextOptions = true;                
                clsColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, clsColumn);

                clsColumn = AppRoutines.GetDefaultColumn("Kurs", "Kurs", true, 100);
                clsColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                clsColumn.AppearanceCell.Options.UseTextOptions = true;
                clsColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // The "n2" format shows two decimals with culture separators, so a rate of 1.0856
                // appears as 1.09.
                clsColumn.DisplayFormat.FormatString = "n2";
                SDGridHelper.AddGridColumn(GridView1, gridBand1, clsColumn);                

                clsColumn = AppRoutines.GetDefaultColumn("Description1", "Beschreibung €", true, 150);
                SDGridHelper.AddGridColumn(GridView1, gridBand1, clsColumn);

                clsColumn = AppRoutines.GetDefaultColumn("Description2", "Beschreibung FW", true, 150);
                SDGridHelper.AddGridColumn(GridView1, gridBand1, clsColumn);

                // The band is attached only after all columns have been added to it.
                this.GridView1.Bands.AddRange(new GridBand[] { this.gridBand1 });

				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					// For user id 7 this gives AppPath\Layout\grdRecords_frmCurrencies_7.xml,
					// because FindForm returns this form.
					string strFili = AppSettings.AppPath + @"\Layout\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name.ToString();
					strFili = strFili + "_" + mclsAppSettings.UserId + ".xml";
					AppRoutines.RestoreGridLayout(this.grdRecords, strFili,false);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}

		}



		private void LoadDetails()
		{
			try
			{
                EZBCurrencies objEZBCurrencies = new EZBCurrencies(mclsAppSettings.IniValues.CurrencyFeedUrl);
                System.Data.DataTable dt = objEZBCurrencies.GetWaehrungsliste();
                objEZBCurrencies.Dispose();
                // When the feed returns no table the grid keeps its current data source, but the
                // title below still gets the date appended.
                if (dt != null)
                {
                    // BeginUpdate and EndUpdate hold back repainting while the new data source is
                    // bound.
                    this.grdRecords.BeginUpdate();
                    this.grdRecords.DataSource = dt;
                    this.grdRecords.EndUpdate();
                }                
                string strUpdat = objEZBCurrencies.Abrufdatum.ToShortDateString();
                // The date is appended to the existing caption, so each call adds another suffix;
                // Load calls this once.
                this.Text = this.Text + " vom " + strUpdat;
            }
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
        #endregion

        #region GridEvents

        private void GridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
		{
			try
			{
                // Only column-header and row menus are replaced; other menu types are left to the
                // grid.
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row)
				{
					ContextMenuStrip cMenue = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
					// The menu's target grid is set before the menu is shown.
					mclsAppSettings.SetMenuSource(this.grdRecords);
					cMenue.Show(this.grdRecords, e.HitInfo.HitPoint);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}

		}

        #endregion

        #region FormEvents
        private void frmCurrencies_Load(object sender, System.EventArgs e)
		{
			// The wait cursor is reset at the end, because SetupGrid and LoadDetails catch their
			// own exceptions.
			Cursor.Current = Cursors.WaitCursor;
			SetupGrid();
			ZallaFen.SDGridHelper.SetFont(this.grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
			this.LoadDetails();
			Cursor.Current = Cursors.Default;
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Form values are saved only on an explicit Dispose; on the finalizer path (disposing
			// false) the controls may already be finalized.
			if (disposing) mclsAppSettings.SetIniFormValues(this);

			// Managed components are released only on an explicit Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

        #region Designer

        private void InitializeComponent()
		{
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
         

            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.grdRecords);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(391, 326);
            this.panelControl1.TabIndex = 0;
            // 
            // grdRecords
            // 
            this.grdRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRecords.Location = new System.Drawing.Point(2, 2);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(387, 322);
            this.grdRecords.TabIndex = 9;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Währungen";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            //
            // frmCurrencies
            //
            this.ClientSize = new System.Drawing.Size(391, 326);
            this.Controls.Add(this.panelControl1);
            this.Name = "frmCurrencies";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Online Währungsabfrage";
            this.Load += new System.EventHandler(this.frmCurrencies_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

        
    }
}
