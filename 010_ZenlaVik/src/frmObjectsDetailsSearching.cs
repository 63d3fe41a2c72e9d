/*
 * Searches object detail records for one company and document type and lets the user pick one,
 * whose keys are then readable through SelectedID. On load, SetupGrid builds the grid columns, the
 * type and main-group combos are filled, and a stored view type may be applied; if the form was
 * built with StartSearch, the search runs at once. btnSearch_Click joins addresses, objects and
 * object details, filters them by the search text and the optional combo values, and binds the
 * result to the grid. Double-click, Enter in the grid or the accept button call RecordSelected,
 * which stores the focused row's keys and closes the form, so callers read SelectedID after
 * closing.
 */
namespace ZenlaVik
{
    using DevExpress.Skins;
    using DevExpress.Skins.XtraForm;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Base.ViewInfo;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using AlneZo;
    using SDImages;
    using ZallaFen;
    using ZallaFen.Controls.IO;
    using ZallaFen.DBConnection;
    using ZenlaVik.Tables;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    public class frmObjectsDetailsSearching : XtraForm
    {
        private SimpleButton btnCancel;
        private SimpleButton btnCheck;
        private SimpleButton btnSearch;
        /// <summary>
        /// Text copied into the search field on load; set it before the form loads to prefill, or
        /// to drive an immediate search together with StartSearch.
        /// </summary>
        public string msDefaultValue = "";
        /// <summary>
        /// Holds the chosen row's IdDoc, IdDocType, IdCompany and Line; only filled by
        /// RecordSelected and read through the SelectedID property.
        /// </summary>
        private ZallaFen.ParamString msSelectedID = new ZallaFen.ParamString("");
        /// <summary>
        /// Document type the search is restricted to; it is never defaulted here, so it stays 0
        /// unless the caller assigns it before searching.
        /// </summary>
        public int miParamDocType;
        /// <summary>
        /// Company the search is restricted to; the constructor replaces a zero with the
        /// application's company, and a caller may still overwrite it before the search runs.
        /// </summary>
        public int miParamIdCompany;
        /// <summary>
        /// Chosen at construction; when true, the load handler clicks the search button right away
        /// instead of waiting for input.
        /// </summary>
        private bool boStartSearch;
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Replaced by the first table of each search result, so it always mirrors what the grid
        /// currently shows; its row count decides where focus goes after a search.
        /// </summary>
        private DataTable mdtblRecords;
        /// <summary>
        /// Built in the load handler and only used there to fill the main-group combo.
        /// </summary>
        private Objects mclsObjects;
        private IContainer components = null;
        private Label label1;
        private LabelControl labelControl1;
        private Label lblObjectType;
        private SDGridBand gridBand1;
        private SDCombiBox pcmbIdObjectType;
        private SDCombiBox pcmbObjectMainGroup;
        private GridControl grdRecords;
        private SDAdvBandedGridView GridView1;
        private Panel pnlSelection;
        private SDTextBox txtSuchfeld;

        /// <summary>
        /// Takes the shared application settings and whether to search immediately on load; the
        /// form's own settings are applied around InitializeComponent, and the icon comes from the
        /// settings' 16-pixel image list.
        /// </summary>
        public frmObjectsDetailsSearching(AppSettings clsX, bool StartSearch)
        {
            this.mclsAppSettings = clsX;
            this.mclsAppSettings.SetFormValues(this);
            this.InitializeComponent();
            this.mclsAppSettings.SetupForm(this);
            // miParamIdCompany still holds its default here, so this fallback applies unless
            // something earlier has set it; a caller can assign its own company afterwards.
            if (this.miParamIdCompany == 0)
            {
                this.miParamIdCompany = this.mclsAppSettings.IdCompany;
            }
            this.boStartSearch = StartSearch;
            base.Icon = GraphicsHelper.GetIconFromImage(ImageLoader.GetImageFromList(this.mclsAppSettings.ImageList16, 0x33));
        }

        protected override FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, (ISkinProvider)base.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Writes the form's values back through the settings before the child components are
        /// released, while the controls still exist.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.mclsAppSettings.SetIniFormValues(this);
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Persists the grid's current view type so the load handler can restore it next time
        /// through ReadTblApplication.
        /// </summary>
        private void frmObjectsDetailsSearching_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.mclsAppSettings.StoreGridViewTypeTblApplication(this.grdRecords);
        }

