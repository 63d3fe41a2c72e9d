/*
 * Shows a room search dialog that queries tblRooms by a search term and lists the hits in a banded
 * grid, each row coloured by whether the room is free right now. Load builds the grid columns,
 * puts msDefaultValue into the search box and can start the search at once. The search builds the
 * SQL, fills a DataSet and binds its first table to the grid. Double click, Enter in the grid or
 * the check button stores the focused row's ID in SelectedID and closes the form; Escape or cancel
 * close it without setting an ID. Grid layout and view type are saved through AppSettings on
 * closing and disposal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using ZallaFen;
using static ZallaFen.DataTypes;
using ZallaFen.DBConnection;
using ZallaFen.Controls.IO;

using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraSpellChecker;

namespace ZenlaVik
{
	/// <summary>
	/// Callers construct the form, may set msDefaultValue, show it, and read SelectedID after it
	/// closes.
	/// </summary>
	public class frmRoomsSearching : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Set once in the constructor and read only in Load to decide whether the search runs
		/// without user input.
		/// </summary>
		private bool boStartSearch;
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Holds the latest search result; every search replaces it, and its row count decides
		/// where focus goes.
		/// </summary>
		private DataTable mdtblRecords = null;
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		private System.Windows.Forms.Panel pnlSelection;
		private DevExpress.XtraGrid.GridControl grdRecords;
		private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Stays empty until a row is selected; each selection attempt overwrites it, even when the
		/// focused row has no ID.
		/// </summary>
		private string msSelectedID = "";
		/// <summary>
		/// Copied into the search box during Load, so it only takes effect if set before the form
		/// is shown.
		/// </summary>
		public string msDefaultValue = "";

		public frmRoomsSearching(AppSettings clsX, bool StartSearch)
		{
			mclsAppSettings = clsX;
			// SetFormValues runs before InitializeComponent creates the controls and SetupForm
			// after it.
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 51));
			boStartSearch = StartSearch;
		}

		#region "Properties"

		//-------------------------------------------------------------------------------------

		public string SelectedID
		{
			get
			{
				//Rückgabe der markierten ID
				return msSelectedID;
			}
		}

		#endregion

		//-------------------------------------------------------------------------------------
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

        /// <summary>
        /// Writes the form values to the INI file on every call, whatever the value of disposing,
        /// before the components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			//Werte in INI-Datei speichern
			mclsAppSettings.SetIniFormValues(this);
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Closes the form only when the focused row's ID cell is non-empty, so with no row focused
        /// the dialog stays open. Any exception is swallowed, which also leaves it open.
        /// </summary>
        private void RecordSelected()
		{
			//Markierte ID ermitteln und Form schließen
			try
			{
				msSelectedID = SDGridHelper.GetFocusedRowCellValue(grdRecords, "ID");
				if (!string.IsNullOrEmpty(msSelectedID))
				{
					this.Close();
				}
			}
			catch
			{
			}
		}

        private void SetupGrid()
		{
			try
			{
				// Clearing band and view first keeps a second call from adding every column twice.
				gridBand1.Columns.Clear();
				GridView1.Columns.Clear();

				DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn clsColumn;

				//Ident Nr
				clsColumn = AppRoutines.GetDefaultColumn("ID", "ID", true, 40);
				clsColumn.AppearanceCell.Options.UseTextOptions = true;
				clsColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
				gridBand1.Columns.Add(clsColumn);
				// Every column goes into both the band and the view; the same pairing repeats for
				// each column below.
				GridView1.Columns.Add(clsColumn);

				//Kurztext 1
                clsColumn = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 80);
				gridBand1.Columns.Add(clsColumn);
				GridView1.Columns.Add(clsColumn);

				//Kurztext 2
                clsColumn = AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 80);
				gridBand1.Columns.Add(clsColumn);
				GridView1.Columns.Add(clsColumn);

				//Firma 1
                clsColumn = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 70);
				gridBand1.Columns.Add(clsColumn);
				GridView1.Columns.Add(clsColumn);

				//Firma 2
                clsColumn = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 60);
				gridBand1.Columns.Add(clsColumn);
				GridView1.Columns.Add(clsColumn);

				//m2
                clsColumn = AppRoutines.GetDefaultColumn("SquareMeters", "Quadratmeter", true, 40);
				gridBand1.Columns.Add(clsColumn);
				GridView1.Columns.Add(clsColumn);

				//Wand m2
                clsColumn = AppRoutines.GetDefaultColumn("WallSquareMeters", "Wand Quadratmeter", true, 40);
				gridBand1.Columns.Add(clsColumn);
				GridView1.Columns.Add(clsColumn);

				//Freie Felder
				for (int i=1; i<6;i++)
				{
                    clsColumn = AppRoutines.GetDefaultColumn(string.Format("FreeTextField{0}", i), string.Format("freies Feld {0}", i), false, 70);
					gridBand1.Columns.Add(clsColumn);
					GridView1.Columns.Add(clsColumn);
				}

				//BookingCount
                clsColumn = AppRoutines.GetDefaultColumn("BookingCount", "frei", true, 40);
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkEdit = grdRecords.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
				checkEdit.Name = "rep_BookingCount";
				checkEdit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
				checkEdit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
				checkEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
				checkEdit.AllowGrayed = false;
				clsColumn.ColumnEdit = checkEdit;
				// The column is as wide as one icon plus 2 pixels, e.g. 18 pixels for 16-pixel
				// images.
				clsColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
				gridBand1.Columns.Add(clsColumn);
				GridView1.Columns.Add(clsColumn);
				// Makes the checked and unchecked values match the integer type the database
				// returns for BookingCount.
				ExtendCheckEdit(checkEdit);

				//FormatCondition
				DevExpress.XtraGrid.StyleFormatCondition formatCondition;
				
				//frei

				formatCondition = new DevExpress.XtraGrid.StyleFormatCondition();
				formatCondition.Tag = "frmRoomsSearching_Free_BookingCount";
				formatCondition.Appearance.BackColor = AppSettings.mColorGridGreen;
				formatCondition.Appearance.Options.UseBackColor = true;
				formatCondition.ApplyToRow = true;
				formatCondition.Column = clsColumn;
				formatCondition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
				formatCondition.Value1 = 1;
				GridView1.FormatConditions.Add(formatCondition);

				//nicht frei
				DevExpress.XtraGrid.StyleFormatCondition formatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
				formatCondition2.Tag = "frmRoomsSearching_NotFree_BookingCount";
				formatCondition2.Appearance.BackColor = AppSettings.mColorGridRed;
				formatCondition2.Appearance.Options.UseBackColor = true;
				formatCondition2.ApplyToRow = true;
				formatCondition2.Column = clsColumn;
				formatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
				formatCondition2.Value1 = 0;
				GridView1.FormatConditions.Add(formatCondition2);

				GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBand1 });


				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					ReloadGridLayout(grdRecords);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		/// <summary>
		/// The check edit compares the cell value against ValueChecked as an object, so a boxed
		/// Int64 1 does not equal a boxed Int32 1. DBL databases get long values, all others int,
		/// or no row would ever show as checked.
		/// </summary>
		private void ExtendCheckEdit(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit)
		{
			//Values for Relational-Database (ValueChecked als Int64 = 1)
            if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.DBL)
			{
				edit.ValueChecked = 1L;
				edit.ValueUnchecked = 0L;
			}
			else
			{
				edit.ValueChecked = 1;
				edit.ValueUnchecked = 0;
			}
		}
		private void ReloadGridLayout(DevExpress.XtraGrid.GridControl grd)
		{
			try
			{
				// Example: AppPath\Layout\grdRecords_frmRoomsSearching_<UserId>.xml, one layout
				// file per grid, form and user.
				string Filename = AppSettings.AppPath + "\\Layout\\" + grd.Name + "_" + grd.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
				AppRoutines.ReloadGridLayout(grd, mclsAppSettings.UserId, Filename);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// KeyPreview set here lets the form's KeyDown see Escape and Ctrl+F before the focused
		/// control does.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTipCancel = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleCancel = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTipCheck = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleCheck = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTipSearch = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleSearch = new DevExpress.Utils.ToolTipTitleItem();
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
			this.pnlSelection.Size = new System.Drawing.Size(401, 74);
			this.pnlSelection.TabIndex = 0;
			//
			// btnCancel
			//
			this.btnCancel.Location = new System.Drawing.Point(43, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(25, 25);
			toolTipTitleCancel.Text = "Abbrechen";
			superToolTipCancel.Items.Add(toolTipTitleCancel);
			this.btnCancel.SuperTip = superToolTipCancel;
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
			toolTipTitleCheck.Text = "Übernehmen";
			superToolTipCheck.Items.Add(toolTipTitleCheck);
			this.btnCheck.SuperTip = superToolTipCheck;
			this.btnCheck.TabIndex = 14;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			//
			// txtSuchfeld
			//
			this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSuchfeld.DataField = "";
			this.txtSuchfeld.Location = new System.Drawing.Point(12, 49);
			this.txtSuchfeld.MaxLength = 0;
			this.txtSuchfeld.Name = "txtSuchfeld";
			this.txtSuchfeld.Properties.Appearance.Options.UseFont = true;
			this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
			this.txtSuchfeld.Size = new System.Drawing.Size(275, 21);
			this.txtSuchfeld.TabIndex = 1;
			this.txtSuchfeld.TypeCode = 0;
			this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
			//
			// btnSearch
			//
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSearch.Location = new System.Drawing.Point(346, 11);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(43, 56);
			toolTipTitleSearch.Text = "Suchen";
			superToolTipSearch.Items.Add(toolTipTitleSearch);
			this.btnSearch.SuperTip = superToolTipSearch;
			this.btnSearch.TabIndex = 1;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			//
			// grdRecords
			//
			this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grdRecords.Location = new System.Drawing.Point(0, 0);
			this.grdRecords.MainView = this.GridView1;
			this.grdRecords.Name = "grdRecords";
			this.grdRecords.Size = new System.Drawing.Size(401, 232);
			this.grdRecords.TabIndex = 8;
			this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.GridView1 });
			this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
			this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdRecords_KeyDown);
			//
			// GridView1
			//
			this.GridView1.ActiveFilterEnabled = false;
			this.GridView1.GridControl = this.grdRecords;
			this.GridView1.Name = "GridView1";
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
			// frmRoomsSearching
			//
			this.AcceptButton = this.btnSearch;
			this.ClientSize = new System.Drawing.Size(401, 307);
			this.Controls.Add(this.grdRecords);
			this.Controls.Add(this.pnlSelection);
			this.KeyPreview = true;
			this.Name = "frmRoomsSearching";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Suchen";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRoomsSearching_FormClosing);
			this.Load += new System.EventHandler(this.frmRoomsSearching_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRoomsSearching_KeyDown);
			this.pnlSelection.ResumeLayout(false);
			this.pnlSelection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
			this.ResumeLayout(false);
		}

        //-------------------------------------------------------------------------------------

        #region "Form Events"

        private void frmRoomsSearching_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stores the grid's current view type; Load reads it back on the next opening.
            mclsAppSettings.StoreGridViewTypeTblApplication(grdRecords);
        }
        private void frmRoomsSearching_Load(object sender, EventArgs e)
		{
			try
			{
				//Aufbau Datagrid
				SetupGrid();

				//Datatable mit Datensätzen füllen
				mdtblRecords = new DataTable("tblRooms");

				//Grid-Einstellungen Anfang
				SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName);


				txtSuchfeld.Text = msDefaultValue;
				txtSuchfeld.Focus();
				// PerformClick runs the search synchronously; it relies on mdtblRecords having
				// been created above, because the search clears that table first.
				if (boStartSearch)
				{
					btnSearch.PerformClick();
				}
				else
				{
					txtSuchfeld.Focus();
				}

				// A stored view type switches the grid to that view and its saved layout, after
				// the data is already bound.
				string sViewType = mclsAppSettings.ReadTblApplication(SDGridHelper.GetDefaultRegistryValue(grdRecords, mclsAppSettings.UserId));
				if (!string.IsNullOrEmpty(sViewType))
				{
					SDGridHelper.ChangeViewType(grdRecords, sViewType, SDGridHelper.GetDefaultGridLayoutPath(grdRecords, AppSettings.AppPath, mclsAppSettings.UserId, sViewType));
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
			try
			{
				// Every search uses a new DataSet; the old table is cleared before the new one
				// takes its place.
				DataSet dstObj = new DataSet();
				mdtblRecords.Clear();

                //SQL-Anfang
                string SQL = "SELECT tblRooms.*, ";
                // Access uses IIF, other databases CASE; both give 1 when no booking of the room
                // spans the current moment and 0 otherwise. Example: a booking from yesterday to
                // tomorrow counts as 1, so BookingCount is 0 and the row turns red. Because both
                // comparisons are strict, a booking that starts or ends exactly now is not
                // counted.
                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.LocalAccess)
                    SQL += "IIF((SELECT COUNT(*) FROM tblRooms_Booking WHERE tblRooms_Booking.IdRoom = tblRooms.ID AND (DateOfBookingStart < " + DataHandler.CSqlVal(System.DateTime.Now, enuSDTypeCodes.SqlDateTime, mclsAppSettings.DatabaseType) + " AND DateOfBookingEnd > " + DataHandler.CSqlVal(System.DateTime.Now, enuSDTypeCodes.SqlDateTime, mclsAppSettings.DatabaseType) + ")) = 0,1,0) AS BookingCount,";
                else
                    SQL += "CASE WHEN (SELECT COUNT(*) FROM tblRooms_Booking WHERE tblRooms_Booking.IdRoom = tblRooms.ID AND (DateOfBookingStart < " + DataHandler.CSqlVal(System.DateTime.Now, enuSDTypeCodes.SqlDateTime, mclsAppSettings.DatabaseType) + " AND DateOfBookingEnd > " + DataHandler.CSqlVal(System.DateTime.Now, enuSDTypeCodes.SqlDateTime, mclsAppSettings.DatabaseType) + ")) = 0 THEN 1 ELSE 0 END AS BookingCount,";
                // Company names come from the linked address through correlated subqueries; a room
                // without a matching address gets NULL in both columns.
                SQL += " (SELECT tblAdress.CompanyName1 FROM tblAdress WHERE tblAdress.ID=tblRooms.IdAdress) AS CompanyName1, (SELECT tblAdress.CompanyName2 FROM tblAdress WHERE tblAdress.ID=tblRooms.IdAdress) AS CompanyName2";
                SQL += " FROM tblRooms";
                string sSQLwhere = "";
                // The escaped term is wrapped in % on both sides, so it matches anywhere in each
                // field. An empty box yields LIKE '%%', which lists every room with a non-null ID
                // or text field.
                string sSearch = TableHandler.EscapeLikeValue(txtSuchfeld.Text);
				
				//Where-Klausel mit Suchbegriff
				sSQLwhere = string.Format(" WHERE (ID LIKE '%{0}%'", sSearch);
				sSQLwhere += string.Format(" OR DescriptionLine1 LIKE '%{0}%'", sSearch);
				sSQLwhere += string.Format(" OR DescriptionLine2 LIKE '%{0}%'", sSearch);
				sSQLwhere += string.Format(" OR FreeTextField1 LIKE '%{0}%'", sSearch);
				sSQLwhere += string.Format(" OR FreeTextField2 LIKE '%{0}%'", sSearch);
				sSQLwhere += string.Format(" OR FreeTextField3 LIKE '%{0}%'", sSearch);
				sSQLwhere += string.Format(" OR FreeTextField4 LIKE '%{0}%'", sSearch);
				// The closing parenthesis ends the OR group opened with the ID condition.
				sSQLwhere += string.Format(" OR FreeTextField5 LIKE '%{0}%')", sSearch);

                SDDBConnection.GetAdapter(mclsAppSettings.Connection, SQL + sSQLwhere).Fill(dstObj);
				mdtblRecords = dstObj.Tables[0];
				// The grid is hidden while its data source is swapped and shown again afterwards.
				grdRecords.Visible = false;
				grdRecords.DataSource = dstObj.Tables[0];
				grdRecords.Visible = true;

				//Eingabe
				if (mdtblRecords.Rows.Count > 0)
				{
					// With hits, focus moves to the grid so Enter selects a row; without hits it
					// returns to the search box for a new term.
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
		private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter in the search box starts the search; Handled stops the key from being
			// processed further.
			if (e.KeyChar == '\r')
			{
				btnSearch.PerformClick();
				e.Handled = true;
			}
		}
		//Datasatzauswahl wenn in Grid doppelt geklickt wird
		private void grdRecords_DoubleClick(object sender, EventArgs e)
		{
			RecordSelected();
		}
		//Datasatzauswahl wenn in Grid <Enter> gedrückt wird
		private void grdRecords_KeyDown(object sender, KeyEventArgs e)
		{
			// Key value 13 is Enter and selects the focused row, like a double click.
			if (e.KeyValue == 13)
			{
				RecordSelected();
				e.Handled = true;
			}
		}
		//<ESC> -> schließen
		private void frmRoomsSearching_KeyDown(object sender, KeyEventArgs e)
		{
			// Key value 27 is Escape and closes the form without selecting; Ctrl+F opens the
			// grid's filter search.
			if (e.KeyValue == 27)
			{
				this.Close();
				e.Handled = true;
			}
			if (e.Control && e.KeyCode == Keys.F)
			{
				SDGridHelper.FilterSearch(grdRecords);
				e.Handled = true;
			}
		}
		//Datensatz im Hauptdatensatz übernehmen
		private void btnCheck_Click(object sender, EventArgs e)
		{
			RecordSelected();
		}
		//Schließen ohne Übernahme
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
		{
			try
			{
				// Only row and column menus are replaced by the shared GridStandard menu; other
				// menu types keep the grid's default behaviour.
				if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)
				{
					mclsAppSettings.SetMenuSource(grdRecords);
					mclsAppSettings.ContextMenue("GridStandard").Show(grdRecords, e.HitInfo.HitPoint);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		/// <summary>
		/// Rewrites each group row as caption, value and child count, e.g. "Quadratmeter: 40
		/// (Anzahl = 3)". A column without a caption falls back to its ToString text.
		/// </summary>
		private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.GridView Hnd = sender as DevExpress.XtraGrid.Views.Grid.GridView;
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;  // info to carry the row details
			string CaptionText = info.Column.Caption;
			if (string.IsNullOrEmpty(CaptionText))
			{
				CaptionText = info.Column.ToString();
			}
			info.GroupText = CaptionText + ": " + DataHandler.CString(info.EditValue) + " (Anzahl = " + Hnd.GetChildRowCount(e.RowHandle) + ")";
		}

        #endregion


    }
}
