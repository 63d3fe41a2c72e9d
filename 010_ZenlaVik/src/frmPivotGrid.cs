/*
 * Shows a pivot analysis of a DataTable handed in by the caller, with a chart bound to the pivot
 * grid in the lower half of a split container. The constructor only stores the settings object,
 * the table, the resource column names and a template type. The Load handler wires the chart to
 * the grid, copies the checkbox states into grid options, fills the chart-type list, converts
 * MySql tables and then builds pivot fields whose layout depends on the template type before
 * binding the data. After loading, checkbox and button handlers change grid or chart options,
 * export the grid or its layout, or add an average field. The shared flag mbIsLoading suppresses
 * wait forms and chart styling until the Load handler has finished.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data.Common;


using ZallaFen;
using System.Drawing.Imaging;
using MySql.Data.Types;
using DevExpress.XtraPivotGrid.Data;

using DevExpress.XtraPrinting;

namespace ZenlaVik
{
    public partial class frmPivotGrid : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Settings object passed into the constructor; the form uses it for form setup, exception
        /// display, caption translation, the header image list, wait-form styling, the chart
        /// context menu and the licence checks in ExportPivot.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Table the pivot grid is bound to. LoadValues reads its columns to decide which fields to
        /// create; on a MySql connection the Load handler replaces it with the result of
        /// Transform_MySqlTable before that happens.
        /// </summary>
        private System.Data.DataTable mdtRecords;
        /// <summary>
        /// Template type that selects the branch of the switch in LoadValues; a value not handled
        /// there leaves the grid without fields, although the table is still bound.
        /// </summary>
        private AppRoutines.RessourceTemplateType mType;
        /// <summary>
        /// Cursor saved when the pivot grid starts a refresh so EndRefresh can put it back; it is
        /// only written and read once loading has finished.
        /// </summary>
        private Cursor currentCursor;

        private string msRessourceField = "";
        /// <summary>
        /// Name of the column used as the row field in most template branches of LoadValues; those
        /// branches also exclude it from their hidden-field loops so it does not get a second
        /// field.
        /// </summary>
        private string msRessourceNameField = "";

        /// <summary>
        /// True from construction until near the end of the Load handler. While set, the refresh
        /// handlers show no wait form and DisplayChart, SetLabelOptions and SetAxisLabelsOptions
        /// return without doing anything, which matters because SetupViewCombo and LoadValues
        /// trigger those paths during loading.
        /// </summary>
        private bool mbIsLoading = true;
        /// <summary>
        /// Guard for checkShowMiddle_CheckedChanged. ShowAverageColumn clears it while it unchecks
        /// the box itself, so that programmatic change does not call ShowAverageColumn again and
        /// reopen the column dialog.
        /// </summary>
        private bool mbUpdateChecks = true;

        /// <summary>
        /// Column names that already have a field, or that must never get one, in the branches that
        /// build their hidden fields by exclusion list; recreated empty at the start of every
        /// LoadValues call so entries from an earlier run do not carry over.
        /// </summary>
        List<string> lstUsedColumns;

        /// <summary>
        /// Name given to the average field created in ShowAverageColumn; the method finds the field
        /// again only through this name, so it is the link between adding, showing and removing it.
        /// </summary>
        private string msAverageField = "fldAverage";

        /// <summary>
        /// Receives the settings object, the two resource column names, the record table and the
        /// template type. Nothing is built from the table here; fields and data binding wait for
        /// the Load event, when the controls exist and the checkbox defaults can be read.
        /// </summary>
        public frmPivotGrid(AppSettings clsX, string RessourceField, string RessourceNameField, 
                            System.Data.DataTable Records, AppRoutines.RessourceTemplateType TempType)
        {
            // Appearancehandling
            this.mclsAppSettings = clsX;
            // Runs before InitializeComponent, so at this point none of the designer controls
            // exist yet.
            this.mclsAppSettings.SetFormValues(this);

            this.InitializeComponent();
            // Runs after InitializeComponent, so it sees every control the designer created.
            this.mclsAppSettings.SetupForm(this);

            // Only the reference is stored; on a MySql connection the Load handler later replaces
            // it with a transformed table.
            this.mdtRecords = Records;

            this.msRessourceField = RessourceField;
            this.msRessourceNameField = RessourceNameField;

            this.mType = TempType;
        }

        #region private void frmPivotGrid_Load(object sender, EventArgs e)

        /// <summary>
        /// Performs the loading steps in an order the code depends on: the chart is bound to the
        /// grid, the grid options are taken from the checkbox defaults, the chart-type combo is
        /// filled while its selection change is still ignored, the table is converted if needed,
        /// and then fields are built and the table bound. Only after that can the initial cell
        /// selection be computed from the column count, and the flag is cleared before the chart
        /// styling methods run, since they return early while it is set.
        /// </summary>
        private void frmPivotGrid_Load(object sender, EventArgs e)
        {
            // The chart uses the pivot grid itself as its data source, so from here on it follows
            // whatever chart data the grid produces.
            this.InitChart();
            this.InitPivotGrid();
            this.SetupViewCombo();

            // The conversion has to come before LoadValues, which inspects each column's DataType
            // to choose formats and then binds this table.
            if (this.mclsAppSettings.ConnectionType == ZallaFen.DBConnection.SDDBConnection.DBConnectionType.MySql)
            {
                // Umwandlung des MySqlTyps
                this.mdtRecords = ZallaFen.SDTableHelper.Transform_MySqlTable(this.mdtRecords);
            }

            // Rebuilds all pivot fields for mType and binds mdtRecords; errors inside are shown by
            // the exception handler rather than thrown, so the Load handler carries on even if
            // this fails.
            this.LoadValues();

            // The chart gets a context menu looked up from the settings object under the key
            // ChartStandard.
            chartControl1.ContextMenuStrip = mclsAppSettings.ContextMenue("ChartStandard");

            // zwei Zeilen selektieren A und Z
            pivotGridControl1.Cells.MultiSelection.SetSelection(this.CreateSelectedPoints());

            // From here on refreshes show the wait form and the chart styling methods take effect.
            this.mbIsLoading = false;

            // Both calls returned immediately during loading, so they are repeated now to style
            // the chart produced from the first data.
            this.SetLabelOptions();
            this.SetAxisLabelsOptions();
        }

        #endregion

        #region private void frmPivotGrid_HelpRequested(object sender, HelpEventArgs hlpevent) 

        /// <summary>
        /// Opens the help page for the data analysis and marks the event handled, so the help
        /// request is not passed on to the parent control.
        /// </summary>
        private void frmPivotGrid_HelpRequested(object sender, HelpEventArgs hlpevent) 
        {
            AppRoutines.DisplayHelp(this, "datenanalyse.htm");
            hlpevent.Handled = true;
        }

        #endregion

        #region private void chartControl1_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)

        /// <summary>
        /// Registered in InitChart rather than the designer. When rounding is checked, a label
        /// whose text converts to a double under the current culture is replaced by the value
        /// rounded to two decimals; for example 12.3456 becomes 12.35. Text that does not convert,
        /// such as a date, stays as it was, because the exception is swallowed and boConverted
        /// remains false.
        /// </summary>
        private void chartControl1_CustomDrawSeriesPoint(object sender, DevExpress.XtraCharts.CustomDrawSeriesPointEventArgs e)
        {
            string value = e.LabelText;

            // Empty or null labels are skipped before any conversion is tried.
            if ( (!string.IsNullOrEmpty(e.LabelText)) && (this.checkRoundValues.Checked) )
            {
                double db = 0.0;
                bool boConverted = false;

                try
                {
                    db = Convert.ToDouble(value);
                    boConverted = true;
                }
                catch (Exception)
                {
                }

                if (boConverted)
                {
                    // Only the label text changes; the series value used for plotting stays the
                    // same. Math.Round with two digits rounds midpoints to even by default.
                    e.LabelText = Math.Round(db, 2).ToString();
                }

            }
        }

        #endregion

        #region private void comboChartType_SelectedIndexChanged(object sender, EventArgs e)

        /// <summary>
        /// Every change of the chart type selection rebuilds the chart view; the selection made by
        /// SetupViewCombo during loading is ignored inside DisplayChart because mbIsLoading is
        /// still true.
        /// </summary>
        private void comboChartType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DisplayChart();
        }

        #endregion

        #region private void btnExportPivotGrid_Click(object sender, EventArgs e)

        /// <summary>
        /// Writes the pivot grid to a file chosen by the user; format selection and licence checks
        /// happen in ExportPivot.
        /// </summary>
        private void btnExportPivotGrid_Click(object sender, EventArgs e)
        {
            this.ExportPivot();
        }

        #endregion

        #region private void btnExportLayout_Click(object sender, EventArgs e)

        /// <summary>
        /// Saves the current field layout of the grid as XML through ExportLayout.
        /// </summary>
        private void btnExportLayout_Click(object sender, EventArgs e)
        {
            this.ExportLayout();
        }

        #endregion

        #region private void btnImportLayout_Click(object sender, EventArgs e)

        /// <summary>
        /// Replaces the current field layout of the grid from an XML file through ImportLayout.
        /// </summary>
        private void btnImportLayout_Click(object sender, EventArgs e)
        {
            this.ImportLayout();
        }

        #endregion

        #region private void pivotGridControl1_BeginRefresh(object sender, EventArgs e) 

        /// <summary>
        /// Fires whenever the pivot grid starts recalculating. Outside loading it saves the current
        /// cursor, switches to the wait cursor and shows a wait form with a status text; EndRefresh
        /// undoes both, so the two handlers must keep the same mbIsLoading check or a wait form
        /// would be left open or closed without having been shown.
        /// </summary>
        private void pivotGridControl1_BeginRefresh(object sender, EventArgs e)
        {
            if (this.mbIsLoading == false)
            {
                this.currentCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, this.Handle);
                ZallaFen.WaitForm.SetStatus("berechne Daten");
            }
        }

        #endregion

        #region private void pivotGridControl1_EndRefresh(object sender, EventArgs e) 

        /// <summary>
        /// Restores the cursor saved in BeginRefresh and closes the wait form; skipped while
        /// loading, matching BeginRefresh, which showed nothing then.
        /// </summary>
        private void pivotGridControl1_EndRefresh(object sender, EventArgs e)
        {
            if (this.mbIsLoading == false)
            {
                Cursor.Current = this.currentCursor;
                ZallaFen.WaitForm.CloseForm();
            }
        }

        #endregion

        #region private void btnFieldList_Click(object sender, EventArgs e)

        /// <summary>
        /// Opens the grid's field customization window, which is where the hidden fields created by
        /// LoadValues can be dragged into the grid areas.
        /// </summary>
        private void btnFieldList_Click(object sender, EventArgs e)
        {
            this.pivotGridControl1.FieldsCustomization();
        }

        #endregion

        #region private void btnFilter_Click(object sender, EventArgs e)

        /// <summary>
        /// Toggles the visibility of the grid's prefilter editor, which filters the source rows
        /// before they are summarised.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            this.pivotGridControl1.Prefilter.ChangePrefilterVisible();
        }

        #endregion

        #region private void btnPreview_Click(object sender, EventArgs e)

        /// <summary>
        /// Opens a print preview of the pivot grid alone; the chart is not part of this preview.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.pivotGridControl1.ShowPrintPreview();
        }

        #endregion

        #region private void btnFormatConditions_Click(object sender, EventArgs e)

        /// <summary>
        /// Hands the grid to a helper dialog for conditional formats; the dialog works on the grid
        /// directly.
        /// </summary>
        private void btnFormatConditions_Click(object sender, EventArgs e)
        {
            ZallaFen.SDGridHelper.ShowStyleFormatDialog(this.pivotGridControl1);
        }

        #endregion

        #region private void btnCalculatedColumns_Click(object sender, EventArgs e)

        /// <summary>
        /// Hands the grid to a helper dialog for calculated unbound fields; any field added there
        /// takes part in the pivot like the fields from LoadValues.
        /// </summary>
        private void btnCalculatedColumns_Click(object sender, EventArgs e)
        {
            ZallaFen.SDGridHelper.ShowUnboundColumnsDialog(this.pivotGridControl1);
        }

        #endregion

        #region private void checkShowPointLabels_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Shows or hides the value labels of all series generated from the template. Overlap
        /// settings are applied only when the labels become visible, because hidden labels need no
        /// overlap handling.
        /// </summary>
        private void checkShowPointLabels_CheckedChanged(object sender, EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Pivottabelle", "Lade Daten ...", this.Handle);
            
            this.chartControl1.SeriesTemplate.Label.Visible = this.checkShowPointLabels.Checked;
            // Reads back the property just set, so this branch runs exactly when the box is
            // checked.
            if (this.chartControl1.SeriesTemplate.Label.Visible == true)
            {
                this.SetLabelOptions();
            }
            
            ZallaFen.WaitForm.CloseForm();
        }

        #endregion

        #region private void ceChartDataVertical_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Chart-data options tell the grid which cells it passes to the bound chart, and changing
        /// one makes the chart rebuild its series, which is why each of these handlers wraps the
        /// change in a wait form. This one switches whether series are generated from columns
        /// instead of rows.
        /// </summary>
        private void ceChartDataVertical_CheckedChanged(object sender, EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Pivottabelle", "Lade Daten ...", this.Handle);

            this.pivotGridControl1.OptionsChartDataSource.ChartDataVertical = this.ceChartDataVertical.Checked;

            ZallaFen.WaitForm.CloseForm();
        }

        #endregion

        #region private void ceSelectionOnly_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// When checked, only the selected grid cells feed the chart; the selection set in the Load
        /// handler therefore decides what is charted until the user selects other cells.
        /// </summary>
        private void ceSelectionOnly_CheckedChanged(object sender, EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Pivottabelle", "Lade Daten ...", this.Handle);

            this.pivotGridControl1.OptionsChartDataSource.SelectionOnly = this.ceSelectionOnly.Checked;
            
            ZallaFen.WaitForm.CloseForm();
        }

        #endregion

        #region private void ceShowColumnTotals_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Decides whether column subtotal cells are passed to the chart as data; the grid's own
        /// display of subtotals is controlled separately by ceShowColumnTotalsPivot.
        /// </summary>
        private void ceShowColumnTotals_CheckedChanged(object sender, EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Pivottabelle", "Lade Daten ...", this.Handle);
            
            this.pivotGridControl1.OptionsChartDataSource.ShowColumnTotals = this.ceShowColumnTotals.Checked;
            
            ZallaFen.WaitForm.CloseForm();
        }

        #endregion

        #region private void ceShowRowTotals_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Decides whether row subtotal cells are passed to the chart; independent of whether the
        /// grid displays them.
        /// </summary>
        private void ceShowRowTotals_CheckedChanged(object sender, EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Pivottabelle", "Lade Daten ...", this.Handle);
            
            this.pivotGridControl1.OptionsChartDataSource.ShowRowTotals = this.ceShowRowTotals.Checked;
            
            ZallaFen.WaitForm.CloseForm();
        }

        #endregion

        #region private void ceShowRowGrandTotals_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Decides whether row grand totals are passed to the chart; a grand total plotted next to
        /// its parts usually dwarfs them, so the box lets the user drop it.
        /// </summary>
        private void ceShowRowGrandTotals_CheckedChanged(object sender, EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Pivottabelle", "Lade Daten ...", this.Handle);
            
            this.pivotGridControl1.OptionsChartDataSource.ShowRowGrandTotals = this.ceShowRowGrandTotals.Checked;
            
            ZallaFen.WaitForm.CloseForm();
        }

        #endregion

        #region private void ceShowColumnGrandTotals_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Decides whether column grand totals are passed to the chart; this checkbox starts
        /// unchecked, so by default they are not charted.
        /// </summary>
        private void ceShowColumnGrandTotals_CheckedChanged(object sender, EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Pivottabelle", "Lade Daten ...", this.Handle);

            this.pivotGridControl1.OptionsChartDataSource.ShowColumnGrandTotals = this.ceShowColumnGrandTotals.Checked;
            
            ZallaFen.WaitForm.CloseForm();
        }

        #endregion

        #region private void ceShowColumnTotalsPivot_CheckedChanged(object sender, EventArgs e) 

        /// <summary>
        /// The OptionsView handlers below only change what the grid itself displays; they are
        /// independent of the chart-data totals above, which have their own checkboxes.
        /// </summary>
        private void ceShowColumnTotalsPivot_CheckedChanged(object sender, EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Pivottabelle", "Lade Daten ...", this.Handle);

            this.pivotGridControl1.OptionsView.ShowColumnTotals = this.ceShowColumnTotalsPivot.Checked;
            
            ZallaFen.WaitForm.CloseForm();
        }

        #endregion

        #region private void ceShowRowTotalsPivot_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Shows or hides row subtotals in the grid only.
        /// </summary>
        private void ceShowRowTotalsPivot_CheckedChanged(object sender, EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Pivottabelle", "Lade Daten ...", this.Handle);

            this.pivotGridControl1.OptionsView.ShowRowTotals = this.ceShowRowTotalsPivot.Checked;
            
            ZallaFen.WaitForm.CloseForm();
        }

        #endregion

        #region private void ceShowColumnGrandTotalsPivot_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Shows or hides the column grand total in the grid only; this checkbox starts unchecked.
        /// </summary>
        private void ceShowColumnGrandTotalsPivot_CheckedChanged(object sender, EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Pivottabelle", "Lade Daten ...", this.Handle);

            this.pivotGridControl1.OptionsView.ShowColumnGrandTotals = this.ceShowColumnGrandTotalsPivot.Checked;
            
            ZallaFen.WaitForm.CloseForm();
        }

        #endregion

        #region private void ceShowRowGrandTotalsPivot_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Shows or hides the row grand total in the grid only.
        /// </summary>
        private void ceShowRowGrandTotalsPivot_CheckedChanged(object sender, EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Pivottabelle", "Lade Daten ...", this.Handle);

            this.pivotGridControl1.OptionsView.ShowRowGrandTotals = this.ceShowRowGrandTotalsPivot.Checked;
            
            ZallaFen.WaitForm.CloseForm();
        }

        #endregion

        #region private void ceShowAxisStaggered_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Reapplies all axis label settings so the staggered flag follows the checkbox; the angle
        /// and antialiasing are set again along with it.
        /// </summary>
        private void ceShowAxisStaggered_CheckedChanged(object sender, EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Pivottabelle", "Lade Daten ...", this.Handle);

            this.SetAxisLabelsOptions();

            ZallaFen.WaitForm.CloseForm();
        }

        #endregion

        #region private void checkShowMiddle_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Adds, shows or removes the average field, unless the change came from ShowAverageColumn
        /// resetting the box itself.
        /// </summary>
        private void checkShowMiddle_CheckedChanged(object sender, EventArgs e)
        {
            if (this.mbUpdateChecks == true)
            {
                this.ShowAverageColumn(this.checkShowMiddle.Checked);
            }
        }

        #endregion

        #region private void checkRoundValues_CheckedChanged(object sender, EventArgs e)

        /// <summary>
        /// Reassigns label visibility from checkShowPointLabels; the rounding state is read in
        /// chartControl1_CustomDrawSeriesPoint each time a series point is drawn.
        /// </summary>
        private void checkRoundValues_CheckedChanged(object sender, EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Pivottabelle", "Lade Daten ...", this.Handle);

            this.chartControl1.SeriesTemplate.Label.Visible = this.checkShowPointLabels.Checked;
            
            ZallaFen.WaitForm.CloseForm();
        }

        #endregion

        #region protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() 

        /// <summary>
        /// Supplies a custom border painter built from this form, its look-and-feel and the default
        /// font name in GlobalSettings.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }
        #endregion

        #region private void InitPivotGrid()

        /// <summary>
        /// Copies the initial checkbox states into the grid's chart-data and view options so grid
        /// and checkboxes agree from the start; the designer also sets ChartDataVertical and
        /// ShowColumnGrandTotals on the grid, but these assignments replace those values. It also
        /// hands the grid the ImageList16 list that LoadValues indexes into for header images.
        /// </summary>
        private void InitPivotGrid()
        {
            this.pivotGridControl1.OptionsChartDataSource.ChartDataVertical = this.ceChartDataVertical.Checked;
            this.pivotGridControl1.OptionsChartDataSource.SelectionOnly = this.ceSelectionOnly.Checked;

            this.pivotGridControl1.OptionsChartDataSource.ShowColumnTotals = this.ceShowColumnTotals.Checked;
            this.pivotGridControl1.OptionsChartDataSource.ShowRowTotals = this.ceShowRowTotals.Checked;
            this.pivotGridControl1.OptionsChartDataSource.ShowColumnGrandTotals = this.ceShowColumnGrandTotals.Checked;
            this.pivotGridControl1.OptionsChartDataSource.ShowRowGrandTotals = this.ceShowRowGrandTotals.Checked;

            this.pivotGridControl1.OptionsView.ShowColumnTotals = this.ceShowColumnTotalsPivot.Checked;
            this.pivotGridControl1.OptionsView.ShowColumnGrandTotals = this.ceShowColumnGrandTotalsPivot.Checked;
            this.pivotGridControl1.OptionsView.ShowRowTotals = this.ceShowRowTotalsPivot.Checked;
            this.pivotGridControl1.OptionsView.ShowRowGrandTotals = this.ceShowRowGrandTotalsPivot.Checked;

            this.pivotGridControl1.HeaderImages = this.mclsAppSettings.ImageList16;
        }

        #endregion

        #region private void InitChart()

        /// <summary>
        /// Initializes a data-bound chart. 
        /// </summary>
        private void InitChart()
        {
            // Binding the chart to the PivotGridControl data source
            this.chartControl1.DataSource = this.pivotGridControl1;
            // The grid exposes its chart data through the members Series, Arguments and Values;
            // each distinct Series value becomes one chart series built from SeriesTemplate, with
            // its points taken from Arguments and Values.
            this.chartControl1.SeriesDataMember = "Series";

            // Specifies which data field supplies actual values 
            this.chartControl1.SeriesTemplate.ArgumentDataMember = "Arguments";
            this.chartControl1.SeriesTemplate.ValueDataMembers.AddRange(new string[] { "Values" });

            // Attached in code, so label rounding works for every series the template produces.
            this.chartControl1.CustomDrawSeriesPoint += new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(this.chartControl1_CustomDrawSeriesPoint);
        }

        #endregion

        #region private void SetLabelOptions()

        /// <summary>
        /// Sets overlap handling on every series currently in the chart; does nothing while
        /// loading. Exceptions are shown by the settings' handler instead of being thrown into the
        /// calling event handler.
        /// </summary>
        private void SetLabelOptions()
        {
            try
            {
                if (this.mbIsLoading == false)
                {
                    for (int i = 0; i < this.chartControl1.Series.Count; i++)
                    {
                        // Labels keep a minimum indent of 5 from each other when overlaps are
                        // resolved, using the default resolve mode.
                        this.chartControl1.Series[i].Label.ResolveOverlappingMinIndent = 5;
                        this.chartControl1.Series[i].Label.ResolveOverlappingMode = DevExpress.XtraCharts.ResolveOverlappingMode.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region private void SetAxisLabelsOptions()

        /// <summary>
        /// Gets the axis label of the current diagram through AppRoutines.GetAxisLabel; when that
        /// returns null nothing changes. Otherwise the staggered flag mirrors the checkbox, the
        /// angle is set to -30 and antialiasing is turned on. DisplayChart calls it after each view
        /// change, and it does nothing while loading.
        /// </summary>
        private void SetAxisLabelsOptions()
        {
            if (this.mbIsLoading == false)
            {
                DevExpress.XtraCharts.AxisLabel mclsAxisLabel = AppRoutines.GetAxisLabel(this.chartControl1.Diagram);
                if (mclsAxisLabel != null)
                {
                    if (this.ceShowAxisStaggered.Checked == true)
                    {
                        mclsAxisLabel.Staggered = true;
                    }
                    else
                    {
                        mclsAxisLabel.Staggered = false;
                    }
                    mclsAxisLabel.Angle = -30;
                    mclsAxisLabel.Antialiasing = true;
                }
            }
        }

        #endregion

        #region private void SetupViewCombo()

        /// <summary>
        /// Fills the chart-type combo with every ViewType member not in the excluded list, stored
        /// as enum values so DisplayChart can cast SelectedItem straight back to ViewType.
        /// Selecting Line at the end raises SelectedIndexChanged, which DisplayChart ignores while
        /// loading; errors are shown rather than thrown.
        /// </summary>
        private void SetupViewCombo()
        {
            try
            {
                this.comboChartType.Properties.Items.Clear();

                DevExpress.XtraCharts.ViewType[] excludedItems = new DevExpress.XtraCharts.ViewType[] 
            {
                DevExpress.XtraCharts.ViewType.PolarArea,
                DevExpress.XtraCharts.ViewType.PolarLine,
                DevExpress.XtraCharts.ViewType.SideBySideGantt,
                DevExpress.XtraCharts.ViewType.SideBySideRangeBar,
                DevExpress.XtraCharts.ViewType.RangeBar,
                DevExpress.XtraCharts.ViewType.Gantt,
                DevExpress.XtraCharts.ViewType.PolarPoint,
                DevExpress.XtraCharts.ViewType.Stock,
                DevExpress.XtraCharts.ViewType.CandleStick,
                DevExpress.XtraCharts.ViewType.Bubble
            };

                // Array.IndexOf returns -1 for values not in excludedItems, so only those are
                // added; Line, for example, is kept, while Bubble is dropped.
                foreach (DevExpress.XtraCharts.ViewType viewType in Enum.GetValues(typeof(DevExpress.XtraCharts.ViewType)))
                {
                    // Exclude the view types that are not supported by the chart. 
                    if (Array.IndexOf(excludedItems, viewType) < 0)
                    {
                        this.comboChartType.Properties.Items.Add(viewType);
                    }
                }
                // Matches the Line view the designer gives the series template and the combo's
                // initial text.
                this.comboChartType.SelectedItem = DevExpress.XtraCharts.ViewType.Line;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region private void DisplayChart()

        /// <summary>
        /// Switches the series template to the selected view type, enables rotation, zooming and
        /// scrolling when the resulting diagram is a 3D diagram, then reapplies label and axis
        /// label options for the new view. Skipped entirely while loading.
        /// </summary>
        private void DisplayChart()
        {
            try
            {
                if (this.mbIsLoading == false)
                {
                    ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, this.Handle);

                    // SelectedItem holds a boxed ViewType because SetupViewCombo added enum
                    // values, so the cast works for every listed item.
                    this.chartControl1.SeriesTemplate.ChangeView((DevExpress.XtraCharts.ViewType)this.comboChartType.SelectedItem);

                    // The runtime rotation, zooming and scrolling settings only exist on
                    // Diagram3D, so they are set just when the new view produced one.
                    if (this.chartControl1.Diagram is DevExpress.XtraCharts.Diagram3D)
                    {
                        DevExpress.XtraCharts.Diagram3D diagram = (DevExpress.XtraCharts.Diagram3D)this.chartControl1.Diagram;

                        diagram.RuntimeRotation = true;
                        diagram.RuntimeZooming = true;
                        diagram.RuntimeScrolling = true;
                    }

                    this.SetLabelOptions();
                    this.SetAxisLabelsOptions();

                    ZallaFen.WaitForm.CloseForm();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region private void ExportPivot()

        /// <summary>
        /// Saves the pivot grid in the format implied by the file extension of the name picked in
        /// the dialog; a cancelled dialog writes nothing, and errors are shown by the exception
        /// handler.
        /// </summary>
        private void ExportPivot()
        {
            try
            {

                string strTitle = "Pivot exportieren... ";
                string strFilter = "";
                string strFileName = "Pivot";

                // The dialog is disposed at the end of the using block, after whichever export
                // branch ran.
                using (SaveFileDialog dlgSave = new SaveFileDialog())
                {
                    // Each filter entry is a description and a pattern separated by a pipe; the
                    // order here fixes the order of the file types offered in the dialog.
                    strFilter += "Bilddatei (JPG)|*.jpg|Bilddatei (BMP)|*.bmp|";
                    strFilter += "Bilddatei (TIF)|*.tif|Bilddatei (PNG)|*.png|";
                    strFilter += "PDF|*.pdf|Exceldatei (XLS)|*.xls|Exceldatei (CSV)|*.csv|";
                    strFilter += "HTML Datei|*.html";

                    dlgSave.Title = strTitle;
                    dlgSave.Filter = strFilter;
                    // With the dialog's default AddExtension, a name typed without extension gets
                    // the extension of the selected filter, so the filter choice usually
                    // determines which branch below runs.
                    dlgSave.FileName = strFileName;

                    // Show save file dialog box
                    DialogResult dlgResult = dlgSave.ShowDialog();

                    // Save file
                    if (dlgResult == DialogResult.OK)
                    {
                        ImageExportOptions imageOptions;

                        // The extension of the chosen name, not the selected filter index, decides
                        // the format; each check compares with a bare lower-case extension, and a
                        // name that matches none of them writes no file.
                        if (Routines.FileExtension(dlgSave.FileName) == "jpg")
                        {
                            imageOptions = new ImageExportOptions(System.Drawing.Imaging.ImageFormat.Jpeg);
                            this.pivotGridControl1.ExportToImage(dlgSave.FileName, imageOptions);
                        }

                        if (Routines.FileExtension(dlgSave.FileName) == "bmp")
                        {
                            imageOptions = new ImageExportOptions(System.Drawing.Imaging.ImageFormat.Bmp);
                            this.pivotGridControl1.ExportToImage(dlgSave.FileName, imageOptions);
                        }

                        if (Routines.FileExtension(dlgSave.FileName) == "tif")
                        {
                            imageOptions = new ImageExportOptions(System.Drawing.Imaging.ImageFormat.Tiff);
                            this.pivotGridControl1.ExportToImage(dlgSave.FileName, imageOptions);
                        }

                        if (Routines.FileExtension(dlgSave.FileName) == "png")
                        {
                            imageOptions = new ImageExportOptions(System.Drawing.Imaging.ImageFormat.Png);
                            this.pivotGridControl1.ExportToImage(dlgSave.FileName, imageOptions); 
                        }

                        // PDF, XLS and CSV are written only when DemoLicenceHandler returns true
                        // for the named feature; image and HTML export have no such check.
                        if (ZallaFen.Routines.FileExtension(dlgSave.FileName) == "pdf"
                        && this.mclsAppSettings.DemoLicenceHandler("PDFExport") == true)
                        {
                            this.pivotGridControl1.ExportToPdf(dlgSave.FileName);
                        }

                        // HTML export needs no image options and no licence check.
                        if (Routines.FileExtension(dlgSave.FileName) == "html")
                        {
                            this.pivotGridControl1.ExportToHtml(dlgSave.FileName);
                        }

                        if (ZallaFen.Routines.FileExtension(dlgSave.FileName) == "xls"
                           && this.mclsAppSettings.DemoLicenceHandler("ExportMSOffice") == true)
                        {
                            this.pivotGridControl1.ExportToXls(dlgSave.FileName);
                        }

                        if (ZallaFen.Routines.FileExtension(dlgSave.FileName) == "csv"
                           && this.mclsAppSettings.DemoLicenceHandler("ExportMSOffice") == true)
                        {
                            this.pivotGridControl1.ExportToCsv(dlgSave.FileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        #endregion

        #region private void ShowAverageColumn(bool boShow)

        /// <summary>
        /// With boShow true, an existing average field is made visible again; otherwise the user
        /// picks a source field in frmChooseColumn and a new field averaging it is added to the
        /// data area, shown as a percentage of its column. If the dialog returns no field, the
        /// checkbox is reset without re-entering this method. With boShow false the field is
        /// removed completely, so showing it again later asks for the source field anew.
        /// </summary>
        private void ShowAverageColumn(bool boShow)
        {
            DevExpress.XtraPivotGrid.PivotGridField pivotFieldAvg;

            if (boShow == true)
            {
                // FieldByName searches by field Name, which equals msAverageField only for the
                // field this method created.
                pivotFieldAvg = this.pivotGridControl1.Fields.FieldByName(this.msAverageField);

                if (pivotFieldAvg != null)
                {
                    pivotFieldAvg.Visible = true;
                }
                else
                {
                    DevExpress.XtraPivotGrid.PivotGridField pivotField;

                    // The chooser gets the grid's current fields, so calculated fields added by
                    // the user can be chosen as well.
                    using (frmChooseColumn frmChoose = new frmChooseColumn(this.mclsAppSettings, this.pivotGridControl1.Fields))
                    {
                        frmChoose.ShowDialog();
                        // mfieldReturn is read after the dialog has closed but before the using
                        // block disposes it.
                        pivotField = frmChoose.mfieldReturn;
                    }

                    if (pivotField != null)
                    {
                        pivotFieldAvg = new DevExpress.XtraPivotGrid.PivotGridField();

                        pivotFieldAvg.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotFieldAvg.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotFieldAvg.SummaryType = DevExpress.Data.PivotGrid.PivotSummaryType.Average;
                        // Format string p shows the value as a percentage, matching the
                        // PercentOfColumn display type set below.
                        pivotFieldAvg.CellFormat.FormatString = "p";

                        pivotFieldAvg.Name = this.msAverageField;
                        // Each cell is displayed as its share of the column's value instead of the
                        // raw average.
                        pivotFieldAvg.SummaryDisplayType = DevExpress.Data.PivotGrid.PivotSummaryDisplayType.PercentOfColumn;
                        pivotFieldAvg.Caption = "Durchschnitt";

                        // The new field reads the same source column as the chosen field but
                        // summarises it by average.
                        pivotFieldAvg.FieldName = pivotField.FieldName;
                        pivotFieldAvg.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;

                        // BeginUpdate and EndUpdate bracket the change so the grid recalculates
                        // once, after the field is in place.
                        this.pivotGridControl1.BeginUpdate();
                        this.pivotGridControl1.Fields.Add(pivotFieldAvg);
                        this.pivotGridControl1.EndUpdate();
                    }
                    else
                    {
                        // mbUpdateChecks is cleared around the assignment so
                        // checkShowMiddle_CheckedChanged does not call back into this method.
                        this.mbUpdateChecks = false;
                        this.checkShowMiddle.Checked = false;
                        this.mbUpdateChecks = true;
                    }
                }
            }
            else
            {
                // When no average field exists, unchecking does nothing.
                pivotFieldAvg = this.pivotGridControl1.Fields.FieldByName(this.msAverageField);

                if (pivotFieldAvg != null)
                {
                    this.pivotGridControl1.BeginUpdate();
                    // Removing rather than hiding means the chosen source field is not kept for
                    // the next time.
                    this.pivotGridControl1.Fields.Remove(pivotFieldAvg);
                    this.pivotGridControl1.EndUpdate();
                }
            }
        }

        #endregion

        #region private Point[] CreateSelectedPoints()

        /// <summary>
        /// Builds the cell coordinates for the initial selection: every column in data row 0 and
        /// every column in data row 2, as Point(column, row). For three columns the array holds
        /// (0,0),(1,0),(2,0),(0,2),(1,2),(2,2); the second half starts at index ColumnCount. With
        /// no columns an empty array is returned.
        /// </summary>
        private Point[] CreateSelectedPoints()
        {
            Point[] points = new Point[pivotGridControl1.Cells.ColumnCount * 2];

            for (int i = 0; i < pivotGridControl1.Cells.ColumnCount; i++)
            {
                points[i] = new Point(i, 0);
                // The row-2 points go into the second half of the array, offset by ColumnCount, so
                // both halves fill in the same loop.
                points[i + pivotGridControl1.Cells.ColumnCount] = new Point(i, 2);                
            }

            return points;
        }

        #endregion

        #region private void ExportLayout()

        /// <summary>
        /// Saves the pivot layout as XML to a file the user picks, starting in the Layout folder
        /// built from AppSettings.AppPath; ImportLayout starts in the same folder, so exported
        /// layouts are offered there again.
        /// </summary>
        private void ExportLayout()
        {
            try
            {

                string strTitle = "Layout exportieren... ";
                string strFilter = "";
                string strFileName = "Layout";

                using (SaveFileDialog dlgSave = new SaveFileDialog())
                {
                    // Start folder is AppSettings.AppPath passed through AddSlashToPath with the
                    // folder name Layout appended.
                    string strLayoutFilePath = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) + "Layout";

                    strFilter += "Xml Datei (XML)|*.xml";
                    dlgSave.Title = strTitle;
                    dlgSave.Filter = strFilter;
                    dlgSave.InitialDirectory = strLayoutFilePath;
                    dlgSave.AddExtension = true;
                    dlgSave.FileName = strFileName;

                    // Show save file dialog box
                    DialogResult dlgResult = dlgSave.ShowDialog();

                    // Save file
                    if (dlgResult == DialogResult.OK)
                    {
                        // Only the grid layout is written; the records themselves are not part of
                        // the file.
                        this.pivotGridControl1.SaveLayoutToXml(dlgSave.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        #endregion

        #region private void ImportLayout()

        /// <summary>
        /// Restores a previously saved pivot layout from an XML file; cancelling the dialog leaves
        /// the layout unchanged, and failures while reading are shown by the exception handler.
        /// </summary>
        private void ImportLayout()
        {
            try
            {

                string strTitle = "Layout importieren... ";
                string strFilter = "";

                using (OpenFileDialog dlgOpen = new OpenFileDialog())
                {
                    string strLayoutFilePath = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) + "Layout";

                    strFilter += "Xml Datei (XML)|*.xml";
                    dlgOpen.Title = strTitle;
                    dlgOpen.Filter = strFilter;
                    dlgOpen.InitialDirectory = strLayoutFilePath;
                    dlgOpen.AddExtension = true;

                    // Show open file dialog box
                    DialogResult dlgResult = dlgOpen.ShowDialog();

                    // Open file
                    if (dlgResult == DialogResult.OK)
                    {
                        // The restored layout applies to the fields and data already present in
                        // the grid.
                        this.pivotGridControl1.RestoreLayoutFromXml(dlgOpen.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        #endregion

        #region private void LoadValues()

        /// <summary>
        /// Rebuilds all pivot fields for the current template type and binds the table. The grid is
        /// detached from its data and all fields are cleared first, every addition happens inside
        /// BeginUpdate, and the table is bound again before EndUpdate, so the grid computes once
        /// with the complete field set. Each branch adds visible fields for the template's key
        /// columns, then a hidden field for each remaining column, which the user can add from the
        /// field list.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                // A fresh list on every call, so exclusions from an earlier run are not reused.
                this.lstUsedColumns = new List<string>();

                this.pivotGridControl1.BeginUpdate();
                // Clearing the data source before the fields keeps the grid from working with the
                // table while its fields are being replaced.
                this.pivotGridControl1.DataSource = null;
                this.pivotGridControl1.Fields.Clear();

                // Each case decides which columns become row, column and data fields; a type not
                // listed here falls through to the binding with an empty field set.
                switch (this.mType)
                {
                    // Working times: one row per resource, the Workday column grouped by day,
                    // month, quarter and year across the top, and DurationInHours as the visible
                    // data field.
                    case AppRoutines.RessourceTemplateType.TypeWorkingTimes:


                        // Row field built on the column named in the constructor, with a header
                        // image taken from ImageList16.
                        DevExpress.XtraPivotGrid.PivotGridField pivotField = new DevExpress.XtraPivotGrid.PivotGridField(this.msRessourceNameField, DevExpress.XtraPivotGrid.PivotArea.RowArea);
                        pivotField.Name = "fieldRessourceName";
                        pivotField.Caption = "Mitarbeiter";
                        pivotField.AreaIndex = 0;

                        pivotField.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 109);

                        this.pivotGridControl1.Fields.Add(pivotField);

                        // The Workday column is added four times to the column area with day,
                        // month, quarter and year grouping; each copy groups the same dates at a
                        // different level, so a date in March falls into the March group and the
                        // first quarter.
                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("Workday", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                        pivotField.Name = "fieldWorkday";
                        pivotField.AreaIndex = 0;
                        pivotField.Caption = "Arbeitstag";
                        pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateDay;
                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("Workday", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                        pivotField.Name = "fieldWorkdayMonth";
                        pivotField.AreaIndex = 0;
                        pivotField.Caption = "Monat";
                        pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateMonth;
                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("Workday", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                        pivotField.Name = "fieldWorkdayQuarter";
                        pivotField.AreaIndex = 0;
                        pivotField.Caption = "Quartal";
                        pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateQuarter;
                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("Workday", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                        pivotField.Name = "fieldWorkdayYear";
                        pivotField.AreaIndex = 0;
                        pivotField.Caption = "Jahr";
                        pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateYear;

                        this.pivotGridControl1.Fields.Add(pivotField);

                        // The only data field visible at first; f2 prints two decimals, so 7.5
                        // hours is shown as 7.50.
                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DurationInHours", DevExpress.XtraPivotGrid.PivotArea.DataArea);
                        pivotField.AreaIndex = 0;
                        pivotField.Name = "fieldDurationInHours";
                        pivotField.Caption = "Arbeitszeit in std";
                        pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.CellFormat.FormatString = "f2";
                        pivotField.ValueFormat.FormatString = "f2";

                        this.pivotGridControl1.Fields.Add(pivotField);

                        // Every other column becomes a hidden data field, except the resource
                        // name, DurationInHours, IdEmployee, IdAuto and Workday, which either
                        // already have a field or are not offered at all.
                        for (int i = 0; i < mdtRecords.Columns.Count; i++)
                        {
                            if ((mdtRecords.Columns[i].ColumnName != this.msRessourceNameField)
                            && (mdtRecords.Columns[i].ColumnName != "DurationInHours")
                            && (mdtRecords.Columns[i].ColumnName != "IdEmployee")
                            && (mdtRecords.Columns[i].ColumnName != "IdAuto")
                            && (mdtRecords.Columns[i].ColumnName != "Workday"))
                            {
                                pivotField = new DevExpress.XtraPivotGrid.PivotGridField(mdtRecords.Columns[i].ColumnName, DevExpress.XtraPivotGrid.PivotArea.DataArea);
                                pivotField.AreaIndex = 0;

                                // Int32 columns get numeric formatting without a format string;
                                // Double and Single also get f2, so 3.14159 shows as 3.14.
                                if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.Int32"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Double"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Single")))
                                {
                                    pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;

                                    if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.Double"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Single")))
                                    {
                                        pivotField.CellFormat.FormatString = "f2";
                                        pivotField.ValueFormat.FormatString = "f2";
                                    }
                                }

                                System.Type columnType = mdtRecords.Columns[i].DataType;

                                if ((columnType == System.Type.GetType("System.DateTime"))
                                    || (columnType == typeof(MySqlDateTime)))
                                {
                                    // Only the columns named BeginningTime and EndingTime get a
                                    // time-of-day format such as 08:05; other date columns keep
                                    // the default format in this branch.
                                    if ((mdtRecords.Columns[i].ColumnName == "BeginningTime")
                                    || (mdtRecords.Columns[i].ColumnName == "EndingTime"))
                                    {
                                        pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                        pivotField.CellFormat.FormatString = "HH:mm";
                                        pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                        pivotField.ValueFormat.FormatString = "HH:mm";
                                    }
                                }

                                // Field name is the column name prefixed with field, and the
                                // caption is the translated column name.
                                pivotField.Name = "field" + mdtRecords.Columns[i].ColumnName;
                                pivotField.Caption = this.mclsAppSettings.Translate(mdtRecords.Columns[i].ColumnName);
                                // Hidden fields remain in the grid's field list, from which the
                                // user can drag them into the grid via btnFieldList.
                                pivotField.Visible=false;
                                this.pivotGridControl1.Fields.Add(pivotField);
                            }
                        }
                        break;
                    // Rooms: one row per room, DateOfBookingStart grouped by day, month, quarter
                    // and year in the column area, and SquareMeters, WallSquareMeters and
                    // SetupTimeInMinutes as visible data fields with two decimals.
                    case AppRoutines.RessourceTemplateType.TypeRooms:
                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField(this.msRessourceNameField, DevExpress.XtraPivotGrid.PivotArea.RowArea);
                        pivotField.Name = "fieldRessourceName";
                        pivotField.Caption = "Raum";
                        pivotField.AreaIndex = 0;

                        pivotField.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 110);

                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfBookingStart", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                        pivotField.Name = "fieldDateOfBookingStart";
                        pivotField.AreaIndex = 0;
                        pivotField.Caption = "Tag";
                        pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateDay;
                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfBookingStart", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                        pivotField.Name = "fieldDateOfBookingStartMonth";
                        pivotField.AreaIndex = 0;
                        pivotField.Caption = "Monat";
                        pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateMonth;

                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfBookingStart", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                        pivotField.Name = "fieldDateOfBookingStartQuarter";
                        pivotField.AreaIndex = 0;
                        pivotField.Caption = "Quartal";
                        pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateQuarter;

                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfBookingStart", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                        pivotField.Name = "fieldDateOfBookingStartYear";
                        pivotField.AreaIndex = 0;
                        pivotField.Caption = "Jahr";
                        pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateYear;

                        this.pivotGridControl1.Fields.Add(pivotField);

                        // The three data fields all start at area index 0 in the data area; each
                        // is formatted with two decimals.
                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("SquareMeters", DevExpress.XtraPivotGrid.PivotArea.DataArea);
                        pivotField.AreaIndex = 0;
                        pivotField.Name = "fieldSquareMeters";
                        pivotField.Caption = "Quadratmeter";
                        pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.CellFormat.FormatString = "f2";
                        pivotField.ValueFormat.FormatString = "f2";

                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("WallSquareMeters", DevExpress.XtraPivotGrid.PivotArea.DataArea);
                        pivotField.AreaIndex = 0;
                        pivotField.Name = "fieldWallSquareMeters";
                        pivotField.Caption = "Wand Quadratmeter";
                        pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.CellFormat.FormatString = "f2";
                        pivotField.ValueFormat.FormatString = "f2";

                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("SetupTimeInMinutes", DevExpress.XtraPivotGrid.PivotArea.DataArea);
                        pivotField.AreaIndex = 0;
                        pivotField.Name = "fieldSetupTimeInMinutes";
                        pivotField.Caption = "Rüstzeit in min";
                        pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.CellFormat.FormatString = "f2";
                        pivotField.ValueFormat.FormatString = "f2";

                        this.pivotGridControl1.Fields.Add(pivotField);

                        // Same hidden-field loop as for working times, with this branch's own
                        // exclusions; date columns get no special format here.
                        for (int i = 0; i < mdtRecords.Columns.Count; i++)
                        {
                            if ((mdtRecords.Columns[i].ColumnName != this.msRessourceNameField)
                            && (mdtRecords.Columns[i].ColumnName != "SetupTimeInMinutes")
                            && (mdtRecords.Columns[i].ColumnName != "IdRoom")
                            && (mdtRecords.Columns[i].ColumnName != "IdAuto")
                            && (mdtRecords.Columns[i].ColumnName != "DateOfBookingStart")
                            && (mdtRecords.Columns[i].ColumnName != "WallSquareMeters")
                            && (mdtRecords.Columns[i].ColumnName != "SquareMeters"))
                            {
                                pivotField = new DevExpress.XtraPivotGrid.PivotGridField(mdtRecords.Columns[i].ColumnName, DevExpress.XtraPivotGrid.PivotArea.DataArea);
                                pivotField.AreaIndex = 0;

                                if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.Int32"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Double"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Single")))
                                {
                                    pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;

                                    if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.Double"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Single")))
                                    {
                                        pivotField.CellFormat.FormatString = "f2";
                                        pivotField.ValueFormat.FormatString = "f2";
                                    }
                                }

                                pivotField.Name = "field" + mdtRecords.Columns[i].ColumnName;
                                pivotField.Caption = this.mclsAppSettings.Translate(mdtRecords.Columns[i].ColumnName);
                                pivotField.Visible=false;
                                this.pivotGridControl1.Fields.Add(pivotField);
                            }
                        }
                        break;
                    // Instruments: unlike the two branches above, this one records handled columns
                    // in lstUsedColumns and uses that list as the exclusion set for its
                    // hidden-field loop.
                    case AppRoutines.RessourceTemplateType.TypeInstruments:
                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField(this.msRessourceNameField, DevExpress.XtraPivotGrid.PivotArea.RowArea);
                        pivotField.Name = "fieldRessourceName";
                        pivotField.Caption = "Gerät";
                        pivotField.AreaIndex = 0;

                        pivotField.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 77);

                        this.pivotGridControl1.Fields.Add(pivotField);
                        // Recorded so the loop below does not create a second field for the row
                        // column.
                        this.lstUsedColumns.Add(this.msRessourceNameField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfBookingStart", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                        pivotField.Name = "fieldDateOfBookingStart";
                        pivotField.AreaIndex = 0;
                        pivotField.Caption = "Tag";
                        pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateDay;
                        this.pivotGridControl1.Fields.Add(pivotField);
                        this.lstUsedColumns.Add("DateOfBookingStart");

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfBookingStart", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                        pivotField.Name = "fieldDateOfBookingStartMonth";
                        pivotField.AreaIndex = 0;
                        pivotField.Caption = "Monat";
                        pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateMonth;

                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfBookingStart", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                        pivotField.Name = "fieldDateOfBookingStartQuarter";
                        pivotField.AreaIndex = 0;
                        pivotField.Caption = "Quartal";
                        pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateQuarter;

                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfBookingStart", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                        pivotField.Name = "fieldDateOfBookingStartYear";
                        pivotField.AreaIndex = 0;
                        pivotField.Caption = "Jahr";
                        pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateYear;

                        this.pivotGridControl1.Fields.Add(pivotField);


                        // Supplier goes into the data area with a numeric cell format and no
                        // format string.
                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("Supplier", DevExpress.XtraPivotGrid.PivotArea.DataArea);
                        pivotField.AreaIndex = 0;
                        pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.Name = "fieldSupplier";
                        pivotField.Caption = "Lieferant";

                        this.pivotGridControl1.Fields.Add(pivotField);
                        this.lstUsedColumns.Add("Supplier");

                        // These columns get no field at all; they are listed only so the loop
                        // below skips them.
                        this.lstUsedColumns.Add("IdAuto");
                        this.lstUsedColumns.Add("DateOfBookingEnd");
                        this.lstUsedColumns.Add("IdInstrument");

                        // Every column not in lstUsedColumns becomes a hidden data field with the
                        // same numeric formatting rules as the other branches.
                        for (int i = 0; i < mdtRecords.Columns.Count; i++)
                        {
                            if (this.lstUsedColumns.Contains(mdtRecords.Columns[i].ColumnName) == false)
                            {
                                pivotField = new DevExpress.XtraPivotGrid.PivotGridField(mdtRecords.Columns[i].ColumnName, DevExpress.XtraPivotGrid.PivotArea.DataArea);
                                pivotField.AreaIndex = 0;

                                if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.Int32"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Double"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Single")))
                                {
                                    pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;

                                    if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.Double"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Single")))
                                    {
                                        pivotField.CellFormat.FormatString = "f2";
                                        pivotField.ValueFormat.FormatString = "f2";
                                    }
                                }

                                pivotField.Name = "field" + mdtRecords.Columns[i].ColumnName;
                                pivotField.Caption = this.mclsAppSettings.Translate(mdtRecords.Columns[i].ColumnName);
                                pivotField.Visible=false;
                                this.pivotGridControl1.Fields.Add(pivotField);
                            }
                        }
                        break;

                    // For a table without a template, every column becomes a hidden data field, so
                    // the grid starts with no visible fields and the user builds the layout from
                    // the field list.
                    case AppRoutines.RessourceTemplateType.TypeUnknownTable:
                        for (int i = 0; i < mdtRecords.Columns.Count; i++)
                        {
                            DevExpress.XtraPivotGrid.PivotArea mclsArea;

                            mclsArea = DevExpress.XtraPivotGrid.PivotArea.DataArea;

                            pivotField = new DevExpress.XtraPivotGrid.PivotGridField(mdtRecords.Columns[i].ColumnName, mclsArea);
                            pivotField.AreaIndex = 0;

                            if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.Int32"))
                                || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Double"))
                                || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Single")))
                            {
                                pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;

                                if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.Double"))
                                || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Single")))
                                {
                                    pivotField.CellFormat.FormatString = "f2";
                                    pivotField.ValueFormat.FormatString = "f2";
                                }
                            }

                            // Date columns use the standard short date pattern d of the current
                            // culture for both cells and values.
                            if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.DateTime"))
                                    || (mdtRecords.Columns[i].DataType == typeof(MySqlDateTime)))
                            {
                                pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                pivotField.CellFormat.FormatString = "d";
                                pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                pivotField.ValueFormat.FormatString = "d";

                                // With this setting on, each date column additionally gets hidden
                                // column-area fields grouped by year, quarter and month, named
                                // with the suffixes _year, _quarter and _month so their names
                                // differ from the plain field added after them.
                                if (this.mclsAppSettings.IniValues.Cube_GenerateDateTimeIntervalls == true)
                                {
                                    DevExpress.XtraPivotGrid.PivotGridField mywidget = new DevExpress.XtraPivotGrid.PivotGridField(mdtRecords.Columns[i].ColumnName, DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                                    mywidget.AreaIndex = 0;
                                    mywidget.Name = "field" + mdtRecords.Columns[i].ColumnName + "_year";
                                    mywidget.Caption = this.mclsAppSettings.Translate(mdtRecords.Columns[i].ColumnName) + " (Jahr)";
                                    mywidget.Visible = false;
                                    mywidget.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    mywidget.FieldName = mdtRecords.Columns[i].ColumnName;
                                    mywidget.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateYear;
                                    this.pivotGridControl1.Fields.Add(mywidget);

                                    mywidget = new DevExpress.XtraPivotGrid.PivotGridField(mdtRecords.Columns[i].ColumnName, DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                                    mywidget.AreaIndex = 0;
                                    mywidget.Name = "field" + mdtRecords.Columns[i].ColumnName + "_quarter";
                                    mywidget.Caption = this.mclsAppSettings.Translate(mdtRecords.Columns[i].ColumnName) + " (Quartal)";
                                    mywidget.Visible = false;
                                    mywidget.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    mywidget.FieldName = mdtRecords.Columns[i].ColumnName;
                                    mywidget.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateQuarter;
                                    this.pivotGridControl1.Fields.Add(mywidget);

                                    mywidget = new DevExpress.XtraPivotGrid.PivotGridField(mdtRecords.Columns[i].ColumnName, DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                                    mywidget.AreaIndex = 0;
                                    mywidget.Name = "field" + mdtRecords.Columns[i].ColumnName + "_month";
                                    mywidget.Caption = this.mclsAppSettings.Translate(mdtRecords.Columns[i].ColumnName) + " (Monat)";
                                    mywidget.Visible = false;
                                    mywidget.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    mywidget.FieldName = mdtRecords.Columns[i].ColumnName;
                                    mywidget.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateMonth;
                                    this.pivotGridControl1.Fields.Add(mywidget);
                                }
                            }

                            pivotField.Name = "field" + mdtRecords.Columns[i].ColumnName;
                            pivotField.Caption = this.mclsAppSettings.Translate(mdtRecords.Columns[i].ColumnName);
                            pivotField.Visible = false;
                            this.pivotGridControl1.Fields.Add(pivotField);
                        }
                        break;
                    // Article sales: two row fields, IdArticle at area index 0 and the resource
                    // name at 1, give one row per article with its ID first; quantity and turnover
                    // are the data fields at indexes 0 and 1, both with two decimals.
                    case AppRoutines.RessourceTemplateType.TypeArticlesSales:
                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("IdArticle", DevExpress.XtraPivotGrid.PivotArea.RowArea);
                        pivotField.Name = "fieldIdArticle";
                        pivotField.Caption = "ID";
                        pivotField.AreaIndex = 0;

                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField(this.msRessourceNameField, DevExpress.XtraPivotGrid.PivotArea.RowArea);
                        pivotField.Name = "fieldRessourceName";
                        pivotField.Caption = "Artikel";
                        pivotField.AreaIndex = 1;

                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("QuantityPeriod1", DevExpress.XtraPivotGrid.PivotArea.DataArea);
                        pivotField.AreaIndex = 0;
                        pivotField.Name = "fieldQuantityPeriod1";
                        pivotField.Caption = "Menge";
                        pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.CellFormat.FormatString = "f2";
                        pivotField.ValueFormat.FormatString = "f2";

                        this.pivotGridControl1.Fields.Add(pivotField);

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("TurnoverPeriod1", DevExpress.XtraPivotGrid.PivotArea.DataArea);
                        pivotField.AreaIndex = 1;
                        pivotField.Name = "fieldTurnoverPeriod1";
                        pivotField.Caption = "Umsatz";
                        pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.CellFormat.FormatString = "f2";
                        pivotField.ValueFormat.FormatString = "f2";

                        this.pivotGridControl1.Fields.Add(pivotField);

                        // Only the resource name, TurnoverPeriod1 and QuantityPeriod1 are excluded
                        // from the hidden-field loop below.
                        this.lstUsedColumns.Add(this.msRessourceNameField);
                        this.lstUsedColumns.Add("TurnoverPeriod1");
                        this.lstUsedColumns.Add("QuantityPeriod1");

                        for (int i = 0; i < mdtRecords.Columns.Count; i++)
                        {
                            if (this.lstUsedColumns.Contains(mdtRecords.Columns[i].ColumnName) == false)
                            {
                                pivotField = new DevExpress.XtraPivotGrid.PivotGridField(mdtRecords.Columns[i].ColumnName, DevExpress.XtraPivotGrid.PivotArea.DataArea);
                                pivotField.AreaIndex = 0;

                                if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.Int32"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Double"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Single")))
                                {
                                    pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;

                                    if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.Double"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Single")))
                                    {
                                        pivotField.CellFormat.FormatString = "f2";
                                        pivotField.ValueFormat.FormatString = "f2";
                                    }
                                }

                                // Date columns here follow the same rules as for unknown tables:
                                // short date format, plus optional year, quarter and month fields
                                // when the setting is on.
                                if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.DateTime"))
                                    || (mdtRecords.Columns[i].DataType == typeof(MySqlDateTime)))
                                {
                                    pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                    pivotField.CellFormat.FormatString = "d";
                                    pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                    pivotField.ValueFormat.FormatString = "d";

                                    if (this.mclsAppSettings.IniValues.Cube_GenerateDateTimeIntervalls == true)
                                    {
                                        DevExpress.XtraPivotGrid.PivotGridField mywidget = new DevExpress.XtraPivotGrid.PivotGridField(mdtRecords.Columns[i].ColumnName, DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                                        mywidget.AreaIndex = 0;
                                        mywidget.Name = "field" + mdtRecords.Columns[i].ColumnName + "_year";
                                        mywidget.Caption = this.mclsAppSettings.Translate(mdtRecords.Columns[i].ColumnName) + " (Jahr)";
                                        mywidget.Visible = false;
                                        mywidget.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateYear;
                                        this.pivotGridControl1.Fields.Add(mywidget);

                                        mywidget = new DevExpress.XtraPivotGrid.PivotGridField(mdtRecords.Columns[i].ColumnName, DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                                        mywidget.AreaIndex = 0;
                                        mywidget.Name = "field" + mdtRecords.Columns[i].ColumnName + "_quarter";
                                        mywidget.Caption = this.mclsAppSettings.Translate(mdtRecords.Columns[i].ColumnName) + " (Quartal)";
                                        mywidget.Visible = false;
                                        mywidget.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateQuarter;
                                        this.pivotGridControl1.Fields.Add(mywidget);

                                        mywidget = new DevExpress.XtraPivotGrid.PivotGridField(mdtRecords.Columns[i].ColumnName, DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                                        mywidget.AreaIndex = 0;
                                        mywidget.Name = "field" + mdtRecords.Columns[i].ColumnName + "_month";
                                        mywidget.Caption = this.mclsAppSettings.Translate(mdtRecords.Columns[i].ColumnName) + " (Monat)";
                                        mywidget.Visible = false;
                                        mywidget.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateMonth;
                                        this.pivotGridControl1.Fields.Add(mywidget);
                                    }
                                }

                                pivotField.Name = "field" + mdtRecords.Columns[i].ColumnName;
                                pivotField.Caption = this.mclsAppSettings.Translate(mdtRecords.Columns[i].ColumnName);
                                pivotField.Visible = false;
                                this.pivotGridControl1.Fields.Add(pivotField);
                            }
                        }
                        break;
                    // Vouchers and cash book share the employee row field and the gross and net
                    // amount fields; only the middle part differs by mType, and the form caption
                    // is changed to match.
                    case AppRoutines.RessourceTemplateType.TypeVouchers:
                    case AppRoutines.RessourceTemplateType.TypeCashBook:

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField(this.msRessourceNameField, DevExpress.XtraPivotGrid.PivotArea.RowArea);
                        pivotField.Name = "fieldEmployee";
                        pivotField.Caption = "Mitarbeiter";
                        pivotField.AreaIndex = 0;

                        pivotField.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.mclsAppSettings.ImageList16, 109);

                        this.pivotGridControl1.Fields.Add(pivotField);
                        this.lstUsedColumns.Add(this.msRessourceNameField);

                        // The template type is checked a second time to pick the fields that
                        // differ between the two cases.
                        if (this.mType == AppRoutines.RessourceTemplateType.TypeVouchers)
                        {
                            this.Text = "Buchungen";

                            #region fields

                            // Vouchers add VAT1 as a row field and DateOfVoucher grouped by month,
                            // quarter and year, without a day level.
                            pivotField = new DevExpress.XtraPivotGrid.PivotGridField("VAT1", DevExpress.XtraPivotGrid.PivotArea.RowArea);
                            pivotField.Name = "fieldVAT1";
                            pivotField.Caption = "Mehrwertsteuer";
                            pivotField.AreaIndex = 0;

                            this.pivotGridControl1.Fields.Add(pivotField);
                            this.lstUsedColumns.Add("VAT1");

                            pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfVoucher", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                            pivotField.Name = "fieldDateOfVoucherMonth";
                            pivotField.AreaIndex = 0;
                            pivotField.Caption = "Monat";
                            pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateMonth;

                            this.pivotGridControl1.Fields.Add(pivotField);

                            pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfVoucher", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                            pivotField.Name = "fieldDateOfVoucherQuarter";
                            pivotField.AreaIndex = 0;
                            pivotField.Caption = "Quartal";
                            pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateQuarter;

                            this.pivotGridControl1.Fields.Add(pivotField);

                            pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfVoucher", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                            pivotField.Name = "fieldDateOfVoucherYear";
                            pivotField.AreaIndex = 0;
                            pivotField.Caption = "Jahr";
                            pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateYear;

                            this.pivotGridControl1.Fields.Add(pivotField);

                            #endregion
                        }
                        else
                        {
                            this.Text = "Kassabuch";

                            #region fields

                            // The cash book adds the payment type as a row field and DateOfPayment
                            // grouped by day, month and year, without a quarter level.
                            pivotField = new DevExpress.XtraPivotGrid.PivotGridField("TypeOfBookingText", DevExpress.XtraPivotGrid.PivotArea.RowArea);
                            pivotField.Name = "fieldTypeOfBookingText";
                            pivotField.Caption = "Zahlungsart";
                            pivotField.AreaIndex = 0;

                            this.pivotGridControl1.Fields.Add(pivotField);
                            this.lstUsedColumns.Add("TypeOfBookingText");

                            pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfPayment", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                            pivotField.Name = "fieldDateOfPayment";
                            pivotField.AreaIndex = 0;
                            pivotField.Caption = "Tag";
                            pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateDay;
                            this.pivotGridControl1.Fields.Add(pivotField);
                            this.lstUsedColumns.Add("DateOfPayment");

                            pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfPayment", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                            pivotField.Name = "fieldDateOfPaymentMonth";
                            pivotField.AreaIndex = 0;
                            pivotField.Caption = "Monat";
                            pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateMonth;

                            this.pivotGridControl1.Fields.Add(pivotField);

                            pivotField = new DevExpress.XtraPivotGrid.PivotGridField("DateOfPayment", DevExpress.XtraPivotGrid.PivotArea.ColumnArea);
                            pivotField.Name = "fieldDateOfPaymentYear";
                            pivotField.AreaIndex = 0;
                            pivotField.Caption = "Jahr";
                            pivotField.GroupInterval = DevExpress.XtraPivotGrid.PivotGroupInterval.DateYear;

                            this.pivotGridControl1.Fields.Add(pivotField);

                            #endregion
                        }
                        #region fields

                        // GrossAmount and NetAmount are shown with two decimals in both cases and
                        // are recorded so the loop below skips them.
                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("GrossAmount", DevExpress.XtraPivotGrid.PivotArea.DataArea);
                        pivotField.AreaIndex = 0;
                        pivotField.Name = "fieldGrossAmount";
                        pivotField.Caption = "Bruttobetrag";
                        pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.CellFormat.FormatString = "f2";
                        pivotField.ValueFormat.FormatString = "f2";

                        this.pivotGridControl1.Fields.Add(pivotField);
                        this.lstUsedColumns.Add("GrossAmount");

                        pivotField = new DevExpress.XtraPivotGrid.PivotGridField("NetAmount", DevExpress.XtraPivotGrid.PivotArea.DataArea);
                        pivotField.AreaIndex = 0;
                        pivotField.Name = "fieldNetAmount";
                        pivotField.Caption = "Nettobetrag";
                        pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        pivotField.CellFormat.FormatString = "f2";
                        pivotField.ValueFormat.FormatString = "f2";

                        this.pivotGridControl1.Fields.Add(pivotField);
                        this.lstUsedColumns.Add("NetAmount");

                        // IdAuto gets no field; it is listed only so the loop below skips it.
                        this.lstUsedColumns.Add("IdAuto");

                        // Remaining columns become hidden data fields; unlike the article and
                        // unknown-table branches, date columns get no date format or interval
                        // fields here.
                        for (int i = 0; i < mdtRecords.Columns.Count; i++)
                        {
                            if (this.lstUsedColumns.Contains(mdtRecords.Columns[i].ColumnName) == false)
                            {
                                pivotField = new DevExpress.XtraPivotGrid.PivotGridField(mdtRecords.Columns[i].ColumnName, DevExpress.XtraPivotGrid.PivotArea.DataArea);
                                pivotField.AreaIndex = 0;

                                if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.Int32"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Double"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Single")))
                                {
                                    pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                                    pivotField.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;

                                    if ((mdtRecords.Columns[i].DataType == System.Type.GetType("System.Double"))
                                    || (mdtRecords.Columns[i].DataType == System.Type.GetType("System.Single")))
                                    {
                                        pivotField.CellFormat.FormatString = "f2";
                                        pivotField.ValueFormat.FormatString = "f2";
                                    }
                                }

                                pivotField.Name = "field" + mdtRecords.Columns[i].ColumnName;
                                pivotField.Caption = this.mclsAppSettings.Translate(mdtRecords.Columns[i].ColumnName);
                                pivotField.Visible = false;
                                this.pivotGridControl1.Fields.Add(pivotField);
                            }
                        }
                        #endregion
                        break;


                }

                // Binding happens after all fields exist and before EndUpdate, so the first
                // calculation uses the complete field set.
                this.pivotGridControl1.DataSource = this.mdtRecords;
                this.pivotGridControl1.EndUpdate();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        #endregion


    }
}