        /// <summary>
        /// Works for keys pressed in any child control because KeyPreview is on: Escape (key value
        /// 27) closes the form, and Ctrl+F opens the grid's filter search.
        /// </summary>
        private void frmObjectsSearching_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 0x1b)
            {
                base.Close();
                e.Handled = true;
            }
            if (e.Control && (e.KeyCode == Keys.F))
            {
                SDGridHelper.FilterSearch(this.grdRecords);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Order matters: columns must exist before data is bound and before a saved view type is
        /// applied, and the combos are filled before a start search so their values count as
        /// filters. Any exception is shown instead of stopping the load.
        /// </summary>
        private void frmObjectsSearching_Load(object sender, EventArgs e)
        {
            try
            {
                this.SetupGrid();
                SDGridHelper.SetFont(this.grdRecords, GlobalSettings.WinFormsDefaultFontName, -1f);
                this.mclsObjects = new Objects(this.mclsAppSettings.Connection, this.mclsAppSettings.IdCompany, 70);
                this.mdtblRecords = new DataTable("tblObjects");
                this.txtSuchfeld.Text = this.msDefaultValue;
                this.txtSuchfeld.Focus();
                this.mclsAppSettings.Constants.FillListControl("OBJECTTYPE", this.pcmbIdObjectType, "");
                this.mclsObjects.Groups.FillListControlOnlyMain(this.pcmbObjectMainGroup, "");
                this.mclsAppSettings.TranslateSDCombiBoxColumns(this);
                // With StartSearch the prefilled text is searched at once and focus moves to the
                // grid when rows are found; otherwise the cursor waits in the search field.
                if (this.boStartSearch)
                {
                    this.btnSearch.PerformClick();
                }
                else
                {
                    this.txtSuchfeld.Focus();
                }
                // A stored view-type name for this grid and user switches the grid to that view
                // with its saved layout; the mouse-up handler is only attached in that case.
                string text1 = this.mclsAppSettings.ReadTblApplication(SDGridHelper.GetDefaultRegistryValue(this.grdRecords, this.mclsAppSettings.UserId));
                if (!string.IsNullOrEmpty(text1))
                {
                    SDGridHelper.ChangeViewType(this.grdRecords, text1, SDGridHelper.GetDefaultGridLayoutPath(this.grdRecords, AppSettings.AppPath, this.mclsAppSettings.UserId, text1));
                    this.grdRecords.MouseUp += new MouseEventHandler(this.mclsAppSettings.grd_MouseUp);
                }
                this.mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception exception1)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception1);
            }
        }

        /// <summary>
        /// Rewrites each group header as caption, value and child count, e.g. caption "Typ", value
        /// "A1" and 3 child rows give "Typ: A1 (Anzahl = 3)".
        /// </summary>
        private void GridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridView view1 = sender as GridView;
            GridGroupRowInfo info1 = e.Info as GridGroupRowInfo;
            string text1 = info1.Column.Caption;
            // A column with no caption falls back to its ToString text, so the header never starts
            // with a bare colon.
            if (info1.Column.Caption == string.Empty)
            {
                text1 = info1.Column.ToString();
            }
            info1.GroupText = text1 + ": " + DataHandler.CString(info1.EditValue) + " (Anzahl = " + view1.GetChildRowCount(e.RowHandle).ToString() + ")";
        }

        /// <summary>
        /// Replaces the built-in row and column menus with the application's standard grid menu,
        /// shown where the user clicked; other menu types are left untouched.
        /// </summary>
        private void GridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            try
            {
                if ((e.MenuType == GridMenuType.Row) || (e.MenuType == GridMenuType.Column))
                {
                    this.mclsAppSettings.SetMenuSource(this.grdRecords);
                    this.mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true).Show(this.grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception exception1)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception1);
            }
        }

        /// <summary>
        /// Double-click and Enter in the grid both lead to the same selection logic as the accept
        /// button.
        /// </summary>
        private void grdRecords_DoubleClick(object sender, EventArgs e)
        {
            this.RecordSelected();
        }

        private void grdRecords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                this.RecordSelected();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds the bottom selection panel (search field, type and group combos, accept, cancel
        /// and search buttons) and the banded grid above it, and wires all event handlers used by
        /// this form.
        /// </summary>
        private void InitializeComponent()
        {
            SuperToolTip tip1 = new SuperToolTip();
            ToolTipTitleItem item1 = new ToolTipTitleItem();
            SuperToolTip tip2 = new SuperToolTip();
            ToolTipTitleItem item2 = new ToolTipTitleItem();
            SuperToolTip tip3 = new SuperToolTip();
            ToolTipTitleItem item3 = new ToolTipTitleItem();
            this.pnlSelection = new Panel();
            this.label1 = new Label();
            this.pcmbObjectMainGroup = new SDCombiBox();
            this.lblObjectType = new Label();
            this.pcmbIdObjectType = new SDCombiBox();
            this.btnCancel = new SimpleButton();
            this.labelControl1 = new LabelControl();
            this.btnCheck = new SimpleButton();
            this.txtSuchfeld = new SDTextBox();
            this.btnSearch = new SimpleButton();
            this.grdRecords = new GridControl();
            this.GridView1 = new SDAdvBandedGridView();
            this.gridBand1 = new SDGridBand();
            this.pnlSelection.SuspendLayout();
            ((ISupportInitialize)this.txtSuchfeld.Properties).BeginInit();
            ((ISupportInitialize)this.grdRecords).BeginInit();
            ((ISupportInitialize)this.GridView1).BeginInit();
            base.SuspendLayout();
            this.pnlSelection.Controls.Add(this.txtSuchfeld);
            this.pnlSelection.Controls.Add(this.pcmbObjectMainGroup);
            this.pnlSelection.Controls.Add(this.pcmbIdObjectType);
            this.pnlSelection.Controls.Add(this.label1);
            this.pnlSelection.Controls.Add(this.lblObjectType);
            this.pnlSelection.Controls.Add(this.btnCancel);
            this.pnlSelection.Controls.Add(this.labelControl1);
            this.pnlSelection.Controls.Add(this.btnCheck);
            this.pnlSelection.Controls.Add(this.btnSearch);
            this.pnlSelection.Dock = DockStyle.Bottom;
            this.pnlSelection.Location = new Point(0, 0x133);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new Size(0x20d, 80);
            this.pnlSelection.TabIndex = 0;
            this.label1.Location = new Point(0x58, 30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x3f, 0x11);
            this.label1.TabIndex = 50;
            this.label1.Text = "Gruppe";
            this.pcmbObjectMainGroup.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.pcmbObjectMainGroup.Appearance.BackColor = Color.Transparent;
            this.pcmbObjectMainGroup.Appearance.Options.UseBackColor = true;
            this.pcmbObjectMainGroup.Appearance.Options.UseFont = true;
            this.pcmbObjectMainGroup.DataField = "";
            this.pcmbObjectMainGroup.DataSource = null;
            this.pcmbObjectMainGroup.DisplayMember = "";
            this.pcmbObjectMainGroup.Location = new Point(0x9d, 0x1c);
            this.pcmbObjectMainGroup.Margin = new Padding(1);
            this.pcmbObjectMainGroup.Modified = false;
            this.pcmbObjectMainGroup.Name = "pcmbObjectMainGroup";
            this.pcmbObjectMainGroup.ReadOnly = false;
            this.pcmbObjectMainGroup.Size = new Size(230, 0x1a);
            this.pcmbObjectMainGroup.SizeCombo = 80;
            this.pcmbObjectMainGroup.TabIndex = 0x31;
            this.pcmbObjectMainGroup.ValueMember = "";
            this.lblObjectType.Location = new Point(0x58, 9);
            this.lblObjectType.Name = "lblObjectType";
            this.lblObjectType.Size = new Size(0x4b, 0x11);
            this.lblObjectType.TabIndex = 0x30;
            this.lblObjectType.Text = "Anlagenart";
            this.pcmbIdObjectType.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.pcmbIdObjectType.Appearance.BackColor = Color.Transparent;
            this.pcmbIdObjectType.Appearance.Options.UseBackColor = true;
            this.pcmbIdObjectType.Appearance.Options.UseFont = true;
            this.pcmbIdObjectType.DataField = "";
            this.pcmbIdObjectType.DataSource = null;
            this.pcmbIdObjectType.DisplayMember = "";
            this.pcmbIdObjectType.Location = new Point(0x9d, 4);
            this.pcmbIdObjectType.Margin = new Padding(1);
            this.pcmbIdObjectType.Modified = false;
            this.pcmbIdObjectType.Name = "pcmbIdObjectType";
            this.pcmbIdObjectType.ReadOnly = false;
            this.pcmbIdObjectType.Size = new Size(230, 0x1a);
            this.pcmbIdObjectType.SizeCombo = 80;
            this.pcmbIdObjectType.TabIndex = 0x2f;
            this.pcmbIdObjectType.ValueMember = "";
            this.btnCancel.Location = new Point(0x2b, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x19, 0x19);
            item1.Text = "Abbrechen";
            tip1.Items.Add(item1);
            this.btnCancel.SuperTip = tip1;
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new Point(15, 0x22);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(0x3e, 14);
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "Suchbegriff";
            this.btnCheck.Location = new Point(12, 5);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new Size(0x19, 0x19);
            item2.Text = "Übernehmen";
            tip2.Items.Add(item2);
            this.btnCheck.SuperTip = tip2;
            this.btnCheck.TabIndex = 14;
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            this.txtSuchfeld.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Bottom;
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new Point(12, 0x35);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.Appearance.Options.UseFont = true;
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new Size(0x177, 0x15);
            this.txtSuchfeld.TabIndex = 1;
            this.txtSuchfeld.TypeCode = 0;
            this.txtSuchfeld.KeyPress += new KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            this.btnSearch.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.btnSearch.Location = new Point(0x1d9, 0x11);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(0x2d, 0x38);
            item3.Text = "Suchen";
            tip3.Items.Add(item3);
            this.btnSearch.SuperTip = tip3;
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.grdRecords.Anchor = AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left;
            this.grdRecords.Location = new Point(0, 0);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new Size(0x20d, 0x132);
            this.grdRecords.TabIndex = 8;
            this.grdRecords.ViewCollection.AddRange(new BaseView[] { this.GridView1 });
            this.grdRecords.DoubleClick += new EventHandler(this.grdRecords_DoubleClick);
            this.grdRecords.KeyDown += new KeyEventHandler(this.grdRecords_KeyDown);
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
            this.GridView1.ShowGridMenu += new GridMenuEventHandler(this.GridView1_ShowGridMenu);
            this.gridBand1.Caption = "Objekte";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 0x224;
            base.ClientSize = new Size(0x20d, 0x183);
            base.Controls.Add(this.grdRecords);
            base.Controls.Add(this.pnlSelection);
            base.KeyPreview = true;
            base.Name = "frmObjectsDetailsSearching";
            base.StartPosition = FormStartPosition.Manual;
            base.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Suchen";
            base.FormClosing += new FormClosingEventHandler(this.frmObjectsDetailsSearching_FormClosing);
            base.Load += new EventHandler(this.frmObjectsSearching_Load);
            base.KeyDown += new KeyEventHandler(this.frmObjectsSearching_KeyDown);
            this.pnlSelection.ResumeLayout(false);
            this.pnlSelection.PerformLayout();
            ((ISupportInitialize)this.txtSuchfeld.Properties).EndInit();
            ((ISupportInitialize)this.grdRecords).EndInit();
            ((ISupportInitialize)this.GridView1).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Fills SelectedID from the focused row and closes the form; nothing happens when no row
        /// is selected or when the focused row is a group header, so the caller then sees the empty
        /// defaults.
        /// </summary>
        private void RecordSelected()
        {
            try
            {
                if (this.CurrentRow != -1)
                {
                    // The group-row check only applies while GridView1 is the main view, since the
                    // load handler may have switched the grid to another view type.
                    if (((this.grdRecords.MainView == this.GridView1) && this.GridView1.IsGroupRow(this.GridView1.FocusedRowHandle)) == false)
                    {
                        // Under Firebird the key columns are bound to the O.-prefixed field names
                        // set in SetupGrid, so both places must use the same names; Line is read
                        // unprefixed in both cases.
                        if (this.mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Firebird)
                        {
                            this.SelectedID.SetValue("IdDoc", SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "O.IdDoc"));
                            this.SelectedID.SetValue("IdDocType", SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "O.IdDocType"));
                            this.SelectedID.SetValue("IdCompany", SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "O.IdCompany"));
                        }
                        else
                        {
                            this.SelectedID.SetValue("IdDoc", SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "IdDoc"));
                            this.SelectedID.SetValue("IdDocType", SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "IdDocType"));
                            this.SelectedID.SetValue("IdCompany", SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "IdCompany"));
                        }
                        this.SelectedID.SetValue("Line", SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "Line"));
                        base.Close();
                    }
                }
            }
            catch (Exception exception1)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception1);
            }
        }

        /// <summary>
        /// Rebuilds the fixed column set; clearing first keeps repeated calls from duplicating
        /// columns. Each column goes into both the band and the view, because a banded view shows
        /// only columns that belong to a band.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                this.gridBand1.Columns.Clear();
                this.GridView1.Columns.Clear();
                BandedGridColumn column1 = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 0x4b, false);
                // Under Firebird the three key columns bind to O.-prefixed names; RecordSelected
                // reads the same names.
                if (this.mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Firebird)
                {
                    column1.FieldName = "O.IdCompany";
                }
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("IdDoc", "ID", "GridColumnId", true, 50, false);
                if (this.mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Firebird)
                {
                    column1.FieldName = "O.IdDoc";
                }
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("IdDocType", "DocType", true, 50, false);
                if (this.mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Firebird)
                {
                    column1.FieldName = "O.IdDocType";
                }
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("ObjectNumber", "Nummer", true, 60, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("Line", "Detail Nr.", true, 0x1e, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("Description", "Beschreibung", true, 130, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                // Captions for serial number and company name come from the settings' ini values
                // rather than fixed text.
                column1 = AppRoutines.GetDefaultColumn("SerialNumber", this.mclsAppSettings.IniValues.ObjectDetails_SerialNumber, true, 70, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("CompanyName1", this.mclsAppSettings.IniValues.AdressCompanyName1, true, 100, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("Producer", "Produzent", true, 70, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("Supplier", "Hersteller", true, 70, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("Type", "Typ", true, 70, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("TextField1", "freies Feld 1", false, 50, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("TextField2", "freies Feld 2", false, 50, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("TextField3", "freies Feld 3", false, 50, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("TextField4", "freies Feld 4", false, 50, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("TextField5", "freies Feld 5", false, 50, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("TextField6", "freies Feld 6", false, 50, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("TextField7", "freies Feld 7", false, 50, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("SingleField1", "freies Rechenfeld 1", "GridColumnFreeSingleField1", false, 50, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("SingleField2", "freies Rechenfeld 2", "GridColumnFreeSingleField2", false, 50, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("SingleField3", "freies Rechenfeld 3", "GridColumnFreeSingleField3", false, 50, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("SingleField4", "freies Rechenfeld 4", "GridColumnFreeSingleField4", false, 50, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                column1 = AppRoutines.GetDefaultColumn("SingleField5", "freies Rechenfeld 5", "GridColumnFreeSingleField5", false, 50, false);
                this.gridBand1.Columns.Add(column1);
                this.GridView1.Columns.Add(column1);
                this.GridView1.Bands.AddRange(new GridBand[] { this.gridBand1 });
                // The layout file is named from the grid, its form and the user; for user 7 this
                // gives AppPath\Layout\grdRecords_frmObjectsDetailsSearching_7.xml, and it is
                // applied after all columns exist.
                if (this.mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    string text1 = AppSettings.AppPath + @"\Layout\" + this.grdRecords.Name + "_" + this.grdRecords.FindForm().Name.ToString() + "_" + this.mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(this.grdRecords, text1, false);
                }
            }
            catch (Exception exception1)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception1);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            this.RecordSelected();
        }

        /// <summary>
        /// Runs the search and rebinds the grid; the joined address, object and detail rows are
        /// limited to the chosen company and document type, then matched against the text and
        /// optional combo filters.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet set1 = new DataSet();
                this.mdtblRecords.Clear();
                string selectCommandText = "SELECT A.*, O.*, D.* FROM tblAdress A INNER JOIN (tblObjects O INNER JOIN tblObjects_Details D ON (O.IdDoc = D.IdDoc) AND (O.IdDocType = D.IdDocType) AND (O.IdCompany = D.IdCompany)) ON A.ID = O.IdAdress";
                // The search text is passed through EscapeLikeValue and wrapped in percent signs,
                // so it matches anywhere in each column; an empty text gives '%%', which accepts
                // any non-null value.
                string text2 = TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);
                StringBuilder builder1 = new StringBuilder();
                builder1.Append(" WHERE O.IdCompany=" + this.miParamIdCompany.ToString() + " AND O.IdDocType=" + this.miParamDocType.ToString());
                // The text conditions are grouped in one parenthesis that closes with the last
                // column, so the company and document-type conditions hold for every alternative.
                builder1.Append(string.Format(" AND (O.IdDoc LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR ObjectName LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR ObjectNumber LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR SerialNumber LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR A.CompanyName1 LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR Description LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR IdAdress LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR CompanyName2 LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR LocationAdress1 LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR Type LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR O.FreeTextField1 LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR O.FreeTextField2 LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR O.FreeTextField3 LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR O.FreeTextField4 LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR O.FreeTextField5 LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR D.TextField1 LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR D.TextField2 LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR D.TextField3 LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR D.TextField4 LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR D.TextField5 LIKE '%{0}%'", text2));
                builder1.Append(string.Format(" OR LocationAdress2 LIKE '%{0}%')", text2));
                long idObjectType;
                // A combo filter is added only when its text parses as a whole number; e.g. "12"
                // adds D.IdObjectType=12, while empty or non-numeric text adds no condition.
                if (!string.IsNullOrEmpty(this.pcmbIdObjectType.Text) && long.TryParse(this.pcmbIdObjectType.Text, out idObjectType))
                {
                    builder1.Append(string.Format(" AND D.IdObjectType={0}", idObjectType));
                }
                long idObjectMainGroup;
                if (!string.IsNullOrEmpty(this.pcmbObjectMainGroup.Text) && long.TryParse(this.pcmbObjectMainGroup.Text, out idObjectMainGroup))
                {
                    builder1.Append(string.Format(" AND D.IdObjectMainGroup={0}", idObjectMainGroup));
                }
                SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, selectCommandText + builder1.ToString()).Fill(set1);
                // The grid is hidden while its data source is swapped and shown again afterwards.
                this.grdRecords.Visible = false;
                this.mdtblRecords = set1.Tables[0];
                this.grdRecords.DataSource = set1.Tables[0];
                this.grdRecords.Visible = true;
                // With results, focus moves to the grid so Enter selects a row; with none it
                // returns to the search field for a new attempt.
                if (this.mdtblRecords.Rows.Count > 0)
                {
                    this.grdRecords.Focus();
                }
                else
                {
                    this.txtSuchfeld.Focus();
                }
            }
            catch (Exception exception1)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception1);
            }
        }

        /// <summary>
        /// Enter in the search field starts the search, and marking it handled keeps the key from
        /// being processed further.
        /// </summary>
        private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.btnSearch.PerformClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// When no field names exist yet, the getter sets IdDoc, Line, IdDocType and IdCompany to
        /// empty strings before returning the object, so a caller reading it after a cancel gets
        /// empty values for these keys.
        /// </summary>
        public ZallaFen.ParamString SelectedID
        {
            get
            {
                if (this.msSelectedID.Fieldnames.Count > 0)
                {
                    return this.msSelectedID;
                }
                this.msSelectedID.SetValue("IdDoc", "");
                this.msSelectedID.SetValue("Line", "");
                this.msSelectedID.SetValue("IdDocType", "");
                this.msSelectedID.SetValue("IdCompany", "");
                return this.msSelectedID;
            }
        }

        private int[] SelectedRowsPos
        {
            get
            {
                return this.GridView1.GetSelectedRows();
            }
        }

        /// <summary>
        /// Index of the first selected grid row, or -1 when reading it throws for any reason, for
        /// example when nothing is selected; RecordSelected does nothing for -1.
        /// </summary>
        private int CurrentRow
        {
            get
            {
                try
                {
                    return SDGridHelper.SelectedRowIndex(this.grdRecords)[0];
                }
                catch
                {
                    return -1;
                }
            }
            set
            {
                SDGridHelper.SetSelectedRowIndex(this.grdRecords, value);
            }
        }
    }
}
