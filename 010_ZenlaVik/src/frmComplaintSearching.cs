/*
 * Searches complaint records and hands back the ID of the one the user picks. On load it builds
 * the grid columns, may restore a saved layout and view type, and may run the search at once. A
 * search builds a SQL query for the current database type from the search text and the all/open
 * choice, fills a DataTable and binds it to the grid. Picking a row by double-click, Enter or the
 * accept button stores its IdComplaint and closes the form, so the caller reads SelectedID after
 * the dialog closes. All settings, menus and error display go through the one AppSettings instance
 * passed in.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using static ZallaFen.SDGridHelper;
using static ZallaFen.DataHandler;
using ZallaFen.DBConnection;
using ZallaFen;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;

namespace ZenlaVik
{
    public partial class frmComplaintSearching : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Stays empty unless RecordSelected accepts a row, so an empty SelectedID after closing
        /// means the form was left by Escape, the cancel button or the window's close box.
        /// </summary>
        private string msSelectedID = "";
        /// <summary>
        /// Copied into the search box only once, in Load, so it must be set before the form is
        /// shown.
        /// </summary>
        public string msDefaultValue = "";
        /// <summary>
        /// When true, Load runs the search at once with msDefaultValue instead of waiting for
        /// input.
        /// </summary>
        private bool boStartSearch;
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Created empty in Load so the Clear at the start of the first search has a table to act
        /// on; each search then replaces it with the newly filled table.
        /// </summary>
        private DataTable mdtblRecords;
        /// <summary>
        /// SetFormValues runs before InitializeComponent and SetupForm after it, so the first sees
        /// the form without its controls and the second sees all of them; keep this order.
        /// </summary>
        public frmComplaintSearching(AppSettings clsX, bool StartSearch)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            boStartSearch = StartSearch;
        }

        public string SelectedID
        {
            get
            {
                return msSelectedID;
            }
        }

        #region DevEx Form Reset

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }
        #endregion

        /// <summary>
        /// Writes the form's values back through AppSettings on every Dispose call, including one
        /// with disposing false, before the components are released.
        /// </summary>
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
        /// Clears the band and view columns first, so calling it again rebuilds the columns instead
        /// of adding them twice; the order of the calls below is the order of the columns.
        /// </summary>
        private void SetupGrid()
		{
			try
			{
				//Controls löschen
				gridBand1.Columns.Clear();
				GridView1.Columns.Clear();

				//Grid Columns anlegen
				AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdComplaint", "ID", true, 40, false));
				AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("ComplaintNumber", "Reklamationsnummer", true, 60, false));
				AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdAdress", "ID Adresse", false, 40, false));

				AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 80, false));

				AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdArticle", "ID Artikel", false, 60, false));
                AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 80, false));

				AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdComplaintState", "ID Status", false, 60, true));
				AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("ComplaintState", "Status", true, 60, true));

				// The date columns are built with GetBandedGridColumn so their DisplayFormat can
				// be set before they are added; the format shows day, month and four-digit year
				// separated by dots.
				DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column = ZallaFen.SDGridHelper.GetBandedGridColumn("StartDate", "Start", false, true, true, 75);
				column.DisplayFormat.FormatString = "dd.MM.yyyy";
				column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, column);

				column = ZallaFen.SDGridHelper.GetBandedGridColumn("EndDate", "Ende", false, true, true, 75);
				column.DisplayFormat.FormatString = "dd.MM.yyyy";
				column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, column);

				column = ZallaFen.SDGridHelper.GetBandedGridColumn("CauseOfFailure", "Problembeschreibung", false, true, true, 180);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, column);

				column = ZallaFen.SDGridHelper.GetBandedGridColumn("ErrorDescription", "Fehlerbeschreibung", false, true, true, 180);
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, column);             

				// The query yields AttachmentCount as 0 or 1, and this check editor maps 1 to the
				// checked picture and 0 to the unchecked one, so the column shows an icon instead
				// of a number; its width is the image width plus 2, e.g. 18 pixels for 16-pixel
				// images.
				column = ZallaFen.SDGridHelper.GetBandedGridColumn("AttachmentCount", "Anhänge", false, true, true, 20);
				DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rep = grdRecords.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
			rep.Name = "rep_AttachmentCount";
			rep.ValueUnchecked = 0;
			rep.ValueChecked = 1;
			rep.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 118);	//True
			rep.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);	//False
			rep.AllowGrayed = false;
			rep.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
			column.ColumnEdit = rep;
			column.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
			ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, column);

				// The band is added only after its columns are filled, and a saved layout, when
				// enabled, is applied last, on top of the columns defined above.
				GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[] { gridBand1 });
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically == true)
				{
					ReloadGridLayout(grdRecords);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        private void ExtendCheckEdit(RepositoryItemCheckEdit edit)
        {
            if(mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
            {
                edit.ValueChecked = (Int64)(1);
                edit.ValueUnchecked = (Int64)(0);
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
				//Layout-Datei zusammenbauen
				string LayoutPath = AppSettings.AppPath + "\\Layout\\" + grd.Name + "_" + this.Name + "_" + mclsAppSettings.UserId + ".xml";
				AppRoutines.ReloadGridLayout(grd, mclsAppSettings.UserId, LayoutPath);

			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// Accepts the focused row only when the grid is bound, its IdComplaint is not empty and it
        /// is not a group row; otherwise the form stays open. Any exception leaves the form open
        /// with msSelectedID unchanged.
        /// </summary>
        private void RecordSelected()
        {
            try
            {
                if ((grdRecords.DataSource != null) && (GridView1.GetFocusedRowCellValue("IdComplaint").ToString() != "") &&
                    (GridView1.IsGroupRow(GridView1.FocusedRowHandle) == false))
                {
                    msSelectedID = CString(GridView1.GetFocusedRowCellValue("IdComplaint"));
                    Close();
                }
            }
            catch
            {
            }
        }

        private void frmComplaintSearching_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, also when no record was chosen.
            mclsAppSettings.StoreGridViewTypeTblApplication(grdRecords);    //View-Typ in tblApplication speichern
        }

        private void frmComplaintSearching_Load(object sender, EventArgs e)
        {
            try
            {
                // Columns are built and the table created before the search can be triggered
                // below, so an immediate PerformClick finds both ready.
                SetupGrid();
                mdtblRecords = new DataTable("tblComplaint");
                SetFont(grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);
                txtSuchfeld.Text = msDefaultValue;
                txtSuchfeld.Focus();
                if (boStartSearch)
                {
                    btnSearch.PerformClick();
                }
                else
                {
                    txtSuchfeld.Focus();
                }
                //Grid-Typ lesen
                string Viewtype = mclsAppSettings.ReadTblApplication(GetDefaultRegistryValue(grdRecords, mclsAppSettings.UserId));
				if (!(string.IsNullOrEmpty(Viewtype)))
                {
                    ZallaFen.SDGridHelper.ChangeViewType(grdRecords, Viewtype, GetDefaultGridLayoutPath(grdRecords, AppSettings.AppPath, mclsAppSettings.UserId, Viewtype));
                    // The mouse-up handler from AppSettings is attached only when a stored view
                    // type was found and applied.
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
                string sqlQry;
                string sqlWhere;
                string sqlSearch;
                DataSet dsLoad = new DataSet();
                mdtblRecords.Clear();
                string attachmentQuery = "";
                // Each branch builds the same flag in its own SQL dialect: 1 when at least one row
                // in tblFileAttachments points to this complaint, with the complaint ID converted
                // to text to match SourceId, else 0; the MySQL form is also cast to a signed
                // integer.
                switch (mclsAppSettings.mDatabaseType)
				{
					case ZallaFen.DataHandler.SupportedDatabases.Access:
						attachmentQuery = "IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblComplaint' AND SourceField='IdComplaint' AND SourceId=CStr(C.IdComplaint))=0,0,1) AS AttachmentCount";
						break;
					case ZallaFen.DataHandler.SupportedDatabases.MySql:
						attachmentQuery = "CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblComplaint' AND SourceField='IdComplaint' AND SourceId=CAST(C.IdComplaint AS char))=0 THEN 0 ELSE 1 END AS signed integer) AS AttachmentCount";
                        break;
					default:
						attachmentQuery = "CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblComplaint' AND SourceField='IdComplaint' AND SourceId=CONVERT(varchar,C.IdComplaint))=0 THEN 0 ELSE 1 END AS AttachmentCount";
						break;
				}

				// The right joins keep every complaint even without a matching address or article,
				// leaving DescriptionLine1 and CompanyName1 null; ComplaintState is the Lettering
				// from the COMPSTATE group of tblConstants whose Nr equals IdComplaintState.
				sqlQry = "SELECT C.*, AR.DescriptionLine1, AD.CompanyName1, " +
					"  (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='COMPSTATE' AND tblConstants.Nr=C.IdComplaintState) AS ComplaintState, " +
					attachmentQuery +
					" FROM tblArticles AS AR RIGHT JOIN (tblAdress AS AD RIGHT JOIN tblComplaint AS C ON AD.ID = C.IdAdress) ON AR.ID = C.IdArticle ";
				sqlWhere = "";
				// The escaped text is matched as a substring in four fields, e.g. "12" finds
				// complaint ID 112 or a company name containing 12; an empty box gives '%%', which
				// matches any non-null value, so every complaint with an ID is listed.
				sqlSearch = ZallaFen.TableHandler.EscapeLikeValue(txtSuchfeld.Text);
				sqlWhere = " WHERE (C.IDComplaint LIKE '%" + sqlSearch + "%'";
				sqlWhere += " OR AR.DescriptionLine1 LIKE '%" + sqlSearch + "%'";
				sqlWhere += " OR AD.CompanyName1 LIKE '%" + sqlSearch + "%'";
				sqlWhere += " OR C.ComplaintNumber LIKE '%" + sqlSearch + "%')";

                // Radio value 1 ("offen") keeps only complaints with no end date; value 0 ("alle")
                // adds no condition.
                if (CInt(radioGroupKind.EditValue) == 1)
                {
                    sqlWhere += " AND C.EndDate IS NULL";
                }

                SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlQry + sqlWhere).Fill(dsLoad);
                // The grid is hidden while its data source is swapped and shown again before
                // CheckAttachmentDBType runs on the bound grid.
                grdRecords.Visible = false;
                mdtblRecords = dsLoad.Tables[0];
                grdRecords.DataSource = mdtblRecords;
                grdRecords.Visible = true;
                AppRoutines.CheckAttachmentDBType(grdRecords);
                // With results, focus moves to the grid so Enter can accept the focused row at
                // once; with none it returns to the search box for a new term.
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

        private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search box runs the search; marking it handled stops the keystroke from
            // being processed further by the text box.
            if (e.KeyChar == (char)13)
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
            // Enter on the grid accepts the focused row, the same as a double-click or the accept
            // button.
            if (e.KeyValue == 13)
            {
                RecordSelected();
                e.Handled = true;
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before its controls: Escape closes without a
        /// selection and Ctrl+F opens FilterSearch on the grid.
        /// </summary>
        private void frmInstrumentsSearching_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 27)
            {
                Close();
                e.Handled = true;
            }
            if (e.Control && e.KeyCode == Keys.F)
            {
                FilterSearch(grdRecords);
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
				// Only user and row menus are replaced by the shared GridStandard menu, shown at
				// the click point; other menu types keep the grid's own menu.
				if (e.MenuType == GridMenuType.User || e.MenuType == GridMenuType.Row)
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

		/// <summary>
		/// Group rows show caption, value and child count, e.g. "Status: offen (Anzahl = 5)"; a
		/// column without caption falls back to its ToString text.
		/// </summary>
		private void GridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
		{
			GridView view = sender as GridView;
			GridGroupRowInfo info = e.Info as GridGroupRowInfo;
			string columnCaption = info.Column.Caption;
			if (info.Column.Caption == string.Empty)
			{
				columnCaption = info.Column.ToString();
			}
			info.GroupText = columnCaption + ": " + CString(info.EditValue) + " (Anzahl = " + view.GetChildRowCount(e.RowHandle).ToString() + ")";
		}
	}
}
