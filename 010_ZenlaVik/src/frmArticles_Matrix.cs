/*
 * Shows a matrix read from the Articles object in a banded grid. A row whose Description equals
 * "Gesamt" is highlighted as the total row, and the other cells are painted as horizontal gradient
 * bars scaled against it. On load, LoadDatas fetches a DataTable chosen by the two radio groups,
 * SetupGrid builds one grid column per table column, and the table is then bound to the grid.
 * Changing either radio group reloads and rebinds the data but keeps the columns built at load.
 * Cell painting reads the bound table back from grdRecords.DataSource to find the total row for
 * each column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

using AlneZo;
using SDDataHandler;
using ZallaFen.Tables;
using ZallaFen.OpenStreetMap;
using CalvoLia;
using ZallaFen;
using ZenlaVik.Tables;




namespace ZenlaVik
{
    public class frmArticles_Matrix : DevExpress.XtraEditors.XtraForm
    {
        #region Declarations

        /// <summary>
        /// Used for form setup, exception display, the layout file path and user id, and to save
        /// form values again in Dispose.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Supplies both the matrix data and the window title; the Load handler checks its
        /// IsNothing flag.
        /// </summary>
        private ZenlaVik.Tables.Articles mclsArticles;

        /// <summary>
        /// Holds the table last returned by ArticlesUsedMatrix; SetupGrid derives columns from it
        /// and every reload replaces it before it is rebound.
        /// </summary>
        private DataTable dtRecords;

        private DevExpress.XtraEditors.PanelControl panelDatas;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private DevExpress.XtraEditors.RadioGroup radioGroupKind;
        private DevExpress.XtraEditors.RadioGroup radioGroupSource;
        private System.ComponentModel.IContainer components;

        #endregion
        #region Constructor

        /// <summary>
        /// SetFormValues runs before InitializeComponent and SetupForm after it, so the second call
        /// sees the created controls.
        /// </summary>
        public frmArticles_Matrix(AppSettings clsAppSettings, ZenlaVik.Tables.Articles clsArticles)
        {
            mclsAppSettings = clsAppSettings;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);

            this.mclsArticles = clsArticles;
        }

        #endregion
        #region Properties

        #endregion
        #region Control -> get

        private bool IsModified
        {
            get { return ScreenHandler.IsModified(this); }
        }


        #endregion

        #region Routines

        //Change Appearance on Titlebar
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }


        /// <summary>
        /// Returns true on every path, because the try block contains nothing but the return.
        /// </summary>
        private bool CancelEdit()
        {
            bool functionReturnValue = true;

            try
            {
                return functionReturnValue;
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
                return functionReturnValue;
            }

        }


        protected override void Dispose(bool disposing  )
        {
            // Form values are written back before the components are released, on every Dispose
            // call whether disposing is true or false.
            this.mclsAppSettings.SetIniFormValues(this);
            // The non-short-circuit & evaluates both bool operands; neither has side effects, so
            // the result matches &&.
            if ((disposing & (this.components != null)))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing );
        }


        private void SetupGrid()
        {
            try
            {
                // Clearing the band and view first means a repeated call rebuilds the column set
                // instead of appending to it.
                gridBand1.Columns.Clear();
                GridView1.Columns.Clear();

                if (dtRecords != null)
                {

                    BandedGridColumn col;
                    for (int i = 0; i < dtRecords.Columns.Count; i++)
                    {
                        // The Description column is the row label, captioned "Monat" and 60 wide;
                        // it is also the column the total-row condition tests.
                        if (dtRecords.Columns[i].ColumnName == "Description")
                        {
                            col = AppRoutines.GetDefaultColumn("Description", "Monat", true, 60, false);
                            SDGridHelper.AddGridColumn(GridView1, gridBand1, col);

                            // With ApplyToRow, the whole row whose Description equals "Gesamt"
                            // turns light gray and bold. CalculateBar uses the same row as its
                            // scale.
                            StyleFormatCondition frmCondition = new StyleFormatCondition();

                            frmCondition.Tag = "frmArticles_Matrix_Total";
                            frmCondition.Appearance.BackColor = Color.LightGray;
                            frmCondition.Appearance.Font = new System.Drawing.Font(frmCondition.Appearance.Font, FontStyle.Bold);
                            frmCondition.Appearance.Options.UseBackColor = true;
                            frmCondition.Appearance.Options.UseFont = true;
                            frmCondition.ApplyToRow = true;
                            frmCondition.Column = col;
                            frmCondition.Condition = FormatConditionEnum.Equal;
                            frmCondition.Value1 = "Gesamt";
                            GridView1.FormatConditions.Add(frmCondition);
                        }
                        else
                        {
                            //Monatswerte
                            col = AppRoutines.GetDefaultColumn(dtRecords.Columns[i].ColumnName, dtRecords.Columns[i].ColumnName.Substring(4),  true, 40, false);
                            col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            // Values show with two fixed decimals, and their headers are
                            // right-aligned to match the right-aligned value text that DrawBar
                            // paints.
                            col.DisplayFormat.FormatString = "f2";

                            col.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            col.AppearanceHeader.Options.UseTextOptions = true;
                            SDGridHelper.AddGridColumn(GridView1, gridBand1, col);
                        }
                    }

                }


                // This runs after the columns exist so a saved layout can apply to them. An
                // example path is AppPath\Layout\grdRecords_frmArticles_Matrix_<UserId>.xml.
                if (this.mclsAppSettings.IniValues.ReloadGridLayoutAutomatically == true)
                {
                    string strLayoutFile = AppSettings.AppPath + "\\Layout\\" + grdRecords.Name + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(grdRecords, strLayoutFile,  false);
                }


            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Returns a fraction in [-1, 1], the cell value divided by the "Gesamt" row's value in the
        /// same column. For example, 25 of 100 gives 0.25, 150 of 100 is clamped to 1, and any
        /// nonzero value over a zero total gives 1. A cell value of 0 returns 0 without any lookup.
        /// </summary>
        private double CalculateBar(System.Drawing.Rectangle rectangle, int rowHandle, GridColumn col, double cellValue, Graphics graphics, Font font)
        {
            double percentage = 0;

            int barSpace = rectangle.Width;

            if (cellValue != 0)
            {
                // The total row is searched again for every painted cell. If no "Gesamt" row
                // exists, Rows[0] throws, and the exception reaches DrawBar's catch.
                double max = DataHandler.CDouble(SDTableHelper.Select(this.grdRecords.DataSource as DataTable, "Description='Gesamt'").Rows[0][col.FieldName]);
                if (max == 0)
                { percentage = 1; }
                else
                { percentage = cellValue / max; }

                if (percentage > 1)
                { percentage = 1; }
                else
                { if (percentage < -1) percentage = -1; }


            }

            return percentage;


        }


        /// <summary>
        /// Returns true only when a bar and its text were painted. CustomDrawCell passes that to
        /// e.Handled, so zero-valued cells fall back to the grid's default drawing.
        /// </summary>
        private bool DrawBar(System.Drawing.Rectangle rectangle, int rowHandle, GridColumn col, double dblValue, Graphics graphics, Font font)
        {
            bool functionReturnValue = false;

            try
            {
                double procent = CalculateBar(rectangle, rowHandle, col, dblValue, graphics, font);

                if (procent != 0)
                {

                    // The fraction scales the cell width, so 0.25 in a 40-pixel cell gives 10
                    // pixels. A result that rounds to 0 is raised to 1 so a tiny nonzero value
                    // still shows a mark.
                    int barWidth = DataHandler.CInt(rectangle.Width * procent);
                    if (barWidth == 0) barWidth = 1;

                    SolidBrush fillBrush = new SolidBrush(Color.Black);

                    string s = dblValue.ToString("0.00");


                    // The measured text width right-aligns the number: it is drawn starting at the
                    // cell's right edge minus that width.
                    int stringWidth = (int)graphics.MeasureString(s, font).Width;

                    Rectangle rect;
                    LinearGradientBrush lgBrush = null;

                    //falls Balken nach unten läuft als negative Rechteckzahl und neues Rechteck übergeben
                    if (dblValue > 0)
                    {
                        rect = new Rectangle(rectangle.Location, new System.Drawing.Size(barWidth, rectangle.Height));
                        lgBrush = new LinearGradientBrush(rect, AppSettings.mColorGridPercentagePositive, AppSettings.mColorGridPercentagePositive2, LinearGradientMode.Horizontal);

                    }
                    else
                    {
                        rect = new Rectangle(rectangle.Location, new Size(DataHandler.CInt( DataHandler.NegateValue(barWidth)) * -1, rectangle.Height));
                        lgBrush = new LinearGradientBrush(rect, AppSettings.mColorGridPercentageNegative, AppSettings.mColorGridPercentageNegative2, LinearGradientMode.Horizontal);

                    }

                    lgBrush.GammaCorrection = true;

                    graphics.FillRectangle(lgBrush, rect);
                    graphics.DrawString(s, font, fillBrush, new Point(rectangle.Location.X + rectangle.Width - stringWidth, rectangle.Location.Y));

                    fillBrush.Dispose();
                    lgBrush.Dispose();

                    functionReturnValue = true;
                }


                return functionReturnValue;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return functionReturnValue;
            }


        }

        /// <summary>
        /// A Kind value of 1 sets blnBedarf and a Source value of 1 clears blnDokument; every other
        /// value keeps the defaults, false and true. If the call throws, the error is shown and
        /// dtRecords keeps its previous table.
        /// </summary>
        private void LoadDatas()
        {
            try
            {
                bool blnBedarf = false;
                if (DataHandler.CInt(radioGroupKind.EditValue) == 1)
                { blnBedarf = true; }


                bool blnDokument = true;
                if (DataHandler.CInt(radioGroupSource.EditValue) == 1)
                { blnDokument = false; }

                dtRecords = this.mclsArticles.ArticlesUsedMatrix( blnBedarf,  blnDokument);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region Events

       


        #region Standard -> e.g. Form_Load, Close

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.panelDatas = new DevExpress.XtraEditors.PanelControl();
            this.radioGroupSource = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupKind = new DevExpress.XtraEditors.RadioGroup();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            ((System.ComponentModel.ISupportInitialize)(this.panelDatas)).BeginInit();
            this.panelDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupKind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDatas
            // 
            this.panelDatas.Controls.Add(this.radioGroupSource);
            this.panelDatas.Controls.Add(this.radioGroupKind);
            this.panelDatas.Controls.Add(this.grdRecords);
            this.panelDatas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDatas.Location = new System.Drawing.Point(0, 0);
            this.panelDatas.Name = "panelDatas";
            this.panelDatas.Size = new System.Drawing.Size(406, 388);
            this.panelDatas.TabIndex = 13;
            // 
            // radioGroupSource
            // 
            this.radioGroupSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupSource.EditValue = 0;
            this.radioGroupSource.Location = new System.Drawing.Point(5, 34);
            this.radioGroupSource.Name = "radioGroupSource";
            this.radioGroupSource.Properties.Appearance.Options.UseFont = true;
            this.radioGroupSource.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  nach Dokumenten"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  nach Bewegungen")});
            this.radioGroupSource.Size = new System.Drawing.Size(396, 26);
            superToolTip1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.False;
            toolTipTitleItem1.Text = "nach Dokumenten: \r\nbei Verkauf (Rechnung, Gutschrift, Barverkauf)\r\nbei Einkauf (Ein" +
    "gangsrechnung)\r\n\r\n";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "nach Bewegungen:\r\nbei Verkauf Artikelbewegungen (Lieferschein, Barverkauf)\r\nbei Ein" +
    "kauf Artikelbewegungen (Eingangslieferschein) ";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.radioGroupSource.SuperTip = superToolTip1;
            this.radioGroupSource.TabIndex = 15;
            this.radioGroupSource.TabStop = false;
            this.radioGroupSource.SelectedIndexChanged += new System.EventHandler(this.radioGroupSource_SelectedIndexChanged);
            // 
            // radioGroupKind
            // 
            this.radioGroupKind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupKind.EditValue = 0;
            this.radioGroupKind.Location = new System.Drawing.Point(5, 5);
            this.radioGroupKind.Name = "radioGroupKind";
            this.radioGroupKind.Properties.Appearance.Options.UseFont = true;
            this.radioGroupKind.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Verkauf / Verbrauch"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Einkauf / Bedarf")});
            this.radioGroupKind.Size = new System.Drawing.Size(396, 26);
            this.radioGroupKind.TabIndex = 14;
            this.radioGroupKind.TabStop = false;
            this.radioGroupKind.SelectedIndexChanged += new System.EventHandler(this.radioGroupKind_SelectedIndexChanged);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(5, 63);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(396, 320);
            this.grdRecords.TabIndex = 13;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            // 
            // GridView1
            // 
            this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridView1_CustomDrawCell);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "gridBand1";
            this.gridBand1.Name = "gridBand1";
            // 
            // frmArticles_Matrix
            // 
            this.Appearance.Options.UseFont = true;
            this.ClientSize = new System.Drawing.Size(406, 388);
            this.Controls.Add(this.panelDatas);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmArticles_Matrix";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Artikelmatrix";
            this.Load += new System.EventHandler(this.frmArticles_Matrix_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArticle_Matrix_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.panelDatas)).EndInit();
            this.panelDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupKind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);

        }
        private void frmArticles_Matrix_Load(object sender, EventArgs e)
        {
            try
            {

                // SetupForm already ran in the constructor; this repeats it once the form is about
                // to be shown.
                mclsAppSettings.SetupForm(this);

                if ((mclsArticles.IsNothing))
                {
                    this.Close();
                }

                LoadDatas();

                // The title appends the article's first description line to the fixed caption.
                this.Text = "Artikelmatrix - " + DataHandler.CString( mclsArticles.DescriptionLine1);

                this.grdRecords.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true); ;

                

                // SetupGrid must run before binding, because it builds the columns from dtRecords,
                // which LoadDatas has just filled.
                SetupGrid();

                grdRecords.DataSource = dtRecords;

                mclsAppSettings.IndivAfterOpen(this, true);

                

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        private void frmArticle_Matrix_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "artikelmatrix.htm" );
            hlpevent.Handled = true;
        }

        /// <summary>
        /// The radio handlers only reload and rebind. The columns built at load stay, so a table
        /// with a different column set would not get matching columns.
        /// </summary>
        private void radioGroupKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {

                LoadDatas();
                grdRecords.DataSource = dtRecords;

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }
        private void radioGroupSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                LoadDatas();
                grdRecords.DataSource = dtRecords;

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        #endregion

        #region Buttons

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }




        #endregion

        #region Grid



        /// <summary>
        /// Bars are drawn in every column except Description, and only for row handles below 12.
        /// That covers the first twelve data rows and any negative handle; cells in later rows use
        /// the grid's default drawing.
        /// </summary>
        private void GridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName != "Description")
            {
                if (e.RowHandle < 12)
                { e.Handled = DrawBar(e.Bounds, e.RowHandle, e.Column, DataHandler.CDouble(e.CellValue), e.Graphics, e.Appearance.Font); }
            }

        }

        #endregion

        #endregion

    }
}
