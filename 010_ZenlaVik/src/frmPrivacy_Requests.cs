/*
 * Shows request records in a banded grid, filtered by a date range, an employee ID range, two
 * three-state check boxes, a company selection and an address ID, and lets the user add, edit,
 * delete, re-filter, preview and print them. Load presets the filter controls, builds the grid
 * columns, creates an empty table and then calls FillGridRecords. FillGridRecords joins the table
 * object's select text with SqlWhere and SqlSort and binds the result to the grid. Add, edit and
 * delete all work on the single mclsRequests object; add and edit pass it to a modal detail form
 * and reload the grid when that form reports an update. Print fills a report template with the
 * filter text and with one detail row per row that passes the grid's current filter.
 */
namespace ZenlaVik
{
	using System;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.Utils;
	using DevExpress.XtraGrid.Views.BandedGrid;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using DevExpress.XtraGrid.Views.Base;
	using System.Data;
	using System.Drawing;
	using SDImages;
	using ZallaFen;
	using TXTextControl;
	using ZallaFen.DBConnection;
	using ZallaFen.Controls.IO;

	/// <summary>
	/// Zusammenfassung für frmPrivacy_Request.
	/// </summary>

    public class frmPrivacy_Requests : DevExpress.XtraEditors.XtraForm
    {

		/// <summary>
		/// Table bound to the grid. FillGridRecords replaces it on every load, and Load creates an
		/// empty one first because FillGridRecords clears it before querying.
		/// </summary>
		private System.Data.DataTable mdtblRecords;
		private AppSettings mclsAppSettings;
		/// <summary>
		/// One record object shared by add, edit and delete. RecordDisplay hands it to the detail
		/// form and afterwards reads its IdAuto to reselect the row.
		/// </summary>
		private ZenlaVik.Tables.Privacy_Request mclsRequests;
		/// <summary>
		/// Has to be set before the form loads. Load then unchecks the processed box, so the first
		/// query keeps only rows with IsCompletelyProcessed false.
		/// </summary>
		public bool mbShowOnlyNotProcessed;


		public frmPrivacy_Requests(AppSettings clsX)
		{
			mclsAppSettings = clsX; // for IndivImpl-Methods

			// Settings are applied in two steps: this call runs before the designer controls
			// exist, and SetupForm below runs after InitializeComponent.
			mclsAppSettings.SetFormValues(this);

			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			// Evtl. vorhandene Dialogdzenwerte wiederherstellen
			mclsAppSettings.SetupForm(this);						// restore indiv. form values

			// Uses the same connection that FillGridRecords passes to the adapter.
			mclsRequests = new ZenlaVik.Tables.Privacy_Request(mclsAppSettings.Connection);
		}

		#region Properties

		/// <summary>
		/// Returns the focused row's IdAuto as a string. It returns "" when there is no data
		/// source, when the value is empty, or on any exception, for example ToString on a null
		/// cell value. RecordEdit and RecordDelete treat "" as nothing selected.
		/// </summary>
		string SelectedId
		{
			// get ID of selected record
			get
			{
				// Get Selected ID
				try
				{
					if ((grdRecords.DataSource != null) && (GridView1.GetFocusedRowCellValue("IdAuto").ToString() != "")) return DataHandler.CString(GridView1.GetFocusedRowCellValue("IdAuto"));
					else return "";
				}
				catch
				{
					return "";
				}
			}
		}

		/// <summary>
		/// Fixed ascending order by RequestDate. Print also writes this text into report field 102.
		/// </summary>
		static string SqlSort
		{
			get
			{
				string sSql;

				sSql = " ORDER BY RequestDate ASC";

				return sSql;
			}
		}

		/// <summary>
		/// Builds the WHERE clause from the filter controls. The date range is always added, so the
		/// result always starts with " WHERE". Example: employees A to ZZZ with both boxes
		/// indeterminate gives " WHERE (IdEmployee BETWEEN 'A' AND 'ZZZ') AND (RequestDate BETWEEN
		/// d1 AND d2)", followed by any company or address condition.
		/// </summary>
		string SqlWhere
		{
			get
			{
				string sSql = "";
				DateTime dtsDatum;
				DateTime dteDatum;
				
				// Convert.ToDateTime throws on empty or unparseable text. The exception reaches
				// the caller's catch block, so FillGridRecords shows it and the grid is not
				// reloaded.
				dtsDatum = Convert.ToDateTime(datBeginsDate.Text);
				dteDatum = Convert.ToDateTime(datEndsDate.Text);

				if (!string.IsNullOrEmpty(ptxtEmployeefrom.Text))
				{
					// The employee range is added only when the lower bound is filled. Single
					// quotes are doubled in both bounds. Load presets the upper bound to a run of
					// Z characters.
					sSql = string.Format(" WHERE (IdEmployee BETWEEN '{0}", ptxtEmployeefrom.Text.Replace("'", "''"));
					sSql += string.Format("' AND '{0}')", ptxtEmployeeto.Text.Replace("'", "''"));
				}

				// Joins the optional employee condition and the date condition with exactly one
				// WHERE.
				if (string.IsNullOrEmpty(sSql)) sSql = " WHERE";
				else sSql = sSql + " AND";
				sSql = sSql + " (RequestDate BETWEEN " + DataHandler.CSqlDateTime(dtsDatum, mclsAppSettings.mDatabaseType) + " AND " + DataHandler.CSqlDateTime(dteDatum, mclsAppSettings.mDatabaseType) + ")"; 

				// Checked filters on true, Unchecked filters on false, and Indeterminate (allowed
				// by AllowGrayed) adds no condition. The validity box below follows the same rule.
				switch (chkIsCompletelyProcessed.CheckState)
				{
					case CheckState.Checked:
						sSql += " AND IsCompletelyProcessed=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType);
						break;

					case CheckState.Unchecked:
						sSql += " AND IsCompletelyProcessed=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType);
						break;
				}

				switch (chkIsValidRequest.CheckState)
				{
					case CheckState.Checked:
						sSql += " AND IsValidRequest=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType);
						break;

					case CheckState.Unchecked:
						sSql += " AND IsValidRequest=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType);
						break;
				}

				// The combo supplies its own SQL condition text, which is appended as it stands.
				if (cmbCompanies.GetSqlString != "")
				{
					sSql += " AND " + cmbCompanies.GetSqlString;
				}

				if (ptxtIdAdress.Text != "")
				{
					// The column is qualified with the alias R, so the select text this clause is
					// appended to has to provide that alias.
					sSql = sSql + " AND R.IdAdress='" + ptxtIdAdress.Text.Replace("'", "''") + "'";
				}
				return sSql;
			}
		}

