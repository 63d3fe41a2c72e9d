/*
 * Runs a planning wizard that books employees' working times, instruments and rooms against one
 * document, passed in as mclsDocs. The general page sets a date range and which resource kinds to
 * plan. Each resource page then loads candidates from the database through SearchRecords, marks
 * each row free or not, and lets the user tick rows in the Status column. Entering the conclusion
 * page turns the ticked rows into mdtConclusion, one row per booking with its parameters
 * serialized in a ParamString. Finish writes every ticked conclusion row inside one database
 * transaction. The per-page DataTables are shared state: each stays null until its page is first
 * searched, and the wizard's SelectedPageIndex decides which grid and table the toggle logic acts
 * on.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using ZallaFen;
using DevExpress.XtraGrid.Columns;
using DevExpress.Skins;
using ZallaFen.Controls.IO;

namespace ZenlaVik
{
    /// <summary>
    /// A DevExpress XtraForm whose wizardControl1 drives the flow; the caller supplies the settings
    /// object and the document, and results reach the database only through the Finish handler.
    /// </summary>
    public class frmDocs_Wizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Values equal the positions of the employees, instruments, rooms and conclusion pages in
        /// wizardControl1.Pages (welcome is 0, general is 1). SelectedRows and ToggleStatus compare
        /// SelectedPageIndex against these same numbers, so reordering the pages breaks both
        /// mappings.
        /// </summary>
        private enum enuTypePages
        {
            pageEmployees = 2,
            pageInstruments = 3,
            pageRooms = 4,
            pageConclusion = 5
       }

        /// <summary>
        /// Replaces the default border painter with ZallaFen.XtraFormPainter, passing the form, its
        /// look-and-feel and the global default font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Returns the selected row handles of the grid on the current wizard page, via
        /// SDGridHelper.SelectedRowIndex. On the welcome, general and completion pages it returns
        /// an empty array, which CurrentRowIndex turns into -1.
        /// </summary>
        private int[] SelectedRows
        {
            get
            {
                switch (wizardControl1.SelectedPageIndex)
                {
                    case 2:
                        return ZallaFen.SDGridHelper.SelectedRowIndex(grdEmployees);
                    case 3:
                        return ZallaFen.SDGridHelper.SelectedRowIndex(grdInstruments);
                    case 4:
                        return ZallaFen.SDGridHelper.SelectedRowIndex(grdRooms);
                    case 5:
                        return ZallaFen.SDGridHelper.SelectedRowIndex(grdConclusion);
                    default:
                        return new int[0];
                }
            }
        }

        /// <summary>
        /// First selected row handle, or -1 when SelectedRows is null. An empty array makes
        /// index[0] throw IndexOutOfRangeException, which the catch also maps to -1, so callers
        /// test for -1 or a negative value to mean that no row is selected.
        /// </summary>
        private int CurrentRowIndex
        {
            get
            {
                try
                {
                    int[] index = SelectedRows;

                    if (!(index == null))
                    {
                        return index[0];
                    }
                    else
                    {
                        return -1;
                    }
                }
                catch
                {
                    return -1;
                }
            }
        }

        #region Variables

        /// <summary>
        /// Document being planned. Its IdDocType, IdDoc, IdCompany, DocDate and recipient address
        /// feed the SQL filters, the default dates and every ParamString, so it must be set before
        /// Load runs SetDefaultValues.
        /// </summary>
        private ZenlaVik.Tables.DocsMerchandise mclsDocs;
        /// <summary>
        /// Application settings: connection, database type, company id, ini defaults, image list,
        /// permissions and the exception handler that the catch blocks report to.
        /// </summary>
        private AppSettings mclsAppSettings;

        /// <summary>
        /// Candidate tables for the three resource pages. Each stays null until SearchRecords first
        /// fills it, and wizardControl1_NextClick uses that null to load a page only once.
        /// FillTablesConclusion skips any kind whose table is still null.
        /// </summary>
        private System.Data.DataTable mdtEmployees;
        private System.Data.DataTable mdtInstruments;
        private System.Data.DataTable mdtRooms;
        /// <summary>
        /// Built once in Load by SetupTableConclusion, cleared and refilled on every entry to the
        /// conclusion page, and read by StartProcess.
        /// </summary>
        private System.Data.DataTable mdtConclusion;
        /// <summary>
        /// Set by the Finish handler so that FormClosing skips the discard prompt.
        /// </summary>
        private bool m_bFinish;
        #endregion
        #region Designer

        private System.ComponentModel.Container components = null;

        #endregion
        #region Constructor

        /// <summary>
        /// SetFormValues runs before the designer controls are created and SetupForm runs after
        /// them; keep that order when adding setup calls. The document is kept for Load and for all
        /// later steps.
        /// </summary>
        public frmDocs_Wizard(AppSettings clsX, ZenlaVik.Tables.DocsMerchandise clsDocs)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            this.mclsDocs = clsDocs;
        }

        #endregion
        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose; the base class then
            // releases the form itself.
            if (disposing && !(components == null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Methodes

        /// <summary>
        /// Rebuilds the columns of all four banded grids in code, each in the same pattern: suspend
        /// painting, clear the band columns, view columns and bands, add columns through
        /// SDGridHelper.AddGridColumn, put the band back and resume. Column field names must match
        /// the DataTable columns from SearchRecords and SetupTableConclusion, because binding is by
        /// name. Any exception stops the remaining grids and is shown through ExHandler.
        /// </summary>
        private void SetupGrids()
        {
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col;
            // Running visible position: each column that sets VisibleIndex takes pos and advances
            // it. The Status column advances pos from 1 to 2 without setting it, so on the
            // employees grid ID gets 2, Surname 3, Forename 4 and Location 5.
            int pos = 1; //first index for visible columns

            try
            {
                #region Employees

                grdEmployees.BeginUpdate();
                gridBandEmployees.Columns.Clear();
                GridViewEmployees.Columns.Clear();
                GridViewEmployees.Bands.Clear();

                //Status 
                col = AppRoutines.GetDefaultColumn("Status", "Status", true, 60, false);
                // Status editor for the employees grid, created through RepositoryItems.Add so
                // that it belongs to grdEmployees. Checked stores 1 and unchecked stores 0, the
                // gray state is disabled, and user-defined pictures from ImageList16 replace the
                // default box.
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit editStatus = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)grdEmployees.RepositoryItems.Add("CheckEdit");
                editStatus.Name = "rep_Status";
                editStatus.ValueChecked = 1;
                editStatus.ValueUnchecked = 0;
                // Must follow the ValueChecked and ValueUnchecked assignments, because on MySQL it
                // overwrites them with UInt64 values.
                this.ExtendMySQlCheckEdit(editStatus);
                editStatus.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                editStatus.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
                editStatus.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                editStatus.AllowGrayed = false;
                // Each click on a Status cell raises CheckStateChanged, which runs ToggleStatus
                // for the focused row of the current page's view. The IsFree editors get no such
                // handler.
                editStatus.CheckStateChanged += new System.EventHandler(this.checkEditGrid_CheckStateChanged);
                col.ColumnEdit = editStatus;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewEmployees, gridBandEmployees, col);
                pos++;

                //ID
                col = AppRoutines.GetDefaultColumn("ID", "ID", true, 40, false);
                col.AppearanceCell.Options.UseTextOptions = true;
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewEmployees, gridBandEmployees, col);
                pos++;

                //Surname
                col = AppRoutines.GetDefaultColumn("Surname", "Nachname", true, 80, false);
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewEmployees, gridBandEmployees, col);
                pos++;

                //Forename
                col = AppRoutines.GetDefaultColumn("Forename", "Vorname", true, 80, false);
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewEmployees, gridBandEmployees, col);
                pos++;

                //Location
                col = AppRoutines.GetDefaultColumn("Location", "Funktion", true, 80, false);
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewEmployees, gridBandEmployees, col);
                pos++;
                
                // The IsFree column shows the availability flag that SearchRecords computes, using
                // the same 1 and 0 values and pictures as Status.
                col = AppRoutines.GetDefaultColumn("IsFree", "ist frei", true, 60, false);
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit editIsFree = (DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)grdEmployees.RepositoryItems.Add("CheckEdit");
                editIsFree.Name = "rep_IsFree";
                editIsFree.ValueChecked = 1;
                editIsFree.ValueUnchecked = 0;
                this.ExtendMySQlCheckEdit(editIsFree);
                editIsFree.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                editIsFree.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
                editIsFree.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                editIsFree.AllowGrayed = false;
                col.ColumnEdit = editIsFree;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewEmployees, gridBandEmployees, col);
                pos++;
                
                // The band was removed from the view above, so it is added again once its columns
                // are filled; EndUpdate then repaints once.
                GridViewEmployees.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBandEmployees });
                grdEmployees.EndUpdate();

                #endregion
                #region Instruments

                // Each grid restarts the visible-position count at 1.
                pos = 1; //first index for visible columns
                grdInstruments.BeginUpdate();
                gridBandInstruments.Columns.Clear();
                GridViewInstruments.Columns.Clear();
                GridViewInstruments.Bands.Clear();

                //Status 
                col = AppRoutines.GetDefaultColumn("Status", "Status", true, 60, false);

                // Unlike the employees grid, this editor is constructed directly and never passed
                // to ExtendMySQlCheckEdit, so it keeps Int32 1 and 0 on every database type.
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                this.grdInstruments.RepositoryItems.Add(edit);
                edit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                edit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
                edit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                edit.ValueChecked = 1;
                edit.ValueUnchecked = 0;
                edit.CheckStateChanged += new System.EventHandler(this.checkEditGrid_CheckStateChanged);
                col.ColumnEdit = edit;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewInstruments, gridBandInstruments, col);
                pos++;

                //ID
                col = AppRoutines.GetDefaultColumn("ID", "ID", true, 40, false);
                col.AppearanceCell.Options.UseTextOptions = true;
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewInstruments, gridBandInstruments, col);
                pos++;

                //DescriptionLine1
                col = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 80, false);
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewInstruments, gridBandInstruments, col);
                pos++;

                //DescriptionLine2
                col = AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 80, false);
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewInstruments, gridBandInstruments, col);
                pos++;

                //InstrumentType
                col = AppRoutines.GetDefaultColumn("InstrumentType", "Gerätetyp", true, 80, true);
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewInstruments, gridBandInstruments, col);
                pos++;

                //IdInstrumentType
                col = AppRoutines.GetDefaultColumn("IdInstrumentType", "ID Gerätetyp", false, 30, true);
                ZallaFen.SDGridHelper.AddGridColumn(GridViewInstruments, gridBandInstruments, col);

                col = AppRoutines.GetDefaultColumn("IsFree", "ist frei", true, 60, true);
                edit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                this.grdInstruments.RepositoryItems.Add(edit);
                edit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                edit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
                edit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                edit.ValueChecked = 1;
                edit.ValueUnchecked = 0;
                col.ColumnEdit = edit;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewInstruments, gridBandInstruments, col);
                pos++;

                GridViewInstruments.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBandInstruments });
                grdInstruments.EndUpdate();

                #endregion
                #region Rooms

                pos = 1; //first index for visible columns
                grdRooms.BeginUpdate();
                gridBandRooms.Columns.Clear();
                GridViewRooms.Columns.Clear();
                GridViewRooms.Bands.Clear();

                //Status 
                col = AppRoutines.GetDefaultColumn("Status", "Status", true, 60, true);

                edit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                this.grdRooms.RepositoryItems.Add(edit);
                edit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                edit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
                edit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                edit.ValueChecked = 1;
                edit.ValueUnchecked = 0;
                col.Width = 60;
                edit.CheckStateChanged += new System.EventHandler(this.checkEditGrid_CheckStateChanged);
                col.ColumnEdit = edit;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewRooms, gridBandRooms, col);
                pos++;

                //ID
                col = AppRoutines.GetDefaultColumn("ID", "ID", true, 40, false);
                col.AppearanceCell.Options.UseTextOptions = true;
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewRooms, gridBandRooms, col);
                pos++;

                //DescriptionLine1
                col = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 80, false);
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewRooms, gridBandRooms, col);
                pos++;

                //DescriptionLine2
                col = AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 80, false);
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewRooms, gridBandRooms, col);
                pos++;

                //RoomType
                col = AppRoutines.GetDefaultColumn("RoomType", "Raumart", true, 80, true);
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewRooms, gridBandRooms, col);
                pos++;

                //IdRoomType
                col = AppRoutines.GetDefaultColumn("IdRoomType", "ID Raumart", false, 30, true);
                ZallaFen.SDGridHelper.AddGridColumn(GridViewRooms, gridBandRooms, col);

                col = AppRoutines.GetDefaultColumn("IsFree", "ist frei", true, 60, true);
                edit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                this.grdRooms.RepositoryItems.Add(edit);
                edit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                edit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
                edit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                edit.ValueChecked = 1;
                edit.ValueUnchecked = 0;
                col.ColumnEdit = edit;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewRooms, gridBandRooms, col);
                pos++;

                GridViewRooms.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBandRooms });
                grdRooms.EndUpdate();

                #endregion
                #region Conclusion

                pos = 1; //first index for visible columns
                grdConclusion.BeginUpdate();
                gridBandConclusion.Columns.Clear();
                GridViewConclusion.Columns.Clear();
                GridViewConclusion.Bands.Clear();

                //Status 
                col = AppRoutines.GetDefaultColumn("Status", "Status", true, 60, true);

                // Unticking a conclusion row keeps it out of StartProcess, which writes only rows
                // whose Status reads 1.
                edit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                this.grdConclusion.RepositoryItems.Add(edit);
                edit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                edit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
                edit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                edit.ValueChecked = 1;
                edit.ValueUnchecked = 0;
                edit.CheckStateChanged += new System.EventHandler(this.checkEditGrid_CheckStateChanged);
                col.ColumnEdit = edit;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewConclusion, gridBandConclusion, col);
                pos++;

                //Type
                col = AppRoutines.GetDefaultColumn("PosType", "PosType", false, 40, true);
                ZallaFen.SDGridHelper.AddGridColumn(GridViewConclusion, gridBandConclusion, col);

                //Type
                col = AppRoutines.GetDefaultColumn("PosTypeText", "Datensatz Typ", true, 60, true);
                col.AppearanceCell.Options.UseTextOptions = true;
                col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewConclusion, gridBandConclusion, col);
                pos++;

                //ParamString
                col = AppRoutines.GetDefaultColumn("ParamString", "ParamString", false, 40, true);
                ZallaFen.SDGridHelper.AddGridColumn(GridViewConclusion, gridBandConclusion, col);
                
                //DescriptionLine
                col = AppRoutines.GetDefaultColumn("DescriptionLine", "Beschreibung", false, 150, true);
                col.VisibleIndex = pos;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewConclusion, gridBandConclusion, col);
                pos++;
                
                col = AppRoutines.GetDefaultColumn("IsFree", "ist frei", true, 60, true);
                edit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                this.grdConclusion.RepositoryItems.Add(edit);
                edit.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                edit.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
                edit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                edit.ValueChecked = 1;
                edit.ValueUnchecked = 0;
                col.ColumnEdit = edit;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewConclusion, gridBandConclusion, col);
                pos++;

                GridViewConclusion.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBandConclusion });
                grdConclusion.EndUpdate();

                #endregion
            }
            catch (Exception ex)
            {
                // Errors are shown and not rethrown, so Load continues even with partly built
                // grids.
                mclsAppSettings.ExHandler.ShowException(ex); 
            }
        }

        /// <summary>
        /// Defines the in-memory schema of the conclusion grid. Its names match the columns
        /// SetupGrids adds for grdConclusion and the keys used by AddRowToTableConclusion and
        /// StartProcess. Status and IsFree are Int32, so the strings "0" and "1" written by
        /// ToggleStatus are converted by the DataRow on assignment.
        /// </summary>
        private void SetupTableConclusion()
        {
            try
            {
                mdtConclusion = new DataTable("Records");
                DataColumn col = new DataColumn();
                col.DataType = System.Type.GetType("System.Int32");
                col.ColumnName = "Status";
                mdtConclusion.Columns.Add(col);
               
                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "PosType";
                mdtConclusion.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "PosTypeText";
                mdtConclusion.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "ParamString";
                mdtConclusion.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "DescriptionLine";
                mdtConclusion.Columns.Add(col);
                
                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Int32");
                col.ColumnName = "IsFree";
                mdtConclusion.Columns.Add(col);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Default half-day slots are 08:00 to 12:00 and 13:00 to 17:00. The date range is placed
        /// around the document date using the ini values DocsWizard_DefaultDaysBefore and
        /// DocsWizard_DefaultDaysAfter.
        /// </summary>
        private void SetDefaultValues()
        {
            cmbBeginsTimeAM.EditValue = "08:00";
            cmbEndsTimeAM.EditValue = "12:00";
            cmbBeginsTimePM.EditValue = "13:00";
            cmbEndsTimePM.EditValue = "17:00";

            // The From offset is the NegateValue result for the days-before setting. That result
            // is sign-flipped again when the setting itself is below zero, then added to DocDate.
            double days = ZallaFen.DataHandler.CDouble(ZallaFen.DataHandler.NegateValue(mclsAppSettings.IniValues.DocsWizard_DefaultDaysBefore));
            if (mclsAppSettings.IniValues.DocsWizard_DefaultDaysBefore < 0)
            {
                days = days * -1;
            }
            this.dateEditFrom.EditValue = ZallaFen.DataHandler.CDate(mclsDocs.DocDate).AddDays(days);
            // For the To date a negative setting is sign-flipped, so the offset is the absolute
            // value: 2 and -2 both give DocDate plus 2 days.
            days = ZallaFen.DataHandler.CDouble(mclsAppSettings.IniValues.DocsWizard_DefaultDaysAfter);
            if (mclsAppSettings.IniValues.DocsWizard_DefaultDaysAfter < 0)
            {
                days = days * -1;
            }
            this.dateEditTo.EditValue = ZallaFen.DataHandler.CDate(mclsDocs.DocDate).AddDays(days);
        }

        /// <summary>
        /// Fills the four time combos with the same quarter-hour list.
        /// </summary>
        private void SetupEmployeesCombos()
        {
            // Starts at 00:15 on the last day of a year and stops when the year rolls over, so
            // exactly one day is stepped. That yields 95 entries from "00:15" to "23:45"; "00:00"
            // is never listed. Only hour and minute are formatted, and the date part is discarded.
            for (DateTime dtNow = new DateTime(1980, 12, 31, 0, 15, 0); dtNow.Year == 1980; dtNow = dtNow.AddMinutes(15))
            {
                string s = dtNow.Hour.ToString("00") + ":" + dtNow.Minute.ToString("00");
                this.cmbBeginsTimeAM.Properties.Items.Add(s);
                this.cmbEndsTimeAM.Properties.Items.Add(s);
                this.cmbBeginsTimePM.Properties.Items.Add(s);
                this.cmbEndsTimePM.Properties.Items.Add(s);
                
            }
        }

        /// <summary>
        /// Flips the Status cell of the focused row on the current page between 1 and 0. The
        /// current value is read from the view as text and interpreted by CBoolean. The new value
        /// is written both to the bound DataRow and to the view cell. Pages other than 2 to 5 never
        /// get past the check, because CurrentRowIndex is -1 there.
        /// </summary>
        private void ToggleStatus()
        {
            try
            {
                // CurrentRowIndex is re-evaluated at each use below, so every read and write
                // targets whichever row is selected at that moment.
                if (CurrentRowIndex >= 0)
                {
                    string strValue = "";
                    switch (wizardControl1.SelectedPageIndex)
                    {
                        case 2: strValue = GridViewEmployees.GetRowCellValue(CurrentRowIndex, "Status").ToString(); break;
                        case 3: strValue = GridViewInstruments.GetRowCellValue(CurrentRowIndex, "Status").ToString(); break;
                        case 4: strValue = GridViewRooms.GetRowCellValue(CurrentRowIndex, "Status").ToString(); break;
                        case 5: strValue = GridViewConclusion.GetRowCellValue(CurrentRowIndex, "Status").ToString(); break;
                    }
                    // Whatever CBoolean treats as true becomes "0", and everything else, including
                    // an empty or DBNull cell, becomes "1".
                    if (ZallaFen.DataHandler.CBoolean(strValue))
                    {
                        strValue = "0";
                    }
                    else
                    {
                        strValue = "1";
                    }
                    // BeginUpdate and EndUpdate around each pair of writes stop the grid from
                    // repainting between the DataRow change and the cell change.
                    switch (wizardControl1.SelectedPageIndex)
                    {
                        case 2:
                            grdEmployees.BeginUpdate();
                            // CurrentRowIndex is a view row handle. The DataTable row is taken
                            // from the view, so sorting or filtering does not shift it.
                            GridViewEmployees.GetDataRow(CurrentRowIndex)["Status"] = strValue;
                            GridViewEmployees.SetRowCellValue(CurrentRowIndex, "Status", strValue);
                            grdEmployees.EndUpdate();
                            break;
                        case 3:
                            grdInstruments.BeginUpdate();
                            GridViewInstruments.GetDataRow(CurrentRowIndex)["Status"] = strValue;
                            GridViewInstruments.SetRowCellValue(CurrentRowIndex, "Status", strValue);
                            grdInstruments.EndUpdate();
                            break;
                        case 4:
                            grdRooms.BeginUpdate();
                            GridViewRooms.GetDataRow(CurrentRowIndex)["Status"] = strValue;
                            GridViewRooms.SetRowCellValue(CurrentRowIndex, "Status", strValue);
                            grdRooms.EndUpdate();
                            break;
                        case 5:
                            grdConclusion.BeginUpdate();
                            GridViewConclusion.GetDataRow(CurrentRowIndex)["Status"] = strValue;
                            GridViewConclusion.SetRowCellValue(CurrentRowIndex, "Status", strValue);
                            grdConclusion.EndUpdate();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// On MySQL only, replaces the editor's checked and unchecked values with UInt64 1 and 0,
        /// so they have the same type as UInt64 cell values. On other databases the Int32 values
        /// set by the caller stay. Only the two employees-grid editors pass through here.
        /// </summary>
        private void ExtendMySQlCheckEdit(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit)
        {
            if (this.mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL)
            {
                edit.ValueChecked = 1UL;
                edit.ValueUnchecked = 0UL;
            }
        }

        /// <summary>
        /// Rebuilds mdtConclusion from the ticked rows of the three candidate tables, in the order
        /// instruments, rooms, employees, and binds it to grdConclusion. Instruments and rooms give
        /// one row each covering the whole date range and copy IsFree from the candidate row.
        /// Employees give one row per day and per checked half-day, with IsFree and hourly costing
        /// read again from the employee record. Every row gets a ParamString with the resource id,
        /// document reference, IsPlanned=true and the recipient address.
        /// </summary>
        private void FillTablesConclusion()
        {
            try
            {
                // Clearing first means each visit to the conclusion page starts over, so any
                // Status changes made there earlier are replaced by new rows with Status 1.
                mdtConclusion.Rows.Clear();
                //Instruments
                if (!(mdtInstruments == null))
                {
                    ZallaFen.ParamString ps;
                    string strDesc = "";
                    for (int row = 0; row < mdtInstruments.Rows.Count; row++)
                    {
                        if (ZallaFen.DataHandler.CBoolean(mdtInstruments.Rows[row]["Status"]))
                        {
                            strDesc = mdtInstruments.Rows[row]["DescriptionLine1"].ToString() + " " + mdtInstruments.Rows[row]["DescriptionLine2"].ToString();
                            // The description is both text lines, then "; Buchung vom", the From
                            // day name and short date, "bis zum", and the To day name and short
                            // date. Day names come from DateTimeUtilities.Dayname, and dates use
                            // the current culture's short format.
                            strDesc = strDesc + "; " + "Buchung vom " + ZallaFen.DateTimeUtilities.Dayname(this.dateEditFrom.DateTime) + ", " + this.dateEditFrom.DateTime.ToShortDateString() + " bis zum " + ZallaFen.DateTimeUtilities.Dayname(this.dateEditTo.DateTime) + ", " + this.dateEditTo.DateTime.ToShortDateString();
                            ps = new ZallaFen.ParamString("");
                            ps.SetValue("IdInstrument", mdtInstruments.Rows[row]["ID"]);
                            ps.SetValue("ReferToIdDocType", mclsDocs.IdDocType);
                            ps.SetValue("ReferToIdDoc", mclsDocs.IdDoc);
                            ps.SetValue("DateOfBookingStart", this.dateEditFrom.DateTime);
                            ps.SetValue("DateOfBookingEnd", this.dateEditTo.DateTime);
                            ps.SetValue("IsPlanned", true);
                            ps.SetValue("IdAdress", mclsDocs.Recipients.IdAdress);
                            // Passes the IsFree value that SearchRecords computed for this
                            // instrument over the From..To range. Code "I" marks an instrument
                            // movement for StartProcess.
                            this.AddRowToTableConclusion(strDesc, ps, "I", ZallaFen.DataHandler.CInt(mdtInstruments.Rows[row]["IsFree"]));
                        }
                    }
                }
                //Rooms
                if (!(mdtRooms == null))
                {
                    ZallaFen.ParamString ps;
                    string strDesc = "";
                    for (int row = 0; row < mdtRooms.Rows.Count; row++)
                    {
                        if (ZallaFen.DataHandler.CBoolean(mdtRooms.Rows[row]["Status"]))
                        {
                            strDesc = mdtRooms.Rows[row]["DescriptionLine1"].ToString() + " " + mdtRooms.Rows[row]["DescriptionLine2"].ToString();
                            strDesc = strDesc + "; " + "Buchung vom " + ZallaFen.DateTimeUtilities.Dayname(this.dateEditFrom.DateTime) + ", " + this.dateEditFrom.DateTime.ToShortDateString() + " bis zum " + ZallaFen.DateTimeUtilities.Dayname(this.dateEditTo.DateTime) + ", " + this.dateEditTo.DateTime.ToShortDateString();
                            ps = new ZallaFen.ParamString("");
                            ps.SetValue("IdRoom", mdtRooms.Rows[row]["ID"]);
                            ps.SetValue("ReferToIdDocType", mclsDocs.IdDocType);
                            ps.SetValue("ReferToIdDoc", mclsDocs.IdDoc);
                            ps.SetValue("DateOfBookingStart", this.dateEditFrom.DateTime);
                            ps.SetValue("DateOfBookingEnd", this.dateEditTo.DateTime);
                            ps.SetValue("IsPlanned", true);
                            ps.SetValue("IdAdress", mclsDocs.Recipients.IdAdress);
                            // Rooms follow the instrument pattern with IdRoom as key and code "R",
                            // which StartProcess writes as a room booking.
                            this.AddRowToTableConclusion(strDesc, ps, "R", ZallaFen.DataHandler.CInt(mdtRooms.Rows[row]["IsFree"]));
                        }
                    }
                }
                //Employees
                if (!(mdtEmployees == null))
                {
                    ZallaFen.ParamString ps;
                    string strDesc = "";
                    for (int row = 0; row < mdtEmployees.Rows.Count; row++)
                    {
                        if (ZallaFen.DataHandler.CBoolean(mdtEmployees.Rows[row]["Status"]))
                        {
                            // Number of days to plan: the whole days between From and To, plus
                            // one. From equal to To gives one day, and a three-day span such as
                            // first to third gives 2 + 1 = 3. If To lies a full day or more before
                            // From, the count is zero or less and no rows are made.
                            TimeSpan ts = this.dateEditTo.DateTime.Subtract(this.dateEditFrom.DateTime);
                            int intLoops = ts.Days + 1;
                            // One Employees reader per ticked employee. It is re-read for each
                            // generated row to fetch CostingPerHour and that day's free check.
                            ZenlaVik.Tables.Employees clsEmployees = new ZenlaVik.Tables.Employees(mclsAppSettings.Connection);
                            for (int anz = 0; anz < intLoops; anz++)
                            {
                                DateTime dteNow = this.dateEditFrom.DateTime.AddDays(anz);
                                // The AM and PM blocks are the same except for the combos they
                                // read. With both halves checked, an employee planned over 3 days
                                // yields 6 "W" rows; with neither checked, none.
                                if (this.chkUseAM.Checked)
                                {
                                    strDesc = mdtEmployees.Rows[row]["Forename"].ToString() + " " + mdtEmployees.Rows[row]["Surname"].ToString();
                                    strDesc = strDesc + "; " + "Buchung vom " + ZallaFen.DateTimeUtilities.Dayname(dteNow) + ", " + dteNow.ToShortDateString()  + " von " + this.cmbBeginsTimeAM.Text + " bis " + this.cmbEndsTimeAM.Text;
                                    ps = new ZallaFen.ParamString("");
                                    ps.SetValue("IdEmployee", mdtEmployees.Rows[row]["ID"]);
                                    ps.SetValue("ReferToIdDocType", mclsDocs.IdDocType);
                                    ps.SetValue("ReferToIdDoc", mclsDocs.IdDoc);
                                    ps.SetValue("IsPlanned", true);
                                    ps.SetValue("IdAdress", mclsDocs.Recipients.IdAdress);
                                    ps.SetValue("Workday", dteNow.ToShortDateString());
                                    // Begin and end are built as text (short date, the combo's
                                    // HH:mm, then ":00") and stored that way in the ParamString.
                                    // StartProcess later copies these strings into an
                                    // appointment's Begins and Ends. Convert.ToDateTime parses
                                    // them back under the same current culture to get the
                                    // duration.
                                    string strBeginningTime = dteNow.ToShortDateString() + " " + this.cmbBeginsTimeAM.Text + ":00";
                                    string strEndingTime = dteNow.ToShortDateString() + " " + this.cmbEndsTimeAM.Text + ":00";
                                    ps.SetValue("BeginningTime", strBeginningTime);
                                    ps.SetValue("EndingTime", strEndingTime);
                                    DateTime dteBegins = Convert.ToDateTime(strBeginningTime);
                                    DateTime dteEnds = Convert.ToDateTime(strEndingTime);
                                    TimeSpan timeSpan = dteEnds.Subtract(dteBegins);
                                    // Duration uses only the Hours and Minutes parts of the span:
                                    // 08:00 to 12:00 gives 4, and 13:00 to 17:15 gives 4.25.
                                    float totalHours = timeSpan.Hours + (timeSpan.Minutes / 60f);
                                    ps.SetValue("DurationInHours", totalHours);
                                    // isfree stays 0 when the employee record cannot be read, and
                                    // CostingPerHour is then left out of the ParamString.
                                    // Otherwise isfree is 1 only if IsEmployeeFree reports that
                                    // day as free.
                                    int isfree = 0;
                                    if (clsEmployees.Read(mdtEmployees.Rows[row]["ID"].ToString()))
                                    {
                                        float costing = ZallaFen.DataHandler.CFloat(clsEmployees.CostingPerHour);
                                        ps.SetValue("CostingPerHour", costing);
                                        if (clsEmployees.IsEmployeeFree(dteNow))
                                        {
                                            isfree = 1;
                                        }
                                    }
                                    this.AddRowToTableConclusion(strDesc, ps, "W", isfree);
                                }
                                if (this.chkUsePM.Checked)
                                {
                                    strDesc = mdtEmployees.Rows[row]["Forename"].ToString() + " " + mdtEmployees.Rows[row]["Surname"].ToString();
                                    strDesc = strDesc + "; " + "Buchung vom " + ZallaFen.DateTimeUtilities.Dayname(dteNow) + ", " + dteNow.ToShortDateString()  + " von " + this.cmbBeginsTimePM.Text + " bis " + this.cmbEndsTimePM.Text;
                                    ps = new ZallaFen.ParamString("");
                                    ps.SetValue("IdEmployee", mdtEmployees.Rows[row]["ID"]);
                                    ps.SetValue("ReferToIdDocType", mclsDocs.IdDocType);
                                    ps.SetValue("ReferToIdDoc", mclsDocs.IdDoc);
                                    ps.SetValue("IsPlanned", true);
                                    ps.SetValue("IdAdress", mclsDocs.Recipients.IdAdress);
                                    ps.SetValue("Workday", dteNow.ToShortDateString());
                                    string strBeginningTime = dteNow.ToShortDateString() + " " + this.cmbBeginsTimePM.Text + ":00";
                                    string strEndingTime = dteNow.ToShortDateString() + " " + this.cmbEndsTimePM.Text + ":00";
                                    ps.SetValue("BeginningTime", strBeginningTime);
                                    ps.SetValue("EndingTime", strEndingTime);
                                    DateTime dteBegins = Convert.ToDateTime(strBeginningTime);
                                    DateTime dteEnds = Convert.ToDateTime(strEndingTime);
                                    TimeSpan timeSpan = dteEnds.Subtract(dteBegins);
                                    float totalHours = timeSpan.Hours + (timeSpan.Minutes / 60f);
                                    ps.SetValue("DurationInHours", totalHours);
                                    int isfree = 0;
                                    if (clsEmployees.Read(mdtEmployees.Rows[row]["ID"].ToString()))
                                    {
                                        float costing = ZallaFen.DataHandler.CFloat(clsEmployees.CostingPerHour);
                                        ps.SetValue("CostingPerHour", costing);
                                        if (clsEmployees.IsEmployeeFree(dteNow))
                                        {
                                            isfree = 1;
                                        }
                                    }
                                    this.AddRowToTableConclusion(strDesc, ps, "W", isfree);
                                }
                            }
                        }
                    }
                }
                // Rebinding after the rows are in place shows the new content even though
                // mdtConclusion is the same object as before.
                grdConclusion.BeginUpdate();
                grdConclusion.DataSource = mdtConclusion;
                grdConclusion.EndUpdate();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void AddRowToTableConclusion(string description, ZallaFen.ParamString ps, string posType, int isFree)
        {
            DataRow row = mdtConclusion.NewRow();
            ps.SetValue("ReferToIdCompany", mclsAppSettings.IdCompany);
            row["Status"] = 1;
            row["PosType"] = posType;
            switch (posType)
            {
                case "W":
                    row["PosTypeText"] = "Arbeitszeit";
                    break;
                case "R":
                    row["PosTypeText"] = "Raumbuchung";
                    break;
                case "I":
                    row["PosTypeText"] = "Geräteverleih";
                    break;
            }
            row["DescriptionLine"] = description;
            row["IsFree"] = isFree;
            row["ParamString"] = ps.String;
            mdtConclusion.Rows.Add(row);
        }

        /// <summary>
        /// Loads the candidate table for one resource page, marks availability, applies the page's
        /// radio filter and binds the result to its grid. Radio value 1 reads only resources that
        /// already have a record on this document (working time, movement or booking). Values 0 and
        /// 2 read the whole resource table, narrowed by the type combo for instruments and rooms.
        /// After the fill, each row's IsFree is recomputed from the resource's own free check over
        /// the wizard dates.
        /// </summary>
        private void SearchRecords(enuTypePages typePage)
        {
            try
            {
                DataSet ds;
                string sqlMain = "";
                string sqlCondition = "";

                System.Data.DataTable tbl = new System.Data.DataTable();

                switch (typePage)
                {
                    case enuTypePages.pageEmployees:
                        switch (ZallaFen.DataHandler.CInt(this.radioGroupEmployees.Text))
                        {
                            case 1:
                                // The constants 0 AS Status and 0 AS IsFree give every loaded row
                                // an unticked state and a placeholder flag, which the loop after
                                // the fill overwrites.
                                sqlMain = "SELECT 0 AS Status, E.ID, E.Forename, E.Surname, E.Location, 0 AS IsFree FROM tblEmployees E LEFT JOIN tblEmployees_WorkingTimes T ON E.ID = T.IdEmployee";
                                // Conditions on T in the WHERE clause drop rows without a matching
                                // working time. Despite the LEFT JOIN, only employees with a
                                // working time for this document type, document and company come
                                // back, once per matching record. The ids are concatenated into
                                // the SQL text.
                                sqlCondition = " WHERE T.ReferToIdDocType=" + mclsDocs.IdDocType + " AND T.ReferToIdDoc=" + mclsDocs.IdDoc + " AND T.ReferToIdCompany=" + mclsDocs.IdCompany;
                                break;
                            case 0:
                            case 2:
                                // Modes 0 and 2 run the same query; they differ only in the step
                                // after IsFree is computed.
                                sqlMain = "SELECT 0 AS Status, ID, Forename, Surname, Location, 0 AS IsFree FROM tblEmployees";
                                break;
                        }
                        break;
                    case enuTypePages.pageInstruments:
                        switch (ZallaFen.DataHandler.CInt(this.radioGroupInstruments.Text))
                        {
                            case 1:
                                sqlMain = "SELECT 0 AS Status, I.ID, I.DescriptionLine1, I.DescriptionLine2, I.IdInstrumentType, 0 AS IsFree, (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='INSTRUMENT' AND ";
                                // On Access, tblConstants.Nr is compared against CLng of the type
                                // id; on other databases the columns are compared directly. The
                                // subquery turns the stored type id into the InstrumentType label
                                // shown in the grid.
                                if (this.mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                                {
                                    sqlMain += "tblConstants.Nr=CLng(I.IdInstrumentType)) AS InstrumentType";
                                }
                                else
                                {
                                    sqlMain += "tblConstants.Nr=I.IdInstrumentType) AS InstrumentType";
                                }
                                sqlMain += " FROM tblInstruments I LEFT JOIN tblInstruments_Movements M ON I.ID = M.IdInstrument";
                                // Instrument movements are filtered by document type and document,
                                // but not by company.
                                sqlCondition = " WHERE M.ReferToIdDocType=" + mclsDocs.IdDocType + " AND M.ReferToIdDoc=" + mclsDocs.IdDoc;
                                if (this.pcbiInstrumentTypes.Text != "")
                                {
                                    // Compares IdInstrumentType with the combo's text as a quoted
                                    // literal, with single quotes doubled inside it. An empty
                                    // combo adds no condition.
                                    sqlCondition = sqlCondition + " AND I.IdInstrumentType='" + (this.pcbiInstrumentTypes.Text ?? "").Replace("'", "''") + "'";
                                }
                                break;
                            case 0:
                            case 2:
                                sqlMain = "SELECT 0 AS Status, ID, DescriptionLine1, DescriptionLine2, IdInstrumentType, (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='INSTRUMENT' AND ";
                                if (this.mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                                {
                                    sqlMain += "tblConstants.Nr=CLng(tblInstruments.IdInstrumentType)) AS InstrumentType";
                                }
                                else
                                {
                                    sqlMain += "tblConstants.Nr=tblInstruments.IdInstrumentType) AS InstrumentType";
                                }
                                sqlMain += ", 0 AS IsFree FROM tblInstruments";
                                if (this.pcbiInstrumentTypes.Text != "")
                                {
                                    // Without a type filter, sqlCondition stays empty and the
                                    // statement is sqlMain alone; with one, this becomes the only
                                    // WHERE clause.
                                    sqlCondition = sqlCondition + " WHERE IdInstrumentType='" + (this.pcbiInstrumentTypes.Text ?? "").Replace("'", "''") + "'";
                                }

                                break;
                        }
                        break;
                    case enuTypePages.pageRooms:
                        switch (ZallaFen.DataHandler.CInt(this.radioGroupRooms.Text))
                        {
                            case 1:
                                sqlMain = "SELECT 0 AS Status, R.ID, R.DescriptionLine1, R.DescriptionLine2, R.IdRoomType, 0 AS IsFree, (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ROOM' AND ";
                                if (this.mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                                {
                                    sqlMain += "tblConstants.Nr=CLng(R.IdRoomType)) AS RoomType";
                                }
                                else
                                {
                                    sqlMain += "tblConstants.Nr=R.IdRoomType) AS RoomType";
                                }
                                sqlMain += " FROM tblRooms R LEFT JOIN tblRooms_Booking B ON R.ID = B.IdRoom";
                                sqlCondition = " WHERE B.ReferToIdDocType=" + mclsDocs.IdDocType + " AND B.ReferToIdDoc=" + mclsDocs.IdDoc;
                                if (this.pcbiRoomTypes.Text != "")
                                {
                                    sqlCondition = sqlCondition + " AND R.IdRoomType='" + (this.pcbiRoomTypes.Text ?? "").Replace("'", "''") + "'";
                                }
                                break;
                            case 0:
                            case 2:
                                sqlMain = "SELECT 0 AS Status, ID, DescriptionLine1, DescriptionLine2, IdRoomType, (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ROOM' AND ";
                                if (this.mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                                {
                                    // The trailing comma belongs to this fragment because IsFree
                                    // follows the subquery. The result's column order differs from
                                    // mode 1, which does not matter because the grids and the code
                                    // address columns by name.
                                    sqlMain += "tblConstants.Nr=CLng(tblRooms.IdRoomType)) AS RoomType,";
                                }
                                else
                                {
                                    sqlMain += "tblConstants.Nr=tblRooms.IdRoomType) AS RoomType,";
                                }
                                sqlMain += " 0 AS IsFree FROM tblRooms";
                                if (this.pcbiRoomTypes.Text != "")
                                {
                                    sqlCondition = sqlCondition + " WHERE IdRoomType='" + (this.pcbiRoomTypes.Text ?? "").Replace("'", "''") + "'";
                                }
                            break;
                        }
                        break;
                }
                // sqlMain stays empty only when the radio value is not 0, 1 or 2; then nothing is
                // queried or rebound.
                if (sqlMain != "")
                {
                    ds = new DataSet();
                    // GetAdapter builds an adapter for the combined text, and Fill puts the result
                    // into the first table of a fresh DataSet.
                    ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlMain + sqlCondition).Fill(ds);
                    tbl = ds.Tables[0];
                    switch (typePage)
                    {
                        case enuTypePages.pageEmployees:
                            ZenlaVik.Tables.Employees clsEmployee = new ZenlaVik.Tables.Employees(mclsAppSettings.Connection);
                            for (int row = 0; row < tbl.Rows.Count; row++)
                            {
                                string id = tbl.Rows[row]["ID"].ToString();
                                if (clsEmployee.Read(id))
                                {
                                    // An employee counts as free when either checked half-day is
                                    // free across the whole range. Each check runs from the begin
                                    // time on the From date to the end time on the To date, so the
                                    // AM check for a three-day range runs from 08:00 on the first
                                    // day to 12:00 on the last. With neither half checked, isfree
                                    // stays 0.
                                    int isfree = 0;
                                    if (this.chkUseAM.Checked)
                                    {
                                        DateTime dteStart = ZallaFen.DataHandler.CDate(this.dateEditFrom.DateTime.ToShortDateString() + " " + this.cmbBeginsTimeAM.Text + ":00");
                                        DateTime dteEnd = ZallaFen.DataHandler.CDate(this.dateEditTo.DateTime.ToShortDateString() + " " + this.cmbEndsTimeAM.Text + ":00");
                                        if (clsEmployee.IsEmployeeFree(dteStart, dteEnd))
                                        {
                                            isfree = 1;
                                        }
                                    }
                                    if (this.chkUsePM.Checked)
                                    {
                                        DateTime dteStart = ZallaFen.DataHandler.CDate(this.dateEditFrom.DateTime.ToShortDateString() + " " + this.cmbBeginsTimePM.Text + ":00");
                                        DateTime dteEnd = ZallaFen.DataHandler.CDate(this.dateEditTo.DateTime.ToShortDateString() + " " + this.cmbEndsTimePM.Text + ":00");
                                        if (clsEmployee.IsEmployeeFree(dteStart, dteEnd))
                                        {
                                            isfree = 1;
                                        }
                                    }
                                    // Rows whose record cannot be read keep the 0 from the SQL
                                    // constant.
                                    tbl.Rows[row]["IsFree"] = isfree;
                                }
                            }
                            switch (ZallaFen.DataHandler.CInt(this.radioGroupEmployees.Text))
                            {
                                case 0:
                                    // Mode 0 keeps only rows with IsFree=1, via
                                    // SDTableHelper.Select.
                                    mdtEmployees = ZallaFen.SDTableHelper.Select(tbl, "IsFree=1");
                                    break;
                                case 1:
                                    // Mode 1 passes the joined rows to GroupBy with empty group-by
                                    // and aggregate lists, and with the column list below as the
                                    // output columns.
                                    string[] groupByColumns = { };
                                    Type[] aggregateTypes = { };
                                    string[] allColumnsToInclude = { "ID", "Forename", "Surname", "Location", "IsFree", "Status" };
                                    mdtEmployees = ZallaFen.SDTableHelper.GroupBy(tbl, groupByColumns, groupByColumns, aggregateTypes, allColumnsToInclude);
                                    break;
                                case 2:
                                    mdtEmployees = tbl;
                                    break;
                            }
                            // Binding replaces the page's earlier candidates, so any ticks made
                            // before a radio or type change are lost.
                            grdEmployees.BeginUpdate();
                            grdEmployees.DataSource = mdtEmployees;
                            grdEmployees.EndUpdate();
                            break;
                        case enuTypePages.pageInstruments:
                            ZenlaVik.Tables.Instruments clsInstruments = new ZenlaVik.Tables.Instruments(mclsAppSettings.Connection);
                            for (int row = 0; row < tbl.Rows.Count; row++)
                            {
                                string id = tbl.Rows[row]["ID"].ToString();
                                if (clsInstruments.Read(id))
                                {
                                    int isfree = 0;
                                    // Instruments and rooms check availability once over the whole
                                    // From..To range, not per day as employees are in
                                    // FillTablesConclusion.
                                    if (clsInstruments.IsInstrumentFree(this.dateEditFrom.DateTime, this.dateEditTo.DateTime))
                                    {
                                        isfree = 1;
                                    }
                                    tbl.Rows[row]["IsFree"] = isfree;
                                }
                            }
                            switch (ZallaFen.DataHandler.CInt(this.radioGroupInstruments.Text))
                            {
                                case 0:
                                    mdtInstruments = ZallaFen.SDTableHelper.Select(tbl, "IsFree=1");
                                    break;
                                case 1:
                                    string[] groupByColumns = { };
                                    Type[] aggregateTypes = { };
                                    string[] allColumnsToInclude = { "ID", "DescriptionLine1", "DescriptionLine2", "IdInstrumentType", "InstrumentType", "IsFree", "Status" };
                                    mdtInstruments = ZallaFen.SDTableHelper.GroupBy(tbl, groupByColumns, groupByColumns, aggregateTypes, allColumnsToInclude);
                                    break;
                                case 2:
                                    mdtInstruments = tbl;
                                    break;
                            }
                            grdInstruments.BeginUpdate();
                            grdInstruments.DataSource = mdtInstruments;
                            grdInstruments.EndUpdate();
                            break;
                        case enuTypePages.pageRooms:
                            ZenlaVik.Tables.Rooms clsRooms = new ZenlaVik.Tables.Rooms(mclsAppSettings.Connection);
                            for (int row = 0; row < tbl.Rows.Count; row++)
                            {
                                string id = tbl.Rows[row]["ID"].ToString();
                                if (clsRooms.Read(id))
                                {
                                    int isfree = 0;
                                    if (clsRooms.IsRoomFree(this.dateEditFrom.DateTime, this.dateEditTo.DateTime))
                                    {
                                        isfree = 1;
                                    }
                                    tbl.Rows[row]["IsFree"] = isfree;
                                }
                            }
                            switch (ZallaFen.DataHandler.CInt(this.radioGroupRooms.Text))
                            {
                                case 0:
                                    mdtRooms = ZallaFen.SDTableHelper.Select(tbl, "IsFree=1");
                                    break;
                                case 1:
                                    string[] groupByColumns = { };
                                    Type[] aggregateTypes = { };
                                    string[] allColumnsToInclude = { "ID", "DescriptionLine1", "DescriptionLine2", "IdRoomType", "RoomType", "IsFree", "Status" };
                                    mdtRooms = ZallaFen.SDTableHelper.GroupBy(tbl, groupByColumns, groupByColumns, aggregateTypes, allColumnsToInclude);
                                    break;
                                case 2:
                                    mdtRooms = tbl;
                                    break;
                            }
                            grdRooms.BeginUpdate();
                            grdRooms.DataSource = mdtRooms;
                            grdRooms.EndUpdate();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Writes every conclusion row whose Status is 1 inside one transaction on the settings
        /// connection, as a working-time, room-booking or instrument-movement record according to
        /// PosType. Each table object is created with the transaction, given a new record through
        /// Add, loaded with the row's ParamString and the company id, and saved with Update. Any
        /// exception rolls back everything written so far and is shown; the method returns normally
        /// either way.
        /// </summary>
        private void StartProcess()
        {
            IDbTransaction objTrans = null; ;
            try
            {
                // Returns before opening a transaction when the conclusion table was never built.
                if (mdtConclusion == null)
                {
                    return;
                }

                // The document text is read once, before the transaction, for use in appointment
                // subjects.
                string DocText = mclsDocs.DocText();
                objTrans = mclsAppSettings.Connection.BeginTransaction();
                //Let's process
                foreach (DataRow row in mdtConclusion.Rows)
                {
                    //only checked rows!
                    if (row["Status"].ToString() == "1")
                    {
                        switch (row["PosType"].ToString())
                        {
                            case "W":
                                ZenlaVik.Tables.Employees_WorkingTimes employeeWorkingTime = new ZenlaVik.Tables.Employees_WorkingTimes(mclsAppSettings.Connection, objTrans);
                                employeeWorkingTime.Add();
                                employeeWorkingTime.ParamString = new ZallaFen.ParamString(row["ParamString"].ToString());
                                employeeWorkingTime.IdCompany = mclsAppSettings.IdCompany;
                                //Update
                                employeeWorkingTime.Update();
                                // With the appointment option on the employees page, each working
                                // time also gets an appointment. It uses a new ParamString parsed
                                // from the same row text and the subject "Termin zu" plus the
                                // document text and the formatted id.
                                if (this.chkAsAppointment.Checked)
                                {
                                    //as appointment
                                    ZenlaVik.Tables.Appointments appointments = new ZenlaVik.Tables.Appointments(mclsAppSettings.Connection, objTrans);
                                    ZallaFen.ParamString ps = new ZallaFen.ParamString(row["ParamString"].ToString());
                                    appointments.Add();
                                    appointments.ParamString = ps;
                                    string desc = "Termin zu " + DocText + " " + mclsDocs.IdDocFormatted();
                                    appointments.Subject = desc;
                                    // Without the Appointments_Can_Approve permission, IsApproved
                                    // is left as the new record has it.
                                    if (mclsAppSettings.UserHasPermission("APPOINTMENTS", "Appointments_Can_Approve"))
                                    {
                                        //only if user is granted to approve appointments -> appointment is activated 
                                        appointments.IsApproved = true;
                                    }
                                    // Begins and Ends take the date-and-time strings stored by
                                    // FillTablesConclusion, so the appointment covers the same
                                    // half-day as the working time.
                                    appointments.Begins = ps.GetValue("BeginningTime").ToString();
                                    appointments.Ends = ps.GetValue("EndingTime").ToString();
                                    //update
                                    appointments.Update();
                                }
                                break;
                            case "R":
                                ZenlaVik.Tables.Rooms_Booking roomBooking = new ZenlaVik.Tables.Rooms_Booking(mclsAppSettings.Connection, objTrans);
                                roomBooking.Add();
                                roomBooking.ParamString = new ZallaFen.ParamString(row["ParamString"].ToString());
                                roomBooking.ReferToIdCompany = mclsAppSettings.IdCompany;
                                //Update
                                roomBooking.Update();
                                break;
                            case "I":
                                ZenlaVik.Tables.Instruments_Movements instrumentMovement = new ZenlaVik.Tables.Instruments_Movements(mclsAppSettings.Connection, objTrans);
                                instrumentMovement.Add();
                                instrumentMovement.ParamString = new ZallaFen.ParamString(row["ParamString"].ToString());
                                instrumentMovement.ReferToIdCompany = mclsAppSettings.IdCompany;
                                //Update
                                instrumentMovement.Update();
                                break;
                        }
                    }
                }

                // Commit runs only after every row has been written, so the document gets either
                // all the planned bookings or none.
                objTrans.Commit();
                
            }
            catch (Exception ex)
            {
                // objTrans is still null when BeginTransaction itself failed, so there is nothing
                // to roll back.
                if (!(objTrans == null))
                {
                    objTrans.Rollback();
                }
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion
        #region EventHandlers

        #region Misc

        /// <summary>
        /// Prepares the form: builds grid columns and fonts, fills the time combos, creates the
        /// empty conclusion table, loads the instrument and room type lists, translates combo
        /// columns, applies default times and dates, and focuses the first checkbox. No candidate
        /// data is loaded here; that waits for the Next button.
        /// </summary>
        private void frmDocs_Wizard_Load(object sender, System.EventArgs e)
        {
            SetupGrids();
            ZallaFen.SDGridHelper.SetFont(grdConclusion, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
            ZallaFen.SDGridHelper.SetFont(grdEmployees, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
            ZallaFen.SDGridHelper.SetFont(grdInstruments, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
            ZallaFen.SDGridHelper.SetFont(grdRooms, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
            SetupEmployeesCombos();
            // Must run before the conclusion page is entered, because FillTablesConclusion clears
            // mdtConclusion without a null check.
            SetupTableConclusion();
            mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeInstrument, this.pcbiInstrumentTypes);
            mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeRoom, this.pcbiRoomTypes);
            mclsAppSettings.TranslateSDCombiBoxColumns(this);
            // Runs after the combos are filled, and needs mclsDocs, set in the constructor, for
            // DocDate.
            SetDefaultValues();
            this.chkEmployees.Focus();
        }

        #endregion
        #region Wizard

        /// <summary>
        /// Loads the candidate table of the next visible resource page just before the wizard moves
        /// to it. Leaving the general page first applies the three checkboxes to page visibility. A
        /// table that is already loaded is not loaded again, so changing dates on the general page
        /// later does not refresh it; the radio groups and type combos do.
        /// </summary>
        private void wizardControl1_NextClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            if (e.Page == this.wizardPageGeneral)
            {
                // A page set invisible here is left out of navigation. All three checkboxes start
                // checked, so by default every resource page shows.
                this.wizardPageEmployees.Visible = this.chkEmployees.Checked;
                this.wizardPageInstruments.Visible = this.chkInstruments.Checked;
                this.wizardPageRooms.Visible = this.chkRooms.Checked;
                // Only the first visible page is loaded here; each later page is loaded when Next
                // is pressed on the page before it.
                if (this.wizardPageEmployees.Visible)
                {
                    if (mdtEmployees == null)
                    {
                        SearchRecords(enuTypePages.pageEmployees);
                    }
                }
                else if (this.wizardPageInstruments.Visible)
                {
                    if (mdtInstruments == null)
                    {
                        SearchRecords(enuTypePages.pageInstruments);
                    }
                }
                else if (this.wizardPageRooms.Visible)
                {
                    if (mdtRooms == null)
                    {
                        SearchRecords(enuTypePages.pageRooms);
                    }
                }
            }
            if (e.Page == this.wizardPageEmployees)
            {
                if (this.wizardPageInstruments.Visible)
                {
                    if (mdtInstruments == null)
                    {
                        SearchRecords(enuTypePages.pageInstruments);
                    }
                }
                else if (this.wizardPageRooms.Visible)
                {
                    if (mdtRooms == null)
                    {
                        SearchRecords(enuTypePages.pageRooms);
                    }
                }
            }
            if (e.Page == this.wizardPageInstruments)
            {
                if (this.wizardPageRooms.Visible)
                {
                    if (mdtRooms == null)
                    {
                        SearchRecords(enuTypePages.pageRooms);
                    }
                }
            }
        }

        /// <summary>
        /// Each time the conclusion page becomes current, its table is rebuilt from the current
        /// ticks and dates.
        /// </summary>
        private void wizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            if( e.Page == this.wizardPageConclusion)
            {
                FillTablesConclusion();
            }
        }

        /// <summary>
        /// Runs StartProcess synchronously with the marquee bar visible, then sets m_bFinish so
        /// closing skips the confirmation. The flag is set whether or not StartProcess wrote
        /// anything, because it handles its own errors.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.marqueeProgressBarControl1.Visible = true;
            StartProcess();
            this.marqueeProgressBarControl1.Visible = false;
            this.m_bFinish = true;
        }

        /// <summary>
        /// Unless Finish has run, closing asks for confirmation through DisplayDialog, and
        /// answering No cancels the close. Nothing needs discarding, because this form writes only
        /// in StartProcess.
        /// </summary>
        private void frmDocs_Wizard_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.m_bFinish)
            {
                return;
            }
            if (this.mclsAppSettings.DisplayDialog("Wollen Sie den Wizard wirklich verlassen ?" + Environment.NewLine + "Alle Änderungen werden verworfen !") == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Closes a non-modal form explicitly, and that close passes through the FormClosing
        /// confirmation. For a modal form nothing is done here.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
                if (!base.Modal)
                {
                    base.Close();
                }
        }

        #endregion
        #region Checkedits

        /// <summary>
        /// Each resource checkbox enables or disables its description box. NextClick reads the same
        /// checkbox to show or hide the page.
        /// </summary>
        private void chkEmployees_CheckStateChanged(object sender, System.EventArgs e)
        {
            this.memEmployees.Enabled = chkEmployees.Checked;
        }

        private void chkInstruments_CheckStateChanged(object sender, System.EventArgs e)
        {
            this.memInstruments.Enabled = chkInstruments.Checked;
        }

        private void chkRooms_CheckStateChanged(object sender, System.EventArgs e)
        {
            this.memRooms.Enabled = chkRooms.Checked;
        }

        /// <summary>
        /// Shared by the Status editors of all four grids.
        /// </summary>
        private void checkEditGrid_CheckStateChanged(object sender, System.EventArgs e)
        {
            ToggleStatus();
        }

        #endregion
        #region Radiogroups

        /// <summary>
        /// Changing the filter mode reloads the page at once, so earlier ticks on it are discarded.
        /// </summary>
        private void radioGroupEmployees_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SearchRecords(enuTypePages.pageEmployees);
        }

        private void radioGroupInstruments_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SearchRecords(enuTypePages.pageInstruments);
        }

        private void radioGroupRooms_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SearchRecords(enuTypePages.pageRooms);
        }

        #endregion
        #region Grids

        /// <summary>
        /// Double-clicking a row toggles its Status just as clicking the check cell does. The four
        /// grid handlers differ only in their grid, and ToggleStatus picks the view from the
        /// current page.
        /// </summary>
        private void grdEmployees_DoubleClick(object sender, System.EventArgs e)
        {
            if (CurrentRowIndex != -1)
            {
                ToggleStatus();
            }
        }

        private void grdInstruments_DoubleClick(object sender, System.EventArgs e)
        {
            if (CurrentRowIndex != -1)
            {
                ToggleStatus();
            }
        }

        private void grdRooms_DoubleClick(object sender, System.EventArgs e)
        {
            if (CurrentRowIndex != -1)
            {
                ToggleStatus();
            }
        }

        private void grdConclusion_DoubleClick(object sender, System.EventArgs e)
        {
            if (CurrentRowIndex != -1)
            {
                ToggleStatus();
            }
        }
        
        #endregion
        #region Comboboxes

        /// <summary>
        /// Changing the type filter reloads the page's candidates immediately, whether or not that
        /// page is currently shown.
        /// </summary>
        private void pcbiInstrumentTypes_Text_Changed(object sender, System.EventArgs e)
        {
            SearchRecords(enuTypePages.pageInstruments);
        }

        private void pcbiRoomTypes_Text_Changed(object sender, System.EventArgs e)
        {
            SearchRecords(enuTypePages.pageRooms);
        }

        #endregion
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocs_Wizard));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPageGeneral = new DevExpress.XtraWizard.WizardPage();
            this.dateEditTo = new ZallaFen.Controls.SDDateTimePicker();
            this.dateEditFrom = new ZallaFen.Controls.SDDateTimePicker();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.memRooms = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.memInstruments = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.memEmployees = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.chkInstruments = new DevExpress.XtraEditors.CheckEdit();
            this.chkRooms = new DevExpress.XtraEditors.CheckEdit();
            this.chkEmployees = new DevExpress.XtraEditors.CheckEdit();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.wizardPageEmployees = new DevExpress.XtraWizard.WizardPage();
            this.chkAsAppointment = new DevExpress.XtraEditors.CheckEdit();
            this.groupControlEmployeesPM = new DevExpress.XtraEditors.GroupControl();
            this.chkUsePM = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cmbEndsTimePM = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbBeginsTimePM = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.groupControlEmployeesAM = new DevExpress.XtraEditors.GroupControl();
            this.chkUseAM = new DevExpress.XtraEditors.CheckEdit();
            this.lblPlanEmployeesFrom = new DevExpress.XtraEditors.LabelControl();
            this.cmbEndsTimeAM = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbBeginsTimeAM = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblPlanEmployeesTo = new DevExpress.XtraEditors.LabelControl();
            this.grdEmployees = new DevExpress.XtraGrid.GridControl();
            this.GridViewEmployees = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBandEmployees = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.radioGroupEmployees = new DevExpress.XtraEditors.RadioGroup();
            this.wizardPageInstruments = new DevExpress.XtraWizard.WizardPage();
            this.pcbiInstrumentTypes = new ZallaFen.Controls.IO.SDCombiBox();
            this.label5 = new System.Windows.Forms.Label();
            this.grdInstruments = new DevExpress.XtraGrid.GridControl();
            this.GridViewInstruments = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBandInstruments = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.radioGroupInstruments = new DevExpress.XtraEditors.RadioGroup();
            this.wizardPageRooms = new DevExpress.XtraWizard.WizardPage();
            this.pcbiRoomTypes = new ZallaFen.Controls.IO.SDCombiBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grdRooms = new DevExpress.XtraGrid.GridControl();
            this.GridViewRooms = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBandRooms = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.radioGroupRooms = new DevExpress.XtraEditors.RadioGroup();
            this.wizardPageConclusion = new DevExpress.XtraWizard.WizardPage();
            this.grdConclusion = new DevExpress.XtraGrid.GridControl();
            this.GridViewConclusion = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBandConclusion = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memRooms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memInstruments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEmployees.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInstruments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRooms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmployees.Properties)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            this.wizardPageEmployees.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAsAppointment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlEmployeesPM)).BeginInit();
            this.groupControlEmployeesPM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUsePM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEndsTimePM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBeginsTimePM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlEmployeesAM)).BeginInit();
            this.groupControlEmployeesAM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseAM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEndsTimeAM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBeginsTimeAM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewEmployees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupEmployees.Properties)).BeginInit();
            this.wizardPageInstruments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupInstruments.Properties)).BeginInit();
            this.wizardPageRooms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRooms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewRooms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupRooms.Properties)).BeginInit();
            this.wizardPageConclusion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdConclusion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewConclusion)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Appearance.AeroWizardTitle.Options.UseFont = true;
            this.wizardControl1.Appearance.ExteriorPage.Options.UseFont = true;
            this.wizardControl1.Appearance.Page.Options.UseFont = true;
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageGeneral);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageEmployees);
            this.wizardControl1.Controls.Add(this.wizardPageInstruments);
            this.wizardControl1.Controls.Add(this.wizardPageRooms);
            this.wizardControl1.Controls.Add(this.wizardPageConclusion);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageGeneral,
            this.wizardPageEmployees,
            this.wizardPageInstruments,
            this.wizardPageRooms,
            this.wizardPageConclusion,
            this.completionWizardPage1});
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.IntroductionText = "Dieser Assistent hilft Ihnen beim Planen von Ressourcen wie Arbeitszeiten, Geräten " +
    "und Räumen auf Aufträge und Kundendienstaufträge";
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.ProceedText = "Um fortzufahren auf Weiter klicken";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(259, 190);
            this.welcomeWizardPage1.Text = "Willkommen zum Planungsassistenten";
            // 
            // wizardPageGeneral
            // 
            this.wizardPageGeneral.Controls.Add(this.dateEditTo);
            this.wizardPageGeneral.Controls.Add(this.dateEditFrom);
            this.wizardPageGeneral.Controls.Add(this.labelControl2);
            this.wizardPageGeneral.Controls.Add(this.labelControl1);
            this.wizardPageGeneral.Controls.Add(this.memRooms);
            this.wizardPageGeneral.Controls.Add(this.memInstruments);
            this.wizardPageGeneral.Controls.Add(this.memEmployees);
            this.wizardPageGeneral.Controls.Add(this.chkInstruments);
            this.wizardPageGeneral.Controls.Add(this.chkRooms);
            this.wizardPageGeneral.Controls.Add(this.chkEmployees);
            this.wizardPageGeneral.DescriptionText = "Geben sie bitte an, welche Ressourcen Sie an welchen Tagen einplanen möchten";
            this.wizardPageGeneral.Name = "wizardPageGeneral";
            this.wizardPageGeneral.Size = new System.Drawing.Size(444, 201);
            this.wizardPageGeneral.Text = "Generelle Einstellungen";
            // 
            // dateEditTo
            // 
            this.dateEditTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateEditTo.DataField = "";
            this.dateEditTo.EditValue = null;
            this.dateEditTo.Location = new System.Drawing.Point(330, 6);
            this.dateEditTo.Modified = true;
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditTo.Properties.ShowToday = false;
            this.dateEditTo.Properties.ShowWeekNumbers = true;
            this.dateEditTo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditTo.ReadOnly = false;
            this.dateEditTo.Size = new System.Drawing.Size(100, 20);
            this.dateEditTo.TabIndex = 4;
            this.dateEditTo.UseParentFont = true;
            // 
            // dateEditFrom
            // 
            this.dateEditFrom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateEditFrom.DataField = "";
            this.dateEditFrom.EditValue = null;
            this.dateEditFrom.Location = new System.Drawing.Point(170, 6);
            this.dateEditFrom.Modified = true;
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFrom.Properties.ShowToday = false;
            this.dateEditFrom.Properties.ShowWeekNumbers = true;
            this.dateEditFrom.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditFrom.ReadOnly = false;
            this.dateEditFrom.Size = new System.Drawing.Size(100, 20);
            this.dateEditFrom.TabIndex = 1;
            this.dateEditFrom.UseParentFont = true;
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(297, 9);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(17, 13);
            this.labelControl2.TabIndex = 8;
            this.labelControl2.Text = "Bis:";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(131, 9);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(22, 13);
            this.labelControl1.TabIndex = 7;
            this.labelControl1.Text = "Von:";
            // 
            // memRooms
            // 
            this.memRooms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memRooms.AutoScrollBar = false;
            this.memRooms.DataField = "";
            this.memRooms.EditValue = "Wenn Sie diese Auswahl selektieren können Sie die Einsatzzeiten der Räume über den" +
    " Assistenten planen";
            this.memRooms.Location = new System.Drawing.Point(125, 137);
            this.memRooms.MaxLength = 0;
            this.memRooms.Name = "memRooms";
            this.memRooms.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.memRooms.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.memRooms.Properties.NullValuePromptAlwaysVisible = false;
            this.memRooms.Properties.ReadOnly = true;
            this.memRooms.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memRooms.Size = new System.Drawing.Size(305, 46);
            this.memRooms.TabIndex = 21;
            this.memRooms.TabStop = false;
            this.memRooms.TypeCode = 0;
            this.memRooms.UseParentFont = true;
            // 
            // memInstruments
            // 
            this.memInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memInstruments.AutoScrollBar = false;
            this.memInstruments.DataField = "";
            this.memInstruments.EditValue = "Wenn Sie diese Auswahl selektieren können Sie die Einsatzzeiten der Geräte über d" +
    "en Assistenten planen";
            this.memInstruments.Location = new System.Drawing.Point(125, 84);
            this.memInstruments.MaxLength = 0;
            this.memInstruments.Name = "memInstruments";
            this.memInstruments.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.memInstruments.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.memInstruments.Properties.NullValuePromptAlwaysVisible = false;
            this.memInstruments.Properties.ReadOnly = true;
            this.memInstruments.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memInstruments.Size = new System.Drawing.Size(305, 46);
            this.memInstruments.TabIndex = 17;
            this.memInstruments.TabStop = false;
            this.memInstruments.TypeCode = 0;
            this.memInstruments.UseParentFont = true;
            // 
            // memEmployees
            // 
            this.memEmployees.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memEmployees.AutoScrollBar = false;
            this.memEmployees.DataField = "";
            this.memEmployees.EditValue = "Wenn Sie diese Auswahl selektieren können Sie die Arbeitszeiten der Mitarbeiter ü" +
    "ber den Assistenten planen";
            this.memEmployees.Location = new System.Drawing.Point(125, 31);
            this.memEmployees.MaxLength = 0;
            this.memEmployees.Name = "memEmployees";
            this.memEmployees.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.memEmployees.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.memEmployees.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.memEmployees.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.memEmployees.Properties.NullValuePromptAlwaysVisible = false;
            this.memEmployees.Properties.ReadOnly = true;
            this.memEmployees.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memEmployees.Size = new System.Drawing.Size(305, 46);
            this.memEmployees.TabIndex = 10;
            this.memEmployees.TabStop = false;
            this.memEmployees.TypeCode = 0;
            this.memEmployees.UseParentFont = true;
            // 
            // chkInstruments
            // 
            this.chkInstruments.EditValue = true;
            this.chkInstruments.Location = new System.Drawing.Point(12, 84);
            this.chkInstruments.Name = "chkInstruments";
            this.chkInstruments.Properties.Appearance.Options.UseFont = true;
            this.chkInstruments.Properties.Caption = " Geräte";
            this.chkInstruments.Size = new System.Drawing.Size(166, 19);
            this.chkInstruments.TabIndex = 14;
            this.chkInstruments.CheckStateChanged += new System.EventHandler(this.chkInstruments_CheckStateChanged);
            // 
            // chkRooms
            // 
            this.chkRooms.EditValue = true;
            this.chkRooms.Location = new System.Drawing.Point(12, 137);
            this.chkRooms.Name = "chkRooms";
            this.chkRooms.Properties.Appearance.Options.UseFont = true;
            this.chkRooms.Properties.Caption = " Räume";
            this.chkRooms.Size = new System.Drawing.Size(166, 19);
            this.chkRooms.TabIndex = 19;
            this.chkRooms.CheckStateChanged += new System.EventHandler(this.chkRooms_CheckStateChanged);
            // 
            // chkEmployees
            // 
            this.chkEmployees.EditValue = true;
            this.chkEmployees.Location = new System.Drawing.Point(12, 31);
            this.chkEmployees.Name = "chkEmployees";
            this.chkEmployees.Properties.Appearance.Options.UseFont = true;
            this.chkEmployees.Properties.Caption = " Mitarbeiter";
            this.chkEmployees.Size = new System.Drawing.Size(166, 19);
            this.chkEmployees.TabIndex = 8;
            this.chkEmployees.CheckStateChanged += new System.EventHandler(this.chkEmployees_CheckStateChanged);
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.marqueeProgressBarControl1);
            this.completionWizardPage1.FinishText = "Sie haben den Assistenten erfolgreich abgeschlossen\r\n\r\nBeim Schliessen werden die" +
    " definierten Zeiten generiert";
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.ProceedText = "Klicken Sie auf Fertigstellen, um den Assistenten zu beenden\r\n\r\n\r\n";
            this.completionWizardPage1.Size = new System.Drawing.Size(259, 190);
            this.completionWizardPage1.Text = "Fertigstellen des Assistenten";
            // 
            // marqueeProgressBarControl1
            // 
            this.marqueeProgressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new System.Drawing.Point(0, 177);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Size = new System.Drawing.Size(259, 10);
            this.marqueeProgressBarControl1.TabIndex = 12;
            this.marqueeProgressBarControl1.Visible = false;
            // 
            // wizardPageEmployees
            // 
            this.wizardPageEmployees.Controls.Add(this.chkAsAppointment);
            this.wizardPageEmployees.Controls.Add(this.groupControlEmployeesPM);
            this.wizardPageEmployees.Controls.Add(this.groupControlEmployeesAM);
            this.wizardPageEmployees.Controls.Add(this.grdEmployees);
            this.wizardPageEmployees.Controls.Add(this.radioGroupEmployees);
            this.wizardPageEmployees.DescriptionText = "Definieren Sie die zu planenden Arbeitszeiten der Mitarbeiter";
            this.wizardPageEmployees.Name = "wizardPageEmployees";
            this.wizardPageEmployees.Size = new System.Drawing.Size(444, 201);
            this.wizardPageEmployees.Text = "Planen der Mitarbeiter";
            // 
            // chkAsAppointment
            // 
            this.chkAsAppointment.Location = new System.Drawing.Point(323, 75);
            this.chkAsAppointment.Name = "chkAsAppointment";
            this.chkAsAppointment.Properties.Appearance.Options.UseFont = true;
            this.chkAsAppointment.Properties.Caption = "als Termin";
            this.chkAsAppointment.Size = new System.Drawing.Size(112, 19);
            this.chkAsAppointment.TabIndex = 1022;
            this.chkAsAppointment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // groupControlEmployeesPM
            // 
            this.groupControlEmployeesPM.CaptionLocation = DevExpress.Utils.Locations.Left;
            this.groupControlEmployeesPM.Controls.Add(this.chkUsePM);
            this.groupControlEmployeesPM.Controls.Add(this.labelControl3);
            this.groupControlEmployeesPM.Controls.Add(this.cmbEndsTimePM);
            this.groupControlEmployeesPM.Controls.Add(this.cmbBeginsTimePM);
            this.groupControlEmployeesPM.Controls.Add(this.labelControl4);
            this.groupControlEmployeesPM.Location = new System.Drawing.Point(224, 3);
            this.groupControlEmployeesPM.Name = "groupControlEmployeesPM";
            this.groupControlEmployeesPM.Size = new System.Drawing.Size(211, 66);
            this.groupControlEmployeesPM.TabIndex = 1021;
            this.groupControlEmployeesPM.Text = "Nachmittag";
            // 
            // chkUsePM
            // 
            this.chkUsePM.Location = new System.Drawing.Point(27, 8);
            this.chkUsePM.Name = "chkUsePM";
            this.chkUsePM.Properties.Appearance.Options.UseFont = true;
            this.chkUsePM.Properties.Caption = "";
            this.chkUsePM.Size = new System.Drawing.Size(22, 19);
            this.chkUsePM.TabIndex = 1021;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(49, 13);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(71, 13);
            this.labelControl3.TabIndex = 27;
            this.labelControl3.Text = "einplanen von:";
            // 
            // cmbEndsTimePM
            // 
            this.cmbEndsTimePM.Location = new System.Drawing.Point(133, 36);
            this.cmbEndsTimePM.Name = "cmbEndsTimePM";
            this.cmbEndsTimePM.Properties.Appearance.Options.UseFont = true;
            this.cmbEndsTimePM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbEndsTimePM.Size = new System.Drawing.Size(69, 20);
            this.cmbEndsTimePM.TabIndex = 1019;
            // 
            // cmbBeginsTimePM
            // 
            this.cmbBeginsTimePM.Location = new System.Drawing.Point(133, 8);
            this.cmbBeginsTimePM.Name = "cmbBeginsTimePM";
            this.cmbBeginsTimePM.Properties.Appearance.Options.UseFont = true;
            this.cmbBeginsTimePM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbBeginsTimePM.Size = new System.Drawing.Size(69, 20);
            this.cmbBeginsTimePM.TabIndex = 1018;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(49, 41);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(66, 13);
            this.labelControl4.TabIndex = 28;
            this.labelControl4.Text = "einplanen bis:";
            // 
            // groupControlEmployeesAM
            // 
            this.groupControlEmployeesAM.CaptionLocation = DevExpress.Utils.Locations.Left;
            this.groupControlEmployeesAM.Controls.Add(this.chkUseAM);
            this.groupControlEmployeesAM.Controls.Add(this.lblPlanEmployeesFrom);
            this.groupControlEmployeesAM.Controls.Add(this.cmbEndsTimeAM);
            this.groupControlEmployeesAM.Controls.Add(this.cmbBeginsTimeAM);
            this.groupControlEmployeesAM.Controls.Add(this.lblPlanEmployeesTo);
            this.groupControlEmployeesAM.Location = new System.Drawing.Point(3, 3);
            this.groupControlEmployeesAM.Name = "groupControlEmployeesAM";
            this.groupControlEmployeesAM.Size = new System.Drawing.Size(211, 66);
            this.groupControlEmployeesAM.TabIndex = 1020;
            this.groupControlEmployeesAM.Text = "Vormittag";
            // 
            // chkUseAM
            // 
            this.chkUseAM.EditValue = true;
            this.chkUseAM.Location = new System.Drawing.Point(25, 10);
            this.chkUseAM.Name = "chkUseAM";
            this.chkUseAM.Properties.Appearance.Options.UseFont = true;
            this.chkUseAM.Properties.Caption = "";
            this.chkUseAM.Size = new System.Drawing.Size(22, 19);
            this.chkUseAM.TabIndex = 1020;
            // 
            // lblPlanEmployeesFrom
            // 
            this.lblPlanEmployeesFrom.Appearance.Options.UseFont = true;
            this.lblPlanEmployeesFrom.Location = new System.Drawing.Point(49, 13);
            this.lblPlanEmployeesFrom.Name = "lblPlanEmployeesFrom";
            this.lblPlanEmployeesFrom.Size = new System.Drawing.Size(71, 13);
            this.lblPlanEmployeesFrom.TabIndex = 27;
            this.lblPlanEmployeesFrom.Text = "einplanen von:";
            // 
            // cmbEndsTimeAM
            // 
            this.cmbEndsTimeAM.Location = new System.Drawing.Point(134, 36);
            this.cmbEndsTimeAM.Name = "cmbEndsTimeAM";
            this.cmbEndsTimeAM.Properties.Appearance.Options.UseFont = true;
            this.cmbEndsTimeAM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbEndsTimeAM.Size = new System.Drawing.Size(69, 20);
            this.cmbEndsTimeAM.TabIndex = 1019;
            // 
            // cmbBeginsTimeAM
            // 
            this.cmbBeginsTimeAM.Location = new System.Drawing.Point(134, 8);
            this.cmbBeginsTimeAM.Name = "cmbBeginsTimeAM";
            this.cmbBeginsTimeAM.Properties.Appearance.Options.UseFont = true;
            this.cmbBeginsTimeAM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbBeginsTimeAM.Size = new System.Drawing.Size(69, 20);
            this.cmbBeginsTimeAM.TabIndex = 1018;
            // 
            // lblPlanEmployeesTo
            // 
            this.lblPlanEmployeesTo.Appearance.Options.UseFont = true;
            this.lblPlanEmployeesTo.Location = new System.Drawing.Point(49, 41);
            this.lblPlanEmployeesTo.Name = "lblPlanEmployeesTo";
            this.lblPlanEmployeesTo.Size = new System.Drawing.Size(66, 13);
            this.lblPlanEmployeesTo.TabIndex = 28;
            this.lblPlanEmployeesTo.Text = "einplanen bis:";
            // 
            // grdEmployees
            // 
            this.grdEmployees.Anchor = System.Windows.Forms.AnchorStyles.Top | 
                ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.grdEmployees.Location = new System.Drawing.Point(3, 101);
            this.grdEmployees.MainView = this.GridViewEmployees;
            this.grdEmployees.Name = "grdEmployees";
            this.grdEmployees.Size = new System.Drawing.Size(438, 97);
            this.grdEmployees.TabIndex = 26;
            this.grdEmployees.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewEmployees});
            this.grdEmployees.DoubleClick += new System.EventHandler(this.grdEmployees_DoubleClick);
            // 
            // GridViewEmployees
            // 
            this.GridViewEmployees.ActiveFilterEnabled = false;
            this.GridViewEmployees.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandEmployees});
            this.GridViewEmployees.GridControl = this.grdEmployees;
            this.GridViewEmployees.Name = "GridViewEmployees";
            this.GridViewEmployees.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewEmployees.OptionsView.ShowBands = false;
            this.GridViewEmployees.OptionsView.ShowGroupPanel = false;
            // 
            // gridBandEmployees
            // 
            this.gridBandEmployees.Caption = "Mitarbeiter";
            this.gridBandEmployees.Name = "gridBandEmployees";
            // 
            // radioGroupEmployees
            // 
            this.radioGroupEmployees.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupEmployees.EditValue = 0;
            this.radioGroupEmployees.Location = new System.Drawing.Point(3, 73);
            this.radioGroupEmployees.Name = "radioGroupEmployees";
            this.radioGroupEmployees.Properties.Appearance.Options.UseFont = true;
            this.radioGroupEmployees.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Nur freie"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "auf Dok. gepl."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "alle")});
            this.radioGroupEmployees.Size = new System.Drawing.Size(317, 25);
            toolTipTitleItem1.Text = resources.GetString("toolTipTitleItem1.Text");
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.radioGroupEmployees.SuperTip = superToolTip1;
            this.radioGroupEmployees.TabIndex = 0;
            this.radioGroupEmployees.SelectedIndexChanged += new System.EventHandler(this.radioGroupEmployees_SelectedIndexChanged);
            // 
            // wizardPageInstruments
            // 
            this.wizardPageInstruments.Controls.Add(this.pcbiInstrumentTypes);
            this.wizardPageInstruments.Controls.Add(this.label5);
            this.wizardPageInstruments.Controls.Add(this.grdInstruments);
            this.wizardPageInstruments.Controls.Add(this.radioGroupInstruments);
            this.wizardPageInstruments.DescriptionText = "Definieren Sie die zu planenden Einsatzzeiten der Geräte";
            this.wizardPageInstruments.Name = "wizardPageInstruments";
            this.wizardPageInstruments.Size = new System.Drawing.Size(444, 201);
            this.wizardPageInstruments.Text = "Planen der Geräte";
            // 
            // pcbiInstrumentTypes
            // 
            this.pcbiInstrumentTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbiInstrumentTypes.DataField = "IdInstrumentType";
            this.pcbiInstrumentTypes.DataSource = null;
            this.pcbiInstrumentTypes.DisplayMember = "";
            this.pcbiInstrumentTypes.Location = new System.Drawing.Point(93, 5);
            this.pcbiInstrumentTypes.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiInstrumentTypes.Modified = false;
            this.pcbiInstrumentTypes.Name = "pcbiInstrumentTypes";
            this.pcbiInstrumentTypes.ReadOnly = false;
            this.pcbiInstrumentTypes.Size = new System.Drawing.Size(156, 24);
            this.pcbiInstrumentTypes.SizeCombo = ((ushort)(80));
            this.pcbiInstrumentTypes.TabIndex = 127;
            this.pcbiInstrumentTypes.UseParentFont = true;
            this.pcbiInstrumentTypes.ValueMember = "";
            this.pcbiInstrumentTypes.Text_Changed += new System.EventHandler(this.pcbiInstrumentTypes_Text_Changed);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 17);
            this.label5.TabIndex = 128;
            this.label5.Text = "Gerätetyp";
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = System.Windows.Forms.AnchorStyles.Top |
                 ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(3, 67);
            this.grdInstruments.MainView = this.GridViewInstruments;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.Size = new System.Drawing.Size(438, 130);
            this.grdInstruments.TabIndex = 27;
            this.grdInstruments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewInstruments});
            this.grdInstruments.DoubleClick += new System.EventHandler(this.grdInstruments_DoubleClick);
            // 
            // GridViewInstruments
            // 
            this.GridViewInstruments.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandInstruments});
            this.GridViewInstruments.GridControl = this.grdInstruments;
            this.GridViewInstruments.Name = "GridViewInstruments";
            this.GridViewInstruments.OptionsView.ShowBands = false;
            this.GridViewInstruments.OptionsView.ShowGroupPanel = false;
            // 
            // gridBandInstruments
            // 
            this.gridBandInstruments.Caption = "Geräte";
            this.gridBandInstruments.Name = "gridBandInstruments";
            // 
            // radioGroupInstruments
            // 
            this.radioGroupInstruments.Anchor =
                 ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right));
            this.radioGroupInstruments.EditValue = 0;
            this.radioGroupInstruments.Location = new System.Drawing.Point(3, 39);
            this.radioGroupInstruments.Name = "radioGroupInstruments";
            this.radioGroupInstruments.Properties.Appearance.Options.UseFont = true;
            this.radioGroupInstruments.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, " Nur freie"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, " auf Dok. geplant"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, " alle")});
            this.radioGroupInstruments.Size = new System.Drawing.Size(438, 25);
            toolTipTitleItem2.Text = resources.GetString("toolTipTitleItem2.Text");
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.radioGroupInstruments.SuperTip = superToolTip2;
            this.radioGroupInstruments.TabIndex = 1;
            this.radioGroupInstruments.SelectedIndexChanged += new System.EventHandler(this.radioGroupInstruments_SelectedIndexChanged);
            // 
            // wizardPageRooms
            // 
            this.wizardPageRooms.Controls.Add(this.pcbiRoomTypes);
            this.wizardPageRooms.Controls.Add(this.label1);
            this.wizardPageRooms.Controls.Add(this.grdRooms);
            this.wizardPageRooms.Controls.Add(this.radioGroupRooms);
            this.wizardPageRooms.DescriptionText = "Definieren Sie die zu planenden Belegungszeiten der Räume";
            this.wizardPageRooms.Name = "wizardPageRooms";
            this.wizardPageRooms.Size = new System.Drawing.Size(444, 201);
            this.wizardPageRooms.Text = "Planen der Räume";
            // 
            // pcbiRoomTypes
            // 
            this.pcbiRoomTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcbiRoomTypes.DataField = "IdRoomType";
            this.pcbiRoomTypes.DataSource = null;
            this.pcbiRoomTypes.DisplayMember = "";
            this.pcbiRoomTypes.Location = new System.Drawing.Point(93, 5);
            this.pcbiRoomTypes.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiRoomTypes.Modified = false;
            this.pcbiRoomTypes.Name = "pcbiRoomTypes";
            this.pcbiRoomTypes.ReadOnly = false;
            this.pcbiRoomTypes.Size = new System.Drawing.Size(156, 24);
            this.pcbiRoomTypes.SizeCombo = ((ushort)(80));
            this.pcbiRoomTypes.TabIndex = 127;
            this.pcbiRoomTypes.UseParentFont = true;
            this.pcbiRoomTypes.ValueMember = "";
            this.pcbiRoomTypes.Text_Changed += new System.EventHandler(this.pcbiRoomTypes_Text_Changed);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 17);
            this.label1.TabIndex = 128;
            this.label1.Text = "Raumart";
            // 
            // grdRooms
            // 
            this.grdRooms.Anchor = System.Windows.Forms.AnchorStyles.Top |
                 ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRooms.Location = new System.Drawing.Point(3, 67);
            this.grdRooms.MainView = this.GridViewRooms;
            this.grdRooms.Name = "grdRooms";
            this.grdRooms.Size = new System.Drawing.Size(438, 130);
            this.grdRooms.TabIndex = 29;
            this.grdRooms.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewRooms});
            this.grdRooms.DoubleClick += new System.EventHandler(this.grdRooms_DoubleClick);
            // 
            // GridViewRooms
            // 
            this.GridViewRooms.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandRooms});
            this.GridViewRooms.GridControl = this.grdRooms;
            this.GridViewRooms.Name = "GridViewRooms";
            this.GridViewRooms.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewRooms.OptionsView.ShowBands = false;
            this.GridViewRooms.OptionsView.ShowGroupPanel = false;
            // 
            // gridBandRooms
            // 
            this.gridBandRooms.Caption = "Räume";
            this.gridBandRooms.Name = "gridBandRooms";
            // 
            // radioGroupRooms
            // 
            this.radioGroupRooms.Anchor =
                 ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                 | System.Windows.Forms.AnchorStyles.Right));
            this.radioGroupRooms.EditValue = 0;
            this.radioGroupRooms.Location = new System.Drawing.Point(3, 39);
            this.radioGroupRooms.Name = "radioGroupRooms";
            this.radioGroupRooms.Properties.Appearance.Options.UseFont = true;
            this.radioGroupRooms.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, " Nur freie"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, " auf Dok. geplant"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, " alle")});
            this.radioGroupRooms.Size = new System.Drawing.Size(438, 25);
            toolTipTitleItem3.Text = resources.GetString("toolTipTitleItem3.Text");
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.radioGroupRooms.SuperTip = superToolTip3;
            this.radioGroupRooms.TabIndex = 28;
            this.radioGroupRooms.SelectedIndexChanged += new System.EventHandler(this.radioGroupRooms_SelectedIndexChanged);
            // 
            // wizardPageConclusion
            // 
            this.wizardPageConclusion.Controls.Add(this.grdConclusion);
            this.wizardPageConclusion.DescriptionText = "Folgende Datensätze werden aufgrund der Selektion generiert";
            this.wizardPageConclusion.Name = "wizardPageConclusion";
            this.wizardPageConclusion.Size = new System.Drawing.Size(444, 201);
            this.wizardPageConclusion.Text = "Zusammenfassung";
            // 
            // grdConclusion
            // 
            this.grdConclusion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdConclusion.Location = new System.Drawing.Point(0, 0);
            this.grdConclusion.MainView = this.GridViewConclusion;
            this.grdConclusion.Name = "grdConclusion";
            this.grdConclusion.Size = new System.Drawing.Size(444, 201);
            this.grdConclusion.TabIndex = 30;
            this.grdConclusion.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewConclusion});
            this.grdConclusion.DoubleClick += new System.EventHandler(this.grdConclusion_DoubleClick);
            // 
            // GridViewConclusion
            // 
            this.GridViewConclusion.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandConclusion});
            this.GridViewConclusion.GridControl = this.grdConclusion;
            this.GridViewConclusion.Name = "GridViewConclusion";
            this.GridViewConclusion.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewConclusion.OptionsView.ShowBands = false;
            this.GridViewConclusion.OptionsView.ShowGroupPanel = false;
            // 
            // gridBandConclusion
            // 
            this.gridBandConclusion.Caption = "Datensätze";
            this.gridBandConclusion.Name = "gridBandConclusion";
            // 
            // frmDocs_Wizard
            // 
            this.ClientSize = new System.Drawing.Size(476, 346);
            this.Controls.Add(this.wizardControl1);
            this.Name = "frmDocs_Wizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Planungsassistent";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDocs_Wizard_FormClosing);
            this.Load += new System.EventHandler(this.frmDocs_Wizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPageGeneral.ResumeLayout(false);
            this.wizardPageGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memRooms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memInstruments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memEmployees.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInstruments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRooms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEmployees.Properties)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            this.wizardPageEmployees.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAsAppointment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlEmployeesPM)).EndInit();
            this.groupControlEmployeesPM.ResumeLayout(false);
            this.groupControlEmployeesPM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUsePM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEndsTimePM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBeginsTimePM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlEmployeesAM)).EndInit();
            this.groupControlEmployeesAM.ResumeLayout(false);
            this.groupControlEmployeesAM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseAM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEndsTimeAM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBeginsTimeAM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdEmployees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewEmployees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupEmployees.Properties)).EndInit();
            this.wizardPageInstruments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupInstruments.Properties)).EndInit();
            this.wizardPageRooms.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRooms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewRooms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupRooms.Properties)).EndInit();
            this.wizardPageConclusion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdConclusion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewConclusion)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Page order in Pages is welcome, general, employees, instruments, rooms, conclusion,
        /// completion. This gives the SelectedPageIndex values 2 to 5 used by enuTypePages,
        /// SelectedRows and ToggleStatus.
        /// </summary>
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageGeneral;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageEmployees;
        private DevExpress.XtraEditors.CheckEdit chkInstruments;
        private DevExpress.XtraEditors.CheckEdit chkRooms;
        private DevExpress.XtraEditors.CheckEdit chkEmployees;
        private ZallaFen.Controls.IO.SDMultiLineTextBox memRooms;
        private ZallaFen.Controls.IO.SDMultiLineTextBox memInstruments;
        private ZallaFen.Controls.IO.SDMultiLineTextBox memEmployees;
        /// <summary>
        /// From and To of the planning range. Both default to dates relative to the document date,
        /// and every availability check and booking uses them.
        /// </summary>
        private ZallaFen.Controls.SDDateTimePicker dateEditFrom;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private ZallaFen.Controls.SDDateTimePicker dateEditTo;
        private DevExpress.XtraWizard.WizardPage wizardPageInstruments;
        private DevExpress.XtraWizard.WizardPage wizardPageRooms;
        private DevExpress.XtraEditors.RadioGroup radioGroupEmployees;
        private DevExpress.XtraGrid.GridControl grdEmployees;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewEmployees;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandEmployees;
        private DevExpress.XtraEditors.LabelControl lblPlanEmployeesTo;
        private DevExpress.XtraEditors.LabelControl lblPlanEmployeesFrom;
        /// <summary>
        /// The time combos hold HH:mm strings; their Text is joined to a short date and ":00"
        /// before being parsed.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cmbEndsTimeAM;
        private DevExpress.XtraEditors.ComboBoxEdit cmbBeginsTimeAM;
        private DevExpress.XtraEditors.GroupControl groupControlEmployeesAM;
        private DevExpress.XtraEditors.GroupControl groupControlEmployeesPM;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit cmbEndsTimePM;
        private DevExpress.XtraEditors.ComboBoxEdit cmbBeginsTimePM;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.CheckEdit chkUsePM;
        /// <summary>
        /// Half-day switches: AM starts checked and PM unchecked. Each one controls both the free
        /// check in SearchRecords and the rows made in FillTablesConclusion.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkUseAM;
        private DevExpress.XtraGrid.GridControl grdInstruments;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewInstruments;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandInstruments;
        private DevExpress.XtraEditors.RadioGroup radioGroupInstruments;
        /// <summary>
        /// The type filter combos' Text goes into the SQL as the type id, and any change re-runs
        /// SearchRecords.
        /// </summary>
        private ZallaFen.Controls.IO.SDCombiBox pcbiInstrumentTypes;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraGrid.GridControl grdRooms;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewRooms;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandRooms;
        private DevExpress.XtraEditors.RadioGroup radioGroupRooms;
        private ZallaFen.Controls.IO.SDCombiBox pcbiRoomTypes;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Visible only while StartProcess runs.
        /// </summary>
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
        private DevExpress.XtraWizard.WizardPage wizardPageConclusion;
        private DevExpress.XtraGrid.GridControl grdConclusion;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewConclusion;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandConclusion;
        /// <summary>
        /// When checked, StartProcess adds an appointment for each working time it writes.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkAsAppointment;
    }
}
