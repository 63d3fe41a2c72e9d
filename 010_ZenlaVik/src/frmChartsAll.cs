/*
 * Draws a grouped bar chart of any DataTable on a white panel. The constructor chooses the label
 * column and the numeric series columns. The Paint handler scales every value onto one shared
 * vertical axis that always contains zero, then draws the axes, the bars and a legend to the
 * right. The panel repaints on each resize, so the layout always follows the current size.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik
{
    /// <summary>
    /// Bar chart of a table: one group of bars per row (labelled by the first text column), one bar
    /// per decimal/double column (a series, e.g. the years of the sales info), with a legend.
    /// </summary>
    public class frmChartsAll : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Series colours by position; series beyond the sixth reuse them in the same order.
        /// </summary>
        private static readonly Color[] cColors = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Gray };
        private readonly DataTable mdtbl;
        private readonly List<DataColumn> mSeries = new List<DataColumn>();
        private DataColumn mLabel;
        private Panel pnlChart;

        public frmChartsAll(AppSettings clsAppSettings, DataTable dtbl)
        {
            mdtbl = dtbl;
            foreach (DataColumn c in dtbl.Columns)
            {
                // Only the first string column labels the rows; later string columns and columns
                // of other types, such as int, are ignored.
                if (c.DataType == typeof(string)) { if (mLabel == null) mLabel = c; }
                else if (c.DataType == typeof(decimal) || c.DataType == typeof(double) || c.DataType == typeof(float)) mSeries.Add(c);
            }
            pnlChart = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
            pnlChart.Paint += pnlChart_Paint;
            pnlChart.Resize += (s, e) => pnlChart.Invalidate();
            Controls.Add(pnlChart);
            ClientSize = new Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;
            Name = "frmChartsAll";
            Text = "Diagramm";
            clsAppSettings.SetupForm(this);
        }

        private void pnlChart_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The plot area leaves 60 px on the left for axis labels, 20 at the top, 140 on the
            // right for the legend and 40 below for row labels.
            Rectangle rc = new Rectangle(60, 20, pnlChart.Width - 200, pnlChart.Height - 60);
            // Nothing is drawn without series or rows, or when the panel is too small to leave a
            // positive plot area.
            if (mSeries.Count == 0 || mdtbl.Rows.Count == 0 || rc.Width <= 0 || rc.Height <= 0) return;
            // Both bounds start at zero, so the range always includes zero: values 5 and 20 give 0
            // to 20, and values -3 and 8 give -3 to 8.
            double dMax = 0, dMin = 0;
            foreach (DataRow r in mdtbl.Rows)
                foreach (DataColumn c in mSeries)
                {
                    double d = DataHandler.CDouble(r[c]);
                    dMax = Math.Max(dMax, d);
                    dMin = Math.Min(dMin, d);
                }
            // Equal bounds occur only when all values are zero; widening the range by 1 keeps the
            // scaling from dividing by zero.
            if (dMax == dMin) dMax = dMin + 1;
            // Maps dMin to rc.Bottom and dMax to rc.Top. With a range of 0 to 20 and a height of
            // 400, the value 5 lands 100 px above the bottom.
            Func<double, float> y = d => (float)(rc.Bottom - (d - dMin) / (dMax - dMin) * rc.Height);
            using (Font f = new Font(Font.FontFamily, 8f))
            {
                g.DrawLine(Pens.Black, rc.Left, rc.Top, rc.Left, rc.Bottom);
                g.DrawLine(Pens.Black, rc.Left, y(0), rc.Right, y(0));
                // Five axis labels are spaced evenly from dMin to dMax, each lifted 6 px so it
                // sits near its value.
                for (int i = 0; i <= 4; i++)
                {
                    double d = dMin + (dMax - dMin) * i / 4;
                    g.DrawString(d.ToString("#,##0"), f, Brushes.Black, 2, y(d) - 6);
                }
                // Each row gets an equal share of the width, and 80% of that share is split among
                // the series. For example, a width of 600 with 3 rows and 2 series gives groups of
                // 200 and bars of 80.
                float fGroup = (float)rc.Width / mdtbl.Rows.Count, fBar = fGroup * 0.8f / mSeries.Count;
                for (int i = 0; i < mdtbl.Rows.Count; i++)
                {
                    float x = rc.Left + i * fGroup + fGroup * 0.1f;
                    for (int s = 0; s < mSeries.Count; s++)
                    {
                        double d = DataHandler.CDouble(mdtbl.Rows[i][mSeries[s]]);
                        // Bars span from the value to the zero line, so negative values hang below
                        // it; the minimum of 1 px keeps tiny values visible.
                        float y1 = Math.Min(y(d), y(0)), y2 = Math.Max(y(d), y(0));
                        using (Brush b = new SolidBrush(cColors[s % cColors.Length]))
                            g.FillRectangle(b, x + s * fBar, y1, Math.Max(1f, fBar - 1), Math.Max(1f, y2 - y1));
                    }
                    // Without a string column, rows are labelled 1, 2, 3 and so on.
                    string sLabel = mLabel == null ? (i + 1).ToString() : DataHandler.CString(mdtbl.Rows[i][mLabel]);
                    g.DrawString(sLabel, f, Brushes.Black, new RectangleF(rc.Left + i * fGroup, rc.Bottom + 4, fGroup, 30), new StringFormat { Alignment = StringAlignment.Center });
                }
                for (int s = 0; s < mSeries.Count; s++)
                {
                    using (Brush b = new SolidBrush(cColors[s % cColors.Length]))
                        g.FillRectangle(b, rc.Right + 20, rc.Top + s * 20, 12, 12);
                    // The legend shows each column's Caption, which DataColumn falls back to
                    // ColumnName when no caption is set.
                    g.DrawString(mSeries[s].Caption, f, Brushes.Black, rc.Right + 36, rc.Top + s * 20);
                }
            }
        }
    }
}