		#endregion Properties


		//--------------------------------------------------------------------------------
		// Overridables
		//--------------------------------------------------------------------------------
		#region Overridables

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			// Statt der Standardpainter von Windows-Forms wird ein eigener Painter verwendet, der die Standardschrift für den Titelbalken bestimmt.
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}


		/// <summary>
		/// The form values are saved first, while the controls still exist, and the components are
		/// disposed afterwards.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Evtl. Dialogwerte merken
			mclsAppSettings.SetIniFormValues(this);			// save indiv. form values

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Overridables


		//--------------------------------------------------------------------------------
		// Routines
		//--------------------------------------------------------------------------------
		#region Routines

		private void FillGridRecords(object selectId)
		{
			// Clearing the bound table first means that if the query fails, the grid shows an
			// emptied table rather than the old rows.
			try
			{
				// Feld leeren (verhindert Fehlermeldungen bei einem Datenbankwechsel)
				mdtblRecords.Clear();

				// Daten lesen
				DataSet s = new DataSet();
				// SqlWhere is evaluated here, so the filter controls are read at the moment of
				// each reload.
				SDDBConnection.GetAdapter(mclsAppSettings.Connection, mclsRequests.SqlSelect + " " + SqlWhere + " " + SqlSort).Fill(s);
				// Only the first result table of the DataSet is used.
				mdtblRecords = s.Tables[0];
				
				// Konvertieren bei MySQL
				if (mclsAppSettings.ConnectionType == SDDBConnection.DBConnectionType.MySql_MySqlData)
					mdtblRecords = SDTableHelper.Transform_MySqlTable(mdtblRecords);

				// Daten übernehmen
				grdRecords.Visible = false;
				// The grid is hidden while the new table is bound and shown again afterwards.
				grdRecords.DataSource = mdtblRecords;
				grdRecords.Visible = true;

				// Satz anzeigen
				if (DataHandler.CString(selectId) != "")
				{
					// Searches column 0 for selectId and selects that row. A null or "" selectId
					// skips this step and focus stays where it was.
					SDGridHelper.SelectRow(grdRecords, SDGridHelper.SearchRow(grdRecords, 0, selectId));
					grdRecords.Focus();
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Opens the report editor on the "priv_req" template, writes the filter fields and one
		/// detail row per filtered grid row, and then either prints and disposes the editor or
		/// shows it as a preview.
		/// </summary>
		private void Print(bool bPreview)
		{
			frmReportsEditor frmX = null;
			FormWindowState frmW = FormWindowState.Normal;

			try
			{
				frmX = new frmReportsEditor(mclsAppSettings, "priv_req", "?");
				// The editor can already be disposed after construction; in that case nothing is
				// printed and no message is shown.
				if (frmX.IsDisposed) return;

				frmW = frmX.WindowState;
				frmX.Text = Text;
				// The editor is shown minimized and then hidden while the template is filled. The
				// preview path restores the saved window state at the end.
				frmX.WindowState = FormWindowState.Minimized;
				frmX.Show();
				frmX.Visible = false;
				frmX.TemplateLoad();
				Cursor.Current = Cursors.WaitCursor;

				// Werte einsetzen
				TXTextControl.ServerTextControl tx = frmX.SDTextControl.ServerControl;
				TXTextControl.HeaderFooter header = tx.HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Header);
				var dtNow = DateTime.Now;

				// Runs twice when the template has a header that activates: the first pass writes
				// the fields into the header, then deactivates it and loops to write them into the
				// body. Without a header, or if Activate fails, there is one pass in the body
				// only.
				while (true)
				{
					if (header != null) if (!header.Activate()) header = null;
					// Writes the current time, the WHERE text, the ORDER BY text and the template
					// name into fields 100, 101, 102 and 110.
					frmX.SDTextControl.FieldTextSetF(tx, 100, dtNow);
					frmX.SDTextControl.FieldTextSet(tx, 101, SqlWhere);
					frmX.SDTextControl.FieldTextSet(tx, 102, SqlSort);
					frmX.SDTextControl.FieldTextSet(tx, 110, frmX.TemplateName);

					if (header != null)
					{
						header.Deactivate();
						header = null;
					}
					else break;
				}

				// Detail-Datensätze
				System.Data.DataTable dtbl = SDGridHelper.FilterDataSource(grdRecords);

				// nR is the insert index for each detail row and ends as the row count written to
				// field 201.
				int nR = 0;
				int nRC = dtbl.Rows.Count;
				ProgressForm frmP = null;
				for (int nC = 0; nC < nRC; nC++)
				{
					// The progress form is created on the first iteration only when there are more
					// than 5 rows; for example, 3 rows show no progress and 6 rows do.
					if (nR == 0 && nRC > 5)
					{
						// Progressform
						frmP = new ProgressForm("Drucke Daten...", "", nRC, 9.0f); // 9 sind der für dieses Formular konfigurierbare letzte Schritt (nach den speziellen Felddefinitionen).
						frmP.Show();
					}

					ParamString prm = ParamString.FromDataRow(dtbl.Rows[nC]);
					frmX.SDTextControl.DetailRowInsert(tx, nR, AppRoutines.CParamString2TxParamString(prm), false, ZallaFen.Controls.IO.SDTextControl.enuExHandling.ShowEx);
					nR++;

					if (frmP != null) frmP.StepAndStatus("Zeile " + (nR + 1) + " von " + nRC);
				}

				if (frmP != null)
				{
					frmP.CloseAndDispose();
				}

				// Feld "Anzahl Datensätze"
				frmX.SDTextControl.FieldTextSetF(tx, 201, nR);

				// Druck
				frmX.SDTextControl.AcceptFromServerControl();
				frmX.IsModified = false;
				// Printing disposes the editor; the preview path keeps it open and visible for the
				// user.
				if (!bPreview)
				{
					frmX.DocumentPrint(false);
					frmX.Dispose();
				}
				else
				{
					frmX.SDTextControl.CursorHome();
					frmX.Visible = true;
					frmX.WindowState = frmW;
				}
			}
			catch (Exception ex)
			{
				// On any failure the editor is disposed, and finally resets the cursor on every
				// path.
				mclsAppSettings.ExHandler.ShowException(ex);
				if (frmX != null) frmX.Dispose();
				return;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}


		private void SetupGrid()
		{
			// Both the band and the view are emptied and then receive every column in the same
			// order. That order is the default column order until a saved layout is reloaded at
			// the end.
			try
			{
				gridBand1.Columns.Clear();
				GridView1.Columns.Clear();

				// Gridspalten
				DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gcol;
				gcol = AppRoutines.GetDefaultColumn("IdAuto", "ID", "GridColumnID");
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

				// Date columns are shown as day.month.year.
				gcol = AppRoutines.GetDefaultColumn("RequestDate", "Datum", true, 70);
				gcol.DisplayFormat.FormatString = "dd.MM.yyyy";
				gcol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

				gcol = AppRoutines.GetDefaultColumn("EndDate", "Ablaufdatum", true, 70);
				gcol.DisplayFormat.FormatString = "dd.MM.yyyy";
				gcol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

				gcol = AppRoutines.GetDefaultColumn("ContactDescriptionText", "Auskunftsperson", true, 70);
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

				gcol = AppRoutines.GetDefaultColumn("Contact", "Kontakt", false, 70);
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

				gcol = AppRoutines.GetDefaultColumn("ContactDescription", "Kontakt", false, 70);
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

				gcol = AppRoutines.GetDefaultColumn("DescriptionLine1", "Beschreibung", true, 70);
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

				gcol = AppRoutines.GetDefaultColumn("IdEmployee", "Mitarbeiter Nr.", true, 40, true);
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

				gcol = AppRoutines.GetDefaultColumn("Employee", "Name", true, 70, true);
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

				gcol = AppRoutines.GetDefaultColumn("Notice", "Bemerkung", true, 70);
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

				gcol = AppRoutines.GetDefaultColumn("NoticeInternal", "Bemerkung Intern", true, 70);
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

				gcol = AppRoutines.GetDefaultColumn("RequestAnsweredDate", "Antwortdatum", true, 70);
				gcol.DisplayFormat.FormatString = "dd.MM.yyyy";
				gcol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

				// Adressen
				gcol = AppRoutines.GetDefaultColumn("IdAdress", "ID Adresse", false, 40);
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);
				// These captions come from the ini values rather than being fixed.
				gcol = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, false, 70);
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);
				gcol = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, false, 70);
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

                gcol = AppRoutines.GetDefaultColumn("IsValidRequest", "gültig", true, 40);
				// Each flag column gets its own check editor that shows images 40 and 93 from the
				// 16-pixel image list instead of check boxes. The column width is the image width
				// plus 2 pixels.
				RepositoryItemCheckEdit repHideCheckEdit = (RepositoryItemCheckEdit)grdRecords.RepositoryItems.Add("CheckEdit");
				repHideCheckEdit.Name = "rep_IsValidRequest";
				// Called before the pictures are set, so on MySql the editor compares cell values
				// against unsigned integers.
				ExtendMySQlCheckEdit(repHideCheckEdit);

				repHideCheckEdit.PictureChecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
				repHideCheckEdit.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
				repHideCheckEdit.AllowGrayed = false;
				repHideCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
				gcol.ColumnEdit = repHideCheckEdit;
				gcol.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);

