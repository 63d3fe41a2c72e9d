/*
 * A lookup form that searches instrument records by a free-text term and hands back the ID of the
 * row the user picks. The constructor stores the shared AppSettings and a start flag. Load builds
 * the banded grid, restores the saved layout and view type, and may run the search at once.
 * btnSearch_Click queries the records with a computed BookingCount column, filtered by the term,
 * and binds the result to the grid. Double-click, Enter in the grid and the accept button all go
 * through RecordSelected, which stores the focused ID in SelectedID and closes the form; a
 * cancelled form leaves SelectedID empty.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZenlaVik
{
    public class frmInstrumentsSearching : XtraForm
    {

        #region "Class Constructor..."

        /// <summary>
        /// SetFormValues runs before InitializeComponent, so it sees the form before any child
        /// controls exist; SetupForm runs afterwards, once they do. StartSearch is only stored here
        /// and acted on in Load.
        /// </summary>
        public frmInstrumentsSearching(AppSettings clsX, bool StartSearch)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();

            mclsAppSettings.SetupForm(this);
            boStartSearch = StartSearch;
        }

        #endregion

        #region "Private Properties..."

        /// <summary>
        /// When true, Load clicks the search button itself, so the first search uses msDefaultValue
        /// as its term.
        /// </summary>
        private bool boStartSearch;
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Load creates this as an empty table so that the Clear call in btnSearch_Click has
        /// something to act on at the first search; each search then replaces it with the query
        /// result.
        /// </summary>
        private System.Data.DataTable mdtblRecords;
        /// <summary>
        /// Stays "" until RecordSelected reads a focused ID, and RecordSelected overwrites it even
        /// when the read returns an empty value.
        /// </summary>
        private string msSelectedID = "";

        #endregion

        #region "Public Properties..."

        public string SelectedID
        {
            get { return msSelectedID; }
        }

        #endregion

        #region "Public Methods..."

        /// <summary>
        /// The caller sets this before the form loads; Load copies it into the search box, so a
        /// value set after Load has no effect.
        /// </summary>
        public string msDefaultValue = "";

        #endregion

        #region "Protected Methods..."

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Form values are written back through SetIniFormValues on every call, whether or not
        /// disposing is true, before the components are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region "Private Methods..."

        /// <summary>
        /// Columns are cleared before they are rebuilt, so a second call does not duplicate them.
        /// Field names must match the column names returned by the SELECT * in btnSearch_Click.
        /// Exceptions are shown to the user and not rethrown.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                this.gridBand1.Columns.Clear();
                this.GridView1.Columns.Clear();

                BandedGridColumn col1 = AppRoutines.GetDefaultColumn("ID", "ID", true, 40, false);
                col1.AppearanceCell.Options.UseTextOptions = true;
                col1.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, col1);

                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 80, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 80, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Type", "Typ", true, 60, true));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("SerialNumber", "Seriennummer", true, 60, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Producer", "Produzent", true, 60, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Supplier", "Lieferant", true, 60, false));
                // Adds FreeTextField1 to FreeTextField5, captioned "freies Feld 1" to "freies Feld
                // 5". These columns pass false as the third argument, where the earlier columns
                // pass true.
                for (int i = 1; i <= 5; i++)
                {
                    ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("FreeTextField" + i.ToString(), "freies Feld " + i.ToString(), false, 70, false));
                }


                // BookingCount is shown through a check editor that draws one of two list images
                // instead of a box. Its width is the image width plus 2, so a 16-pixel image gives
                // an 18-pixel column.
                col1 = AppRoutines.GetDefaultColumn("BookingCount", "frei", true, 20, false);
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkBookingCount = this.grdRecords.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
                chkBookingCount.Name = "rep_BookingCount";
                // Must run before the column is used, so that the editor's checked and unchecked
                // values have the same numeric type as the query returns.
                ExtendCheckEdit(chkBookingCount);
                chkBookingCount.PictureChecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 40);
                chkBookingCount.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 15);
                chkBookingCount.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                chkBookingCount.AllowGrayed = false;

                col1.ColumnEdit = chkBookingCount;
                col1.Width = this.mclsAppSettings.ImageList16.ImageSize.Width + 2;

                // This column carries its own editor, and it is added to the band and to the view
                // directly.
                this.gridBand1.Columns.Add(col1);
                this.GridView1.Columns.Add(col1);

                // Rows whose BookingCount equals 1 get the AppSettings.mColorGridGreen background
                // across the whole row. A row whose value matches neither this condition nor the
                // next one keeps the default background.
                var Free = new DevExpress.XtraGrid.StyleFormatCondition();
                Free.Tag = "frmInstrumentsSearching_Free_BookingCount";
                Free.Appearance.BackColor = ZenlaVik.AppSettings.mColorGridGreen;
                Free.Appearance.Options.UseBackColor = true;
                Free.ApplyToRow = true; // <<<--- Set to [True]
                Free.Column = col1;
                Free.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                Free.Value1 = 1; // <<-- Value Field is of Integer type

                this.GridView1.FormatConditions.Add(Free);


                // The counterpart condition: rows whose BookingCount equals 0 get the
                // AppSettings.mColorGridRed background.
                var NotFree = new DevExpress.XtraGrid.StyleFormatCondition();
                NotFree.Tag = "frmInstrumentsSearching_NotFree_BookingCount";
                NotFree.Appearance.BackColor = ZenlaVik.AppSettings.mColorGridRed;
                NotFree.Appearance.Options.UseBackColor = true;
                NotFree.ApplyToRow = true; // <<<--- Set to [True]
                NotFree.Column = col1;
                NotFree.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                NotFree.Value1 = 0; // <<-- Value Field is of Integer type

                this.GridView1.FormatConditions.Add(NotFree);


                this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBand1 });

                // The saved layout is reloaded only after all columns exist, and only when the
                // setting asks for it.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    ReloadGridLayout(this.grdRecords);
                }
            }
            catch (Exception ignore)
            {
                mclsAppSettings.ExHandler.ShowException(ignore);
            }
        }

        /// <summary>
        /// With Postgre the checked and unchecked values are longs (1L and 0L); with every other
        /// database they are ints. A boxed int 1 does not equal a boxed long 1, so a wrong type
        /// would leave every cell unchecked.
        /// </summary>
        private void ExtendCheckEdit(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit)
        {
            if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.Postgre)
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

        /// <summary>
        /// Builds the layout path from the application path, the grid name, the form name and the
        /// user. For example, it gives
        /// AppPath\Layout\grdRecords_frmInstrumentsSearching_&lt;UserId&gt;.xml. Failures are shown
        /// and do not stop the form.
        /// </summary>
        private void ReloadGridLayout(DevExpress.XtraGrid.GridControl grd)
        {
            try
            {
                string ViewPath = AppSettings.AppPath + "\\Layout\\" + grd.Name + "_" + grd.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                AppRoutines.ReloadGridLayout(grd, mclsAppSettings.UserId, ViewPath);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Reads the ID of the focused row and closes the form only if that ID is non-empty. Any
        /// exception is swallowed, so a failed read leaves the form open with no message.
        /// </summary>
        private void RecordSelected()
        {
            try
            {
                msSelectedID = ZallaFen.SDGridHelper.GetFocusedRowCellValue(grdRecords, "ID");
                if (!string.IsNullOrEmpty(msSelectedID))
                {
                    this.Close();
                }
            }
            catch
            {
            }
        }

        #endregion

        #region "XtraForm and Control Routines"

        private System.Windows.Forms.Panel pnlSelection;
        private SimpleButton btnSearch;
        private GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private SimpleButton btnCheck;
        private SimpleButton btnCancel;
        private LabelControl labelControl1;
        private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
        private IContainer components;

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInstrumentsSearching));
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
            toolTipTitleItem16.Text = "Abbrechen";
            superToolTip5.Items.Add(toolTipTitleItem16);
            this.btnCancel.SuperTip = superToolTip5;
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
            toolTipTitleItem18.Text = "Übernehmen";
            superToolTip3.Items.Add(toolTipTitleItem18);
            this.btnCheck.SuperTip = superToolTip3;
            this.btnCheck.TabIndex = 14;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // txtSuchfeld
            // 
            this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(12, 48);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(284, 20);
            this.txtSuchfeld.TabIndex = 1;
            this.txtSuchfeld.TypeCode = ZallaFen.DataTypes.enuSDTypeCodes.Varchar;
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(346, 11);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(43, 56);
            toolTipTitleItem17.Text = "Suchen";
            superToolTip6.Items.Add(toolTipTitleItem17);
            this.btnSearch.SuperTip = superToolTip6;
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
            // frmInstrumentsSearching
            // 
            this.ClientSize = new System.Drawing.Size(401, 307);
            this.Controls.Add(this.grdRecords);
            this.Controls.Add(this.pnlSelection);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmInstrumentsSearching";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Suchen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInstrumentsSearching_FormClosing);
            this.Load += new System.EventHandler(this.frmInstrumentsSearching_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmInstrumentsSearching_KeyDown);
            this.pnlSelection.ResumeLayout(false);
            this.pnlSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Saves the grid's view type. Load reads it back through ReadTblApplication the next time
        /// the form opens.
        /// </summary>
        private void frmInstrumentsSearching_FormClosing(object sender, FormClosingEventArgs e)
        {
            mclsAppSettings.StoreGridViewTypeTblApplication(grdRecords);
        }

        /// <summary>
        /// SetupGrid must run before any search, because the search result is bound to the columns
        /// it creates. The default term is placed in the search box before the optional automatic
        /// search, so that search uses it.
        /// </summary>
        private void frmInstrumentsSearching_Load(object sender, EventArgs e)
        {
            try
            {
                SetupGrid();
                mdtblRecords = new System.Data.DataTable("tblInstruments");

                ZallaFen.SDGridHelper.SetFont(this.grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);

                this.txtSuchfeld.Text = msDefaultValue;
                this.txtSuchfeld.Focus();

                if (boStartSearch)
                {
                    this.btnSearch.PerformClick();
                }
                else
                {
                    this.txtSuchfeld.Focus();
                }

                // A view name saved under this grid and user switches the grid to that view type
                // and its layout file. The shared MouseUp handler is attached only in that case.
                string ViewName = mclsAppSettings.ReadTblApplication(ZallaFen.SDGridHelper.GetDefaultRegistryValue(grdRecords, mclsAppSettings.UserId));
                if (!string.IsNullOrEmpty(ViewName))
                {
                    ZallaFen.SDGridHelper.ChangeViewType(this.grdRecords, ViewName, ZallaFen.SDGridHelper.GetDefaultGridLayoutPath(grdRecords, AppSettings.AppPath, mclsAppSettings.UserId, ViewName));
                    grdRecords.MouseUp += mclsAppSettings.grd_MouseUp;
                }

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// BookingCount is 1 when the instrument has no movement with IsObject false whose start
        /// lies before now and whose end lies after now; otherwise it is 0. For example, a movement
        /// running from yesterday to tomorrow gives a count of 1, so BookingCount is 0 and the row
        /// turns red. Access uses IIF in place of CASE, with the same logic.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                var dsRecords = new System.Data.DataSet();
                mdtblRecords.Clear();

                string qrySelect = "SELECT *, ";
                if (mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                {
                    qrySelect += "IIF((SELECT COUNT(*) FROM tblInstruments_Movements WHERE tblInstruments_Movements.IdInstrument = tblInstruments.ID AND (DateOfBookingStart < " + ZallaFen.DataHandler.CSqlVal(DateTime.Now, ZallaFen.DataTypes.enuSDTypeCodes.Datetime, mclsAppSettings.DatabaseType).ToString() + " AND DateOfBookingEnd > " + ZallaFen.DataHandler.CSqlVal(DateTime.Now, ZallaFen.DataTypes.enuSDTypeCodes.Datetime, mclsAppSettings.DatabaseType).ToString() + ") AND tblInstruments_Movements.IsObject=" + ZallaFen.DataHandler.CSqlVal(false, ZallaFen.DataTypes.enuSDTypeCodes.Boolean, mclsAppSettings.DatabaseType).ToString() + ") = 0,1,0) AS BookingCount";
                }
                else
                {
                    qrySelect += "CASE WHEN (SELECT COUNT(*) FROM tblInstruments_Movements WHERE tblInstruments_Movements.IdInstrument = tblInstruments.ID AND (DateOfBookingStart < " + ZallaFen.DataHandler.CSqlVal(DateTime.Now, ZallaFen.DataTypes.enuSDTypeCodes.Datetime, mclsAppSettings.DatabaseType).ToString() + " AND DateOfBookingEnd > " + ZallaFen.DataHandler.CSqlVal(DateTime.Now, ZallaFen.DataTypes.enuSDTypeCodes.Datetime, mclsAppSettings.DatabaseType).ToString() + ") AND tblInstruments_Movements.IsObject=" + ZallaFen.DataHandler.CSqlVal(false, ZallaFen.DataTypes.enuSDTypeCodes.Boolean, mclsAppSettings.DatabaseType).ToString() + ") = 0 THEN 1 ELSE 0 END AS BookingCount";
                }
                qrySelect += " FROM tblInstruments";
                string qryWhere = "";

                // The term is escaped for LIKE and wrapped in % on both sides to match substrings.
                // An empty term gives LIKE '%%', which matches every row that has a non-null value
                // in any of the listed columns.
                string searchText = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);
                qryWhere = " WHERE (ID LIKE '%" + searchText + "%'";
                qryWhere += " OR DescriptionLine1 LIKE '%" + searchText + "%'";
                qryWhere += " OR DescriptionLine2 LIKE '%" + searchText + "%'";
                qryWhere += " OR Supplier LIKE '%" + searchText + "%'";
                qryWhere += " OR Producer LIKE '%" + searchText + "%'";
                qryWhere += " OR Type LIKE '%" + searchText + "%'";
                qryWhere += " OR SerialNumber LIKE '%" + searchText + "%')";

                // The adapter fills a new DataSet, and its first table becomes the grid's data
                // source.
                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, qrySelect + qryWhere).Fill(dsRecords);

                // The grid is hidden while its data source is swapped and shown again once the new
                // table is bound.
                grdRecords.Visible = false;
                mdtblRecords = dsRecords.Tables[0];
                this.grdRecords.DataSource = mdtblRecords;
                grdRecords.Visible = true;

                // With results, focus moves to the grid so Enter can select at once. Without
                // results, focus goes back to the search box for a new term.
                if (mdtblRecords.Rows.Count > 0)
                {
                    this.grdRecords.Focus();
                }
                else
                {
                    this.txtSuchfeld.Focus();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Enter (character 13) runs the search. Marking it handled stops the text box from
        /// processing the key any further.
        /// </summary>
        private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                this.btnSearch.PerformClick();
                e.Handled = true;
            }
        }

        private void grdRecords_DoubleClick(object sender, EventArgs e)
        {
            RecordSelected();
        }

        /// <summary>
        /// Enter in the grid selects the focused row, like a double-click or the accept button.
        /// </summary>
        private void grdRecords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Return)
            {
                RecordSelected();
                e.Handled = true;
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before its controls do. Escape closes the
        /// form without setting an ID. Ctrl+F opens the grid's filter search.
        /// </summary>
        private void frmInstrumentsSearching_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Escape)
            {
                this.Close();
                e.Handled = true;
            }
            if (e.Control && e.KeyCode == Keys.F)
            {
                ZallaFen.SDGridHelper.FilterSearch(grdRecords);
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

        /// <summary>
        /// Only row and user menus are replaced with the shared "GridStandard" menu, shown at the
        /// click point; all other menu types keep the grid's default menu.
        /// </summary>
        private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            try
            {
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User)
                {
                    mclsAppSettings.SetMenuSource(this.grdRecords);
                    mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true).Show(this.grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Group rows show the column caption, or the column's ToString when the caption is empty,
        /// then the group value and the child-row count. For example, a group of three rows gives
        /// "Typ: X (Anzahl = 3)".
        /// </summary>
        private void GridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
            string columnCaption = info.Column.Caption;
            if (info.Column.Caption == String.Empty)
            {
                columnCaption = info.Column.ToString();
            }
            info.GroupText = columnCaption + ": " + ZallaFen.DataHandler.CString(info.EditValue) + " (Anzahl = " + View.GetChildRowCount(e.RowHandle).ToString() + ")";
        }
        #endregion
    }
}
