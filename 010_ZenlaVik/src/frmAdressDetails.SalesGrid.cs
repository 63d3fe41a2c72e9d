/*
 * Holds part of the address details form: it restores a saved grid layout, maps check editors to
 * numeric values for MySQL, builds a sales grid with one column per year, paints each sales cell
 * as a bar, and reworks the data grid's context menu. SetupGridSales creates the Monthname and
 * Year columns, including the bold "Gesamt" total row. DrawBar asks CalculateBar for a ratio, and
 * CalculateBar reads that total row from grdSales' DataTable by the column's field name. The
 * methods that catch exceptions pass them to the app's exception handler instead of rethrowing, so
 * a failure shows a message and the form stays open.
 */
#region Using Directives
using System;
using System.Data;
using System.Windows.Forms;
using CalvoLia;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZallaFen.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraCharts;
using DevExpress.XtraVerticalGrid;
using System.IO;
using ZallaFen.Properties;
using static ZallaFen.GlobalSettings;
using SDImages;
using ZallaFen.RKSV;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Drawing;
using ZallaFen.Adress;

#endregion

namespace ZenlaVik
{
    /// <summary>
    /// Desciption of frmAdress
    /// </summary>
    public partial class frmAdressDetails : DevExpress.XtraEditors.XtraForm
    {
        #region Private Methods
        /// <summary>
        /// Restore Layout File
        /// </summary>
        private void RestoreLayout()
        {
            try
            {
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    // The file name is built from the grid name, the selected value, the form name
                    // and the user id, so each user keeps a separate layout per selection. For
                    // example, grid grdDatas, selection 3, form frmAdressDetails and user 7 give
                    // AppPath\Layout\grdDatas_3_frmAdressDetails_7.xml.
                    string strLayoutFile = AppSettings.AppPath + "\\Layout\\" + grdDatas.Name + "_" + ZallaFen.DataHandler.CInt(cmbSelection.SelectedValue).ToString() + "_" + grdDatas.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";

                    // If no layout has been saved for this combination, the grid keeps its current
                    // layout and no message is shown.
                    if (!System.IO.File.Exists(strLayoutFile))
                        return;

                    AppRoutines.ReloadGridLayout(grdDatas, mclsAppSettings.UserId, strLayoutFile);
                }
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Extend CheckEdit for MySql-Database
        /// Because MySql stores boolean values as numbers
        /// </summary>
        /// <param name="edit">RepositoryItemCheckEdit</param>
        private void ExtendMySQlCheckEdit(RepositoryItemCheckEdit edit)
        {
            // Only MySQL gets numeric check values; for other databases the editor keeps its
            // defaults.
            if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySql)
            {
                // The ul suffix makes these unsigned 64-bit literals, so the check editor compares
                // cell values against numbers rather than booleans.
                edit.ValueChecked = 1ul;
                edit.ValueUnchecked = 0ul;
            }
        }

        #region Adress CustomDraw

        /// <summary>
        /// Returns the cell value as a fraction of the same column's value in the "Gesamt" row,
        /// kept between -1 and 1. A zero cell returns 0, which tells DrawBar to draw text only.
        /// </summary>
        private double CalculateBar(Rectangle rectangle, int rowHandle, GridColumn col, double cellValue, Graphics graphics, Font font)
        {
            double dblReturn = 0;
            int intWidth = rectangle.Width;

            if (cellValue != 0)
            {
                // This needs at least one row whose Monthname is 'Gesamt' in the grid's DataTable;
                // without one, Rows[0] throws.
                double dblMonthMax = ZallaFen.DataHandler.CDouble(SDTableHelper.Select((DataTable)(grdSales.DataSource), "Monthname='Gesamt'").Rows[0][col.FieldName]);
                if (dblMonthMax == 0)
                {
                    // A zero total would divide by zero, so the bar is drawn at full width
                    // instead.
                    dblReturn = 1;
                }
                else
                {
                    // For example, a cell of 2500 in a column totalling 10000 gives 0.25.
                    dblReturn = cellValue / dblMonthMax;
                }

                // Clamping keeps the bar inside the cell: 12000 against 10000 gives 1.2, which
                // becomes 1, and -500 against 100 gives -5, which becomes -1.
                if (dblReturn > 1)
                    dblReturn = 1;
                if (dblReturn < -1)
                    dblReturn = -1;

            }

            return dblReturn;
        }