				gcol = AppRoutines.GetDefaultColumn("IsCompletelyProcessed", "erledigt", true, 40);
				RepositoryItemCheckEdit repHideCheckEdit2 = (RepositoryItemCheckEdit)grdRecords.RepositoryItems.Add("CheckEdit");
				repHideCheckEdit2.Name = "rep_IsCompletelyProcessed";
				ExtendMySQlCheckEdit(repHideCheckEdit2);

				repHideCheckEdit2.AllowGrayed = false;
				repHideCheckEdit2.PictureChecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
				repHideCheckEdit2.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
				repHideCheckEdit2.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
				gcol.ColumnEdit = repHideCheckEdit2;
				gcol.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;	
				gridBand1.Columns.Add(gcol);
				GridView1.Columns.Add(gcol);


				// The band is added to the view after it has received all the columns.
				GridView1.Bands.AddRange(new GridBand[] { gridBand1 });

				// Auto Reload?
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically) AppRoutines.ReloadGridLayout(grdRecords, mclsAppSettings.UserId);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// On MySql the editor's checked and unchecked values become 1UL and 0UL instead of
		/// booleans. On any other database type the editor is left unchanged.
		/// </summary>
		private void ExtendMySQlCheckEdit(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit)
		{
			// Invalid event arguments if database type is MySql from MySql developer
			// See also: http://stackoverflow.com/q/37130239/1973304

			if ( mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql)
			{
				edit.ValueChecked = 1UL;
				edit.ValueUnchecked = 0UL;
			}
		}


		public void RecordAdd()
		{
			try
			{
				// Starts a new record preset with the current user, the current company and a
				// default first description line, then opens it in the detail form.
				mclsRequests.Add();
				mclsRequests.IdEmployee = mclsAppSettings.UserId;
				mclsRequests.IdCompany = mclsAppSettings.IdCompany;
				mclsRequests.DescriptionLine1 = "Auskunftsanfrage";

				RecordDisplay();
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Shows the shared record modally. The grid is reloaded and the row with the record's
		/// IdAuto is reselected only when the dialog reports an update; otherwise the grid stays as
		/// it was.
		/// </summary>
		private void RecordDisplay()
		{
			try
			{
				// Datensatzanzeige
				using (frmPrivacy_RequestsDatas frmX = new frmPrivacy_RequestsDatas(mclsAppSettings, mclsRequests))
				{
					frmX.ShowDialog();
					if (frmX.mbRecordUpdated) FillGridRecords(mclsRequests.IdAuto);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void RecordEdit()
		{
			try
			{
				string sId;

				sId = SelectedId;
				// Does nothing when no row is focused. Otherwise it reads the record, switches it
				// to edit mode and opens the detail form.
				if (!string.IsNullOrEmpty(sId))
				{					
					mclsRequests.Read(sId, ExHandler.enuExHandling.ShowEx);
					mclsRequests.Edit();
					RecordDisplay();
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void RecordDelete()
		{
			try
			{
				string sId;

				sId = SelectedId;
				if (!string.IsNullOrEmpty(sId))
				{					
					// The record is read by its ID before it is deleted. The grid is then reloaded
					// with no row reselected.
					mclsRequests.Read(sId, ExHandler.enuExHandling.ShowEx);
					mclsRequests.Delete(true);
					FillGridRecords(null);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		#endregion Routines


		//--------------------------------------------------------------------------------
		// Windows Form Designer
		//--------------------------------------------------------------------------------
		#region Windows-Form-Designer

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl grdRecords;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private DevExpress.XtraEditors.SimpleButton btnFilter;
		private DevExpress.XtraEditors.SimpleButton btnPreview;
		private DevExpress.XtraEditors.SimpleButton btnPrint;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private ZallaFen.Controls.IO.SDTextBox ptxtEmployeefrom;
		private ZallaFen.Controls.IO.SDTextBox ptxtEmployeeto;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private ZallaFen.Controls.SDDateTimePicker datEndsDate;
		private ZallaFen.Controls.SDDateTimePicker datBeginsDate;
		private DevExpress.XtraEditors.CheckEdit chkIsValidRequest;
		private DevExpress.XtraEditors.CheckEdit chkIsCompletelyProcessed;
		private SDTextBox ptxtIdAdress;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private SDCheckedComboBox cmbCompanies;
		private DevExpress.XtraEditors.SimpleButton btnSearchAdress;


		/// <summary>
		/// Designer layout. The grid's double-click opens a record for editing, and both the grid
		/// and the form route key presses to frmPrivacy_Request_KeyDown.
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
					this.grdRecords = new DevExpress.XtraGrid.GridControl();
					this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
					this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
					this.btnNew = new DevExpress.XtraEditors.SimpleButton();
					this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
					this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
					this.btnFilter = new DevExpress.XtraEditors.SimpleButton();
					this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
					this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
					this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
					this.ptxtEmployeefrom = new ZallaFen.Controls.IO.SDTextBox();
					this.ptxtEmployeeto = new ZallaFen.Controls.IO.SDTextBox();
					this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
					this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
					this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
					this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
					this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
					this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
					this.ptxtIdAdress = new SDTextBox();
					this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
					this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
					this.cmbCompanies = new SDCheckedComboBox();
					this.chkIsValidRequest = new DevExpress.XtraEditors.CheckEdit();
					this.chkIsCompletelyProcessed = new DevExpress.XtraEditors.CheckEdit();
					this.datEndsDate = new ZallaFen.Controls.SDDateTimePicker();
					this.datBeginsDate = new ZallaFen.Controls.SDDateTimePicker();
					((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.ptxtEmployeefrom.Properties)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.ptxtEmployeeto.Properties)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
					this.panelControl1.SuspendLayout();
					((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.cmbCompanies.Properties)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.chkIsValidRequest.Properties)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.chkIsCompletelyProcessed.Properties)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties.VistaTimeProperties)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties.VistaTimeProperties)).BeginInit();
					((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties)).BeginInit();
					this.SuspendLayout();
					// 
					// grdRecords
					// 
					this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.grdRecords.Location = new System.Drawing.Point(0, 0);
					this.grdRecords.MainView = this.GridView1;
					this.grdRecords.Name = "grdRecords";
					this.grdRecords.Size = new System.Drawing.Size(669, 217);
					this.grdRecords.TabIndex = 22;
					this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
					this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
					this.grdRecords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPrivacy_Request_KeyDown);
					// 
					// GridView1
					// 
					this.GridView1.ActiveFilterEnabled = false;
					this.GridView1.GridControl = this.grdRecords;
					this.GridView1.Name = "GridView1";
					this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
					this.GridView1.OptionsView.ShowBands = false;
					this.GridView1.OptionsView.ShowGroupPanel = false;
					this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
					this.GridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.GridView1_RowStyle);
					this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
					// 
					// gridBand1
					// 
					this.gridBand1.Caption = "Fahrtenbuch";
					this.gridBand1.Name = "gridBand1";
					this.gridBand1.OptionsBand.ShowCaption = false;
					this.gridBand1.Width = 548;
					// 
					// btnNew
					// 
					this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
					this.btnNew.Location = new System.Drawing.Point(12, 295);
					this.btnNew.Name = "btnNew";
					this.btnNew.Size = new System.Drawing.Size(40, 40);
					toolTipTitleItem1.Text = "Neu";
					superToolTip1.Items.Add(toolTipTitleItem1);
					this.btnNew.SuperTip = superToolTip1;
					this.btnNew.TabIndex = 23;
					this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
					// 
					// btnEdit
					// 
					this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
					this.btnEdit.Location = new System.Drawing.Point(58, 295);
					this.btnEdit.Name = "btnEdit";
					this.btnEdit.Size = new System.Drawing.Size(40, 40);
					toolTipTitleItem2.Text = "Bearbeiten";
					superToolTip2.Items.Add(toolTipTitleItem2);
					this.btnEdit.SuperTip = superToolTip2;
					this.btnEdit.TabIndex = 24;
					this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
					// 
					// btnDelete
					// 
					this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
					this.btnDelete.Location = new System.Drawing.Point(104, 295);
					this.btnDelete.Name = "btnDelete";
					this.btnDelete.Size = new System.Drawing.Size(40, 40);
					toolTipTitleItem3.Text = "Löschen";
					superToolTip3.Items.Add(toolTipTitleItem3);
					this.btnDelete.SuperTip = superToolTip3;
					this.btnDelete.TabIndex = 25;
					this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
					// 
					// btnFilter
					// 
					this.btnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
					this.btnFilter.Location = new System.Drawing.Point(442, 295);
					this.btnFilter.Name = "btnFilter";
					this.btnFilter.Size = new System.Drawing.Size(40, 40);
					toolTipTitleItem4.Text = "Suchen";
					superToolTip4.Items.Add(toolTipTitleItem4);
					this.btnFilter.SuperTip = superToolTip4;
					this.btnFilter.TabIndex = 26;
					this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
					// 
					// btnPreview
					// 
					this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
					this.btnPreview.Location = new System.Drawing.Point(488, 295);
					this.btnPreview.Name = "btnPreview";
					this.btnPreview.Size = new System.Drawing.Size(40, 40);
					toolTipTitleItem5.Text = "Seitenvorschau";
					superToolTip5.Items.Add(toolTipTitleItem5);
					this.btnPreview.SuperTip = superToolTip5;
					this.btnPreview.TabIndex = 27;
					this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
					// 
					// btnPrint
					// 
					this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
					this.btnPrint.Location = new System.Drawing.Point(538, 295);
					this.btnPrint.Name = "btnPrint";
					this.btnPrint.Size = new System.Drawing.Size(40, 40);
					toolTipTitleItem6.Text = "Drucken";
					superToolTip6.Items.Add(toolTipTitleItem6);
					this.btnPrint.SuperTip = superToolTip6;
					this.btnPrint.TabIndex = 28;
					this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
					// 
					// btnCancel
					// 
					this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
					this.btnCancel.Location = new System.Drawing.Point(613, 295);
					this.btnCancel.Name = "btnCancel";
					this.btnCancel.Size = new System.Drawing.Size(40, 40);
					toolTipTitleItem7.Text = "Abbrechen";
					superToolTip7.Items.Add(toolTipTitleItem7);
					this.btnCancel.SuperTip = superToolTip7;
					this.btnCancel.TabIndex = 29;
					this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
					// 
					// ptxtEmployeefrom
					// 
					this.ptxtEmployeefrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
					this.ptxtEmployeefrom.DataField = "LedgerSheet";
					this.ptxtEmployeefrom.Location = new System.Drawing.Point(259, 9);
					this.ptxtEmployeefrom.MaxLength = 0;
					this.ptxtEmployeefrom.Name = "ptxtEmployeefrom";
					this.ptxtEmployeefrom.Properties.NullValuePromptAlwaysVisible = false;
					this.ptxtEmployeefrom.Size = new System.Drawing.Size(80, 20);
					this.ptxtEmployeefrom.TabIndex = 30;
					this.ptxtEmployeefrom.TypeCode = 0;
					this.ptxtEmployeefrom.UseParentFont = true;
					// 
					// ptxtEmployeeto
					// 
					this.ptxtEmployeeto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
					this.ptxtEmployeeto.DataField = "LedgerSheet";
					this.ptxtEmployeeto.Location = new System.Drawing.Point(259, 37);
					this.ptxtEmployeeto.MaxLength = 0;
					this.ptxtEmployeeto.Name = "ptxtEmployeeto";
					this.ptxtEmployeeto.Properties.NullValuePromptAlwaysVisible = false;
					this.ptxtEmployeeto.Size = new System.Drawing.Size(80, 20);
					this.ptxtEmployeeto.TabIndex = 31;
					this.ptxtEmployeeto.TypeCode = 0;
					this.ptxtEmployeeto.UseParentFont = true;
					// 
					// labelControl1
					// 
					this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
					this.labelControl1.Appearance.Options.UseFont = true;
					this.labelControl1.Location = new System.Drawing.Point(168, 13);
					this.labelControl1.Name = "labelControl1";
					this.labelControl1.Size = new System.Drawing.Size(73, 13);
					this.labelControl1.TabIndex = 32;
					this.labelControl1.Text = "Von Mitarbeiter";
					// 
					// labelControl2
					// 
					this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
					this.labelControl2.Appearance.Options.UseFont = true;
					this.labelControl2.Location = new System.Drawing.Point(168, 41);
					this.labelControl2.Name = "labelControl2";
					this.labelControl2.Size = new System.Drawing.Size(68, 13);
					this.labelControl2.TabIndex = 33;
					this.labelControl2.Text = "Bis Mitarbeiter";
					// 
					// labelControl3
					// 
					this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
					this.labelControl3.Appearance.Options.UseFont = true;
					this.labelControl3.Location = new System.Drawing.Point(10, 13);
					this.labelControl3.Name = "labelControl3";
					this.labelControl3.Size = new System.Drawing.Size(55, 13);
					this.labelControl3.TabIndex = 36;
					this.labelControl3.Text = "Von Datum ";
					// 
					// labelControl4
					// 
					this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
					this.labelControl4.Appearance.Options.UseFont = true;
					this.labelControl4.Location = new System.Drawing.Point(10, 41);
					this.labelControl4.Name = "labelControl4";
					this.labelControl4.Size = new System.Drawing.Size(47, 13);
					this.labelControl4.TabIndex = 37;
					this.labelControl4.Text = "Bis Datum";
					// 
					// panelControl1
					// 
					this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.panelControl1.Controls.Add(this.btnSearchAdress);
					this.panelControl1.Controls.Add(this.ptxtIdAdress);
					this.panelControl1.Controls.Add(this.labelControl6);
					this.panelControl1.Controls.Add(this.labelControl5);
					this.panelControl1.Controls.Add(this.cmbCompanies);
					this.panelControl1.Controls.Add(this.chkIsValidRequest);
					this.panelControl1.Controls.Add(this.chkIsCompletelyProcessed);
					this.panelControl1.Controls.Add(this.datEndsDate);
					this.panelControl1.Controls.Add(this.datBeginsDate);
					this.panelControl1.Controls.Add(this.labelControl3);
					this.panelControl1.Controls.Add(this.labelControl2);
					this.panelControl1.Controls.Add(this.labelControl4);
					this.panelControl1.Controls.Add(this.labelControl1);
					this.panelControl1.Controls.Add(this.ptxtEmployeeto);
					this.panelControl1.Controls.Add(this.ptxtEmployeefrom);
					this.panelControl1.Location = new System.Drawing.Point(0, 218);
					this.panelControl1.Name = "panelControl1";
					this.panelControl1.Size = new System.Drawing.Size(669, 66);
					this.panelControl1.TabIndex = 40;
					// 
					// btnSearchAdress
					// 
					this.btnSearchAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
					this.btnSearchAdress.Appearance.Options.UseFont = true;
					this.btnSearchAdress.Location = new System.Drawing.Point(606, 37);
					this.btnSearchAdress.Name = "btnSearchAdress";
					this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
					this.btnSearchAdress.TabIndex = 235;
					this.btnSearchAdress.TabStop = false;
					toolTipTitleItem8.Text = "Adresse suchen";
					superToolTip8.Items.Add(toolTipTitleItem8);
					this.btnSearchAdress.SuperTip = superToolTip8;
					this.btnSearchAdress.Text = "...";
					this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
					// 
					// ptxtIdAdress
					// 
					this.ptxtIdAdress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.ptxtIdAdress.DataField = "LedgerSheet";
					this.ptxtIdAdress.Location = new System.Drawing.Point(518, 37);
					this.ptxtIdAdress.MaxLength = 0;
					this.ptxtIdAdress.Name = "ptxtIdAdress";
					this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
					this.ptxtIdAdress.Size = new System.Drawing.Size(82, 20);
					this.ptxtIdAdress.TabIndex = 234;
					this.ptxtIdAdress.TypeCode = 0;
					this.ptxtIdAdress.UseParentFont = true;
					// 
					// labelControl6
					// 
					this.labelControl6.Appearance.Options.UseFont = true;
					this.labelControl6.Location = new System.Drawing.Point(453, 41);
					this.labelControl6.Name = "labelControl6";
					this.labelControl6.Size = new System.Drawing.Size(39, 13);
					this.labelControl6.TabIndex = 233;
					this.labelControl6.Text = "Adresse";
					// 
					// labelControl5
					// 
					this.labelControl5.Appearance.Options.UseFont = true;
					this.labelControl5.Location = new System.Drawing.Point(453, 13);
					this.labelControl5.Name = "labelControl5";
					this.labelControl5.Size = new System.Drawing.Size(42, 13);
					this.labelControl5.TabIndex = 232;
					this.labelControl5.Text = "Mandant";
					// 
					// cmbCompanies
					// 
					this.cmbCompanies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
					this.cmbCompanies.DataBaseType = ZallaFen.DataHandler.SupportedDatabases.MsSql;
					this.cmbCompanies.DataField = "IdCompany";
					this.cmbCompanies.DataSource = null;
					this.cmbCompanies.DisplayMember = "Description";
					this.cmbCompanies.FormatString = "";
					this.cmbCompanies.Location = new System.Drawing.Point(518, 9);
					this.cmbCompanies.Name = "cmbCompanies";
					this.cmbCompanies.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
					this.cmbCompanies.Properties.DisplayMember = "Description";
					this.cmbCompanies.Properties.ValueMember = "Nr";
					this.cmbCompanies.ReadOnly = false;
					this.cmbCompanies.Size = new System.Drawing.Size(139, 20);
					this.cmbCompanies.TabIndex = 231;
					this.cmbCompanies.TypeCode = 0;
					this.cmbCompanies.UseParentFont = true;
					this.cmbCompanies.ValueMember = "Nr";
					this.cmbCompanies.ValuePraefix = "";
					// 
					// chkIsValidRequest
					// 
					this.chkIsValidRequest.EditValue = null;
					this.chkIsValidRequest.Location = new System.Drawing.Point(349, 38);
					this.chkIsValidRequest.Name = "chkIsValidRequest";
					this.chkIsValidRequest.Properties.AllowGrayed = true;
					this.chkIsValidRequest.Properties.Appearance.Options.UseFont = true;
					this.chkIsValidRequest.Properties.Caption = "  berechtigt";
					this.chkIsValidRequest.Size = new System.Drawing.Size(82, 19);
					this.chkIsValidRequest.TabIndex = 107;
					// 
					// chkIsCompletelyProcessed
					// 
					this.chkIsCompletelyProcessed.EditValue = null;
					this.chkIsCompletelyProcessed.Location = new System.Drawing.Point(349, 10);
					this.chkIsCompletelyProcessed.Name = "chkIsCompletelyProcessed";
					this.chkIsCompletelyProcessed.Properties.AllowGrayed = true;
					this.chkIsCompletelyProcessed.Properties.Appearance.Options.UseFont = true;
					this.chkIsCompletelyProcessed.Properties.Caption = "  erledigt";
					this.chkIsCompletelyProcessed.Size = new System.Drawing.Size(82, 19);
					this.chkIsCompletelyProcessed.TabIndex = 106;
					// 
					// datEndsDate
					// 
					this.datEndsDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
					this.datEndsDate.DataField = "";
					this.datEndsDate.EditValue = null;
					this.datEndsDate.Location = new System.Drawing.Point(78, 37);
					this.datEndsDate.Modified = true;
					this.datEndsDate.Name = "datEndsDate";
					this.datEndsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
					this.datEndsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
					this.datEndsDate.Properties.ShowToday = false;
					this.datEndsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
					this.datEndsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
					this.datEndsDate.ReadOnly = false;
					this.datEndsDate.Size = new System.Drawing.Size(82, 20);
					this.datEndsDate.TabIndex = 78;
					this.datEndsDate.UseParentFont = true;
					// 
					// datBeginsDate
					// 
					this.datBeginsDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
					this.datBeginsDate.DataField = "";
					this.datBeginsDate.EditValue = null;
					this.datBeginsDate.Location = new System.Drawing.Point(78, 9);
					this.datBeginsDate.Modified = true;
					this.datBeginsDate.Name = "datBeginsDate";
					this.datBeginsDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
					this.datBeginsDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
					this.datBeginsDate.Properties.ShowToday = false;
					this.datBeginsDate.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
					this.datBeginsDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
					this.datBeginsDate.ReadOnly = false;
					this.datBeginsDate.Size = new System.Drawing.Size(82, 20);
					this.datBeginsDate.TabIndex = 77;
					this.datBeginsDate.UseParentFont = true;
					// 
					// frmPrivacy_Requests
					// 
					this.ClientSize = new System.Drawing.Size(669, 341);
					this.Controls.Add(this.panelControl1);
					this.Controls.Add(this.btnCancel);
					this.Controls.Add(this.btnPrint);
					this.Controls.Add(this.btnPreview);
					this.Controls.Add(this.btnFilter);
					this.Controls.Add(this.btnDelete);
					this.Controls.Add(this.btnEdit);
					this.Controls.Add(this.btnNew);
					this.Controls.Add(this.grdRecords);
					this.KeyPreview = true;
					this.Name = "frmPrivacy_Requests";
					this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
					this.Tag = "LoadDevExSpellChecker=False";
					this.Text = "Auskunftsanfragen";
					this.Load += new System.EventHandler(this.frmPrivacy_Request_Load);
					this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPrivacy_Request_HelpRequested);
					this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPrivacy_Request_KeyDown);
					((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.ptxtEmployeefrom.Properties)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.ptxtEmployeeto.Properties)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
					this.panelControl1.ResumeLayout(false);
					this.panelControl1.PerformLayout();
					((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.cmbCompanies.Properties)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.chkIsValidRequest.Properties)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.chkIsCompletelyProcessed.Properties)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties.VistaTimeProperties)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.datEndsDate.Properties)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties.VistaTimeProperties)).EndInit();
					((System.ComponentModel.ISupportInitialize)(this.datBeginsDate.Properties)).EndInit();
					this.ResumeLayout(false);

		}

		#endregion Windows-Form-Designer



		//--------------------------------------------------------------------------------
		// Events
		//--------------------------------------------------------------------------------
		#region Events

		private void frmPrivacy_Request_Load(object sender, System.EventArgs e)
		{
			// The steps run in this order: filter defaults, companies, grid columns, empty table,
			// first fill. FillGridRecords needs both the columns and the table to exist.
			try
			{
				// Demo
				if (mclsAppSettings.IsDemoversion) AppRoutines.AddDemo2FormText(this);

				// Anzeigedatum
				var startDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
				// For a day in the middle of month M, the range runs from the first day of month
				// M-1 to the last day of month M.
				datBeginsDate.EditValue		= startDate.AddMonths(-1);
                datEndsDate.EditValue = DateTimeUtilities.LastDayOfMonth(DateTime.Today);
                // Preset upper employee bound, so the employee range is applied as soon as a lower
                // bound is typed.
                ptxtEmployeeto.Text			= "ZZZZZZZZZZZZZZZZZZ";
				if (mbShowOnlyNotProcessed)
				{
					// Otherwise the box keeps the designer's null value, which with AllowGrayed is
					// the indeterminate state and adds no condition.
					chkIsCompletelyProcessed.Checked		= false;
				}

				//Mandanten füllen
				mclsAppSettings.Companies.FillListControl(cmbCompanies);

				// Grid einrichten
				SetupGrid();
				GridView1.OptionsSelection.EnableAppearanceFocusedRow = false;

				// Felder einrichten
				mdtblRecords = new DataTable(mclsRequests.Tablename);

				// Schriftart
				SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName);

				// Data reload
				FillGridRecords(null);

				// Localizer
				DevExpress.XtraEditors.Controls.Localizer.Active = new SDLocalizer();

				// Indiv. Settings
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void grdRecords_DoubleClick(object sender, EventArgs e)
		{
			RecordEdit();
		}

		private void frmPrivacy_Request_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Only F1
			AppRoutines.DisplayHelp(this, "Verkauf_Auskunftsanfrage.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Escape clears the rows and closes the form, and Ctrl+F searches from anywhere on the
		/// form. New, edit and delete shortcuts act only while the grid has focus. Exceptions are
		/// ignored.
		/// </summary>
		private void frmPrivacy_Request_KeyDown(object sender, KeyEventArgs e)
		{
			// Keyboard handler
			try
			{
				if (e.KeyCode == Keys.Escape)
				{
					mdtblRecords.Rows.Clear();
					Close();
					return;
				}

				// Suchen über gesamte Grid, auch nicht sichtbare Spalten
				if (e.Control && e.KeyCode == Keys.F)
				{
					SDGridHelper.FilterSearch(grdRecords);
					e.Handled = true;
				}


				// Hiernach nur wenn Datenliste Fokus hat.
				if (!grdRecords.Focused) return;

				// Satzfunktionen
				if (e.Control && e.KeyCode == Keys.N)
				{
					RecordAdd();
					e.Handled = true;
				}
				// Return opens the focused record just as Ctrl+E does; Delete removes it just as
				// Ctrl+D does.
				if ((e.Control && e.KeyCode == Keys.E) || e.KeyCode == Keys.Return)
				{
					RecordEdit();
					e.Handled = true;
				}
				if ((e.Control && e.KeyCode == Keys.D) || e.KeyCode == Keys.Delete)
				{
					RecordDelete();
					e.Handled = true;
				}
			}
			catch
			{
			}
		}

		private void btnNew_Click(object sender, EventArgs e)
		{
			RecordAdd();
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			RecordEdit();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			RecordDelete();
		}

		/// <summary>
		/// Passing "" reloads the grid with the current filter without reselecting a row.
		/// </summary>
		private void btnFilter_Click(object sender, EventArgs e)
		{
			// Refresh
			FillGridRecords("");
		}

		private void btnPreview_Click(object sender, EventArgs e)
		{
			// Preview
			Print(true);
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			// Print
			Print(false);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Close
			Close();
		}

		/// <summary>
		/// Group rows read "Caption: value (Anzahl = n)", where n is the number of child rows, for
		/// example "Datum: value (Anzahl = 4)". If the caption is empty, the column's ToString is
		/// used instead.
		/// </summary>
		private void GridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
		{
			GridView curView = sender as GridView;
			GridGroupRowInfo info = e.Info as GridGroupRowInfo;
			string s;

			// Spaltenbeschriftung
			s = info.Column.Caption;
			if (string.IsNullOrEmpty(s)) s = info.Column.ToString();

			// Gruppenzeile individuell formatieren
			info.GroupText = s + ": " + DataHandler.CString(info.EditValue) + " (Anzahl = " + curView.GetChildRowCount(e.RowHandle) + ")";
		}
		

		private void GridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
		{
			try
			{
				// Only the column-header and user menus are replaced by the shared "GridStandard"
				// context menu; other menu types keep the grid's default menu.
				if ((e.MenuType == GridMenuType.Column) || (e.MenuType == GridMenuType.User))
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

		private void GridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
		{
			// Fonts etc.
			try
			{
				DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView vw = (DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)sender;
				// Negative handles are not data rows, so they are skipped.
				if (e.RowHandle >= 0)
				{
					Boolean proceed = DataHandler.CBoolean(vw.GetRowCellValue(e.RowHandle, vw.Columns["IsCompletelyProcessed"]));
					DateTime endDate = DataHandler.CDateOnly(vw.GetRowCellValue(e.RowHandle, vw.Columns["EndDate"]));

					// Processed rows get navy text and are never colored by date. An unprocessed
					// row is red if its EndDate is before today and orange if it falls in the next
					// seven days. For example, today+3 is orange, today-1 is red, and today+7
					// keeps the default style.
					if (proceed)
					{
						e.Appearance.ForeColor = Color.Navy;
						e.Appearance.Options.UseForeColor = true;
						e.Appearance.Options.UseBackColor = false;
					}
					else
					{
						if (endDate < DateTime.Today)
						{
							e.Appearance.BackColor = AppSettings.mColorGridRed;
							e.Appearance.ForeColor = Color.Black;
							e.Appearance.Options.UseBackColor = true;
							e.Appearance.Options.UseForeColor = true;
						}
						else if (endDate < DateTime.Today.AddDays(7))
						{
							e.Appearance.BackColor = AppSettings.mColorGridOrange;
							e.Appearance.ForeColor = Color.Black;
							e.Appearance.Options.UseBackColor = true;
							e.Appearance.Options.UseForeColor = true;
						}


					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void btnSearchAdress_Click(object sender, EventArgs e)
		{
			// Browse
			try
			{
				// Modalform
				frmAdressSearching f = new frmAdressSearching(mclsAppSettings, true);
				// SelectedID is read before the dialog is disposed. An empty result leaves the
				// address field unchanged.
				f.ShowDialog();
				string s = f.SelectedID;
				f.Dispose();

				// Feld setzen
				if (!string.IsNullOrEmpty(s)) ptxtIdAdress.Text = s;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}


        #endregion Events
    }
}