        /// <summary>
        /// Fills a gradient bar from the cell's left edge, sized by CalculateBar's ratio, then
        /// draws the value as currency against the right edge. The result is true on every path,
        /// including after an exception has been shown.
        /// </summary>
        private bool DrawBar(Rectangle rectangle, int rowHandle, GridColumn col, double dblValue, Graphics graphics, Font font)
        {
            bool blnReturn = true;
            try
            {
                double dblValueMax = CalculateBar(rectangle, rowHandle, col, dblValue, graphics, font);

                SolidBrush sb = new SolidBrush(Color.Black);
                // "C2" formats currency with two decimals in the current culture.
                string strText = dblValue.ToString("C2");
                // The text width is measured so the string can end exactly at the cell's right
                // edge.
                int intTextWidth = (int)graphics.MeasureString(strText, font).Width;

                if (dblValueMax != 0)
                {
                    // The width is the cell width times the ratio; for example, 200 px at 0.25
                    // gives about 50 px. A width of 0 is raised to 1 so that tiny nonzero values
                    // still show a mark.
                    int intPercentWidth = ZallaFen.DataHandler.CInt(rectangle.Width * dblValueMax);
                    if (intPercentWidth == 0)
                        intPercentWidth = 1;

                    Rectangle rb;
                    System.Drawing.Drawing2D.LinearGradientBrush brush = null;

                    // positive Values Gradient
                    if (dblValue > 0)
                    {
                        // The bar always starts at the cell's left edge, whatever the value.
                        rb = new Rectangle(rectangle.Location, new Size(intPercentWidth, rectangle.Height));
                        brush = new System.Drawing.Drawing2D.LinearGradientBrush(rb, AppSettings.mColorGridPercentagePositive, AppSettings.mColorGridPercentagePositive2, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                    }
                    else
                    {
                        // This branch is reached only for negative values, because a zero value
                        // gives a ratio of 0 and skips the bar entirely.
                        rb = new Rectangle(rectangle.Location, new Size(ZallaFen.DataHandler.CInt(ZallaFen.DataHandler.NegateValue(intPercentWidth)) * -1, rectangle.Height));
                        brush = new System.Drawing.Drawing2D.LinearGradientBrush(rb, AppSettings.mColorGridPercentageNegative, AppSettings.mColorGridPercentageNegative2, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
                    }

                    // GammaCorrection gives a more even-looking color transition across the
                    // gradient.
                    brush.GammaCorrection = true;

                    graphics.FillRectangle(brush, rb);
                    // The text is drawn after the fill so it lies on top of the bar.
                    graphics.DrawString(strText, font, sb, new Point(rectangle.Location.X + rectangle.Width - intTextWidth, rectangle.Location.Y));
                    sb.Dispose();
                    brush.Dispose();
                }
                else
                {
                    // A zero ratio gets the right-aligned text with no bar.
                    graphics.DrawString(strText, font, sb, new Point(rectangle.Location.X + rectangle.Width - intTextWidth, rectangle.Location.Y));
                }

                sb.Dispose();
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }

            return blnReturn;
        }

        /// <summary>
        /// Rebuilds the sales view as one hidden-caption band holding a month column and between 2
        /// and 5 year columns. The last year column is captioned with iYear.
        /// </summary>
        private void SetupGridSales(int iYear)
        {
            try
            {
                SDGridBand gridBand1 = new SDGridBand();
                gridBand1.Caption = "Umsatz";
                gridBand1.Name = "gridBand1";
                gridBand1.OptionsBand.ShowCaption = false;

                // The band, bands and columns are cleared first, so calling this again replaces
                // the columns instead of appending to them.
                gridBand1.Columns.Clear();
                GridViewSales.Bands.Clear();
                GridViewSales.Columns.Clear();

                BandedGridColumn col;

                //fixed Column
                col = AppRoutines.GetDefaultColumn("Monthname", "Monat", true, 200, false);
                SDGridHelper.AddGridColumn(GridViewSales, gridBand1, col);

                // Rows whose Monthname equals "Gesamt" are drawn bold on light gray. This is the
                // same row that CalculateBar uses as the column maximum.
                DevExpress.XtraGrid.StyleFormatCondition conditionGesamtuml = new DevExpress.XtraGrid.StyleFormatCondition();
                conditionGesamtuml.Tag = "frmAdressDetail_Sales_Total";
                conditionGesamtuml.Appearance.BackColor = Color.LightGray;
                conditionGesamtuml.Appearance.Font = new Font(conditionGesamtuml.Appearance.Font, System.Drawing.FontStyle.Bold); ;
                conditionGesamtuml.Appearance.Options.UseBackColor = true;
                conditionGesamtuml.Appearance.Options.UseFont = true;
                conditionGesamtuml.ApplyToRow = true;
                conditionGesamtuml.Column = col;
                conditionGesamtuml.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                conditionGesamtuml.Value1 = "Gesamt";

                this.GridViewSales.FormatConditions.Add(conditionGesamtuml);

                // An ini value outside the range 2 to 5 falls back to 2: for example, 7 becomes 2,
                // while 4 stays 4.
                int intYearsCount = mclsAppSettings.IniValues.Adress_InfoCenterYearsCount;
                if (intYearsCount > 5 || intYearsCount < 2)
                    intYearsCount = 2;

                //load Years
                for (int i = 0; i < intYearsCount; i++)
                {
                    // Field names run Year0 to Year(n-1) and captions run up to iYear. With n = 3,
                    // column i = 0 is captioned iYear-2 and i = 2 is captioned iYear.
                    col = AppRoutines.GetDefaultColumn("Year" + i.ToString(), (iYear - (intYearsCount - i - 1)).ToString(), true, 120, false);
                    col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    col.AppearanceCell.Options.UseTextOptions = true;
                    col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    col.DisplayFormat.FormatString = "c2";
                    SDGridHelper.AddGridColumn(GridViewSales, gridBand1, col);
                }

                // The band is added to the view only after all its columns have been placed in it.
                GridViewSales.Bands.Add(gridBand1);
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        /// <summary>
        /// Needs a ContextMenuStrip on grdDatas with items named SaveLayout, DeleteLayout and
        /// RestoreLayout, or the lookups fail into the exception handler. Each call inserts the new
        /// items and subscribes the Opening handler again, so it is meant to run once per grid.
        /// </summary>
        private void CorrectContextMenue()
        {
            try
            {
                System.Windows.Forms.ContextMenuStrip strip = grdDatas.ContextMenuStrip;

                //Re-implement contextmenu Clicks
                strip.Items["SaveLayout"].Click -= mclsAppSettings.ToolStripMenuItem_Click;
                // The shared handler is removed before the form's own handler is added, so a click
                // runs only this form's layout logic.
                strip.Items["SaveLayout"].Click += new EventHandler(saveLayoutItem_Click);

                strip.Items["DeleteLayout"].Click -= mclsAppSettings.ToolStripMenuItem_Click;
                strip.Items["DeleteLayout"].Click += new EventHandler(deleteLayoutItem_Click);

                strip.Items["RestoreLayout"].Click -= mclsAppSettings.ToolStripMenuItem_Click;
                strip.Items["RestoreLayout"].Click += new EventHandler(restoreLayoutItem_Click);

                strip.Opening += new System.ComponentModel.CancelEventHandler(strip_Opening);

                //new menuitem update View
                System.Windows.Forms.ToolStripMenuItem tsmiRefreshGrid = new System.Windows.Forms.ToolStripMenuItem();
                tsmiRefreshGrid.Name = "mnu_Refresh";
                tsmiRefreshGrid.Text = "Ansicht aktualisieren";
                tsmiRefreshGrid.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 46);
                tsmiRefreshGrid.Click += new EventHandler(mnu_Refresh_Click);
                // Inserting at index 0 puts the refresh item at the top, above the items the strip
                // already had.
                strip.Items.Insert(0, tsmiRefreshGrid);

                //new Seperator
                System.Windows.Forms.ToolStripSeparator tsSeperatorRefreshGrid = new System.Windows.Forms.ToolStripSeparator();
                tsSeperatorRefreshGrid.Name = "Seperator1";
                // The separator goes at index 1, directly below the refresh item.
                strip.Items.Insert(1, tsSeperatorRefreshGrid);

                //DMS if Installed
                if (mclsAppSettings.IsDMSModulInstalled)
                {
                    System.Windows.Forms.ToolStripMenuItem tsmiDMSAttachment = new System.Windows.Forms.ToolStripMenuItem();
                    tsmiDMSAttachment.Name = "mnu_ShowAttachment_Details";
                    tsmiDMSAttachment.Text = "DMS - Dateianhang";
                    tsmiDMSAttachment.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 128);
                    tsmiDMSAttachment.Click += new EventHandler(mnu_ShowAttachment_Details_Click);
                    // The DMS items take indexes 2 and 3 and their separator takes 4. The
                    // resulting order is: refresh, separator, the two DMS items, separator, then
                    // the original items.
                    strip.Items.Insert(2, tsmiDMSAttachment);

                    tsmiDMSAttachment = new System.Windows.Forms.ToolStripMenuItem();
                    tsmiDMSAttachment.Name = "mnu_FreeAttachment";
                    tsmiDMSAttachment.Text = "Datei freigeben";
                    tsmiDMSAttachment.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 36);
                    tsmiDMSAttachment.Click += new EventHandler(mnu_FreeAttachment_Click);
                    strip.Items.Insert(3, tsmiDMSAttachment);

                    tsSeperatorRefreshGrid = new System.Windows.Forms.ToolStripSeparator();
                    tsSeperatorRefreshGrid.Name = "Seperator2";
                    strip.Items.Insert(4, tsSeperatorRefreshGrid);

                }
            }
            catch (Exception e)
            {
                mclsAppSettings.ExHandler.ShowException(e);
            }
        }

        #endregion

        #endregion

    }
}
