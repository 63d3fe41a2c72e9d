/*
 * Draws a row of boxes, one for each row of the passed table, in the table's own row order, with
 * an arrow from each box to the next. Each box shows DocText, IdDoc, DocDate and Subject. The
 * constructor only sizes the scroll area and the window from the row count, and the panel's paint
 * handler does all the drawing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik
{
    /// <summary>
    /// The history of a document as a chain: one box per document of DocsHistoryTable (IdDocType,
    /// IdDoc, DocDate, DocText, Subject) in date order, joined by arrows (offer, order, delivery,
    /// invoice, ...).
    /// </summary>
    public class frmChartsDocument : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Layout is in pixels. Box i starts at x = cGap + i * (cBoxWidth + cGap), so boxes sit at
        /// 40, 250 and 460, and the arrows fill the 40-pixel gaps.
        /// </summary>
        private const int cBoxWidth = 170, cBoxHeight = 70, cGap = 40;
        private readonly DataTable mdtbl;
        private Panel pnlChart;

        public frmChartsDocument(AppSettings clsAppSettings, DataTable dtbl)
        {
            mdtbl = dtbl ?? new DataTable();
            pnlChart = new Panel { Dock = DockStyle.Fill, BackColor = Color.White, AutoScroll = true };
            pnlChart.Paint += pnlChart_Paint;
            pnlChart.AutoScrollMinSize = new Size(cGap + mdtbl.Rows.Count * (cBoxWidth + cGap), cBoxHeight + 2 * cGap);
            Controls.Add(pnlChart);
            // Window width follows the content but stays between 400 and 1000. Three rows give 40
            // + 3 * 210 = 670, no rows give 40 and so 400, and five rows give 1090 and so 1000
            // with a scroll bar.
            ClientSize = new Size(Math.Min(1000, Math.Max(400, pnlChart.AutoScrollMinSize.Width)), 200);
            StartPosition = FormStartPosition.CenterParent;
            Name = "frmChartsDocument";
            Text = "Belegverlauf";
            clsAppSettings.SetupForm(this);
        }

        private void pnlChart_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Shifts drawing by the scroll offset so the boxes move with the scroll bars.
            g.TranslateTransform(pnlChart.AutoScrollPosition.X, pnlChart.AutoScrollPosition.Y);
            if (mdtbl.Rows.Count == 0)
            {
                g.DrawString("Keine Belege vorhanden", Font, Brushes.Gray, cGap, cGap);
                return;
            }
            using (Pen pen = new Pen(Color.SteelBlue, 2) { CustomEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(5, 5) })
            {
                for (int i = 0; i < mdtbl.Rows.Count; i++)
                {
                    DataRow row = mdtbl.Rows[i];
                    Rectangle box = new Rectangle(cGap + i * (cBoxWidth + cGap), cGap, cBoxWidth, cBoxHeight);
                    g.FillRectangle(Brushes.AliceBlue, box);
                    g.DrawRectangle(Pens.SteelBlue, box);
                    string text = DataHandler.CString(row["DocText"]) + " " + DataHandler.CString(row["IdDoc"]) + "\n" +
                        DataHandler.CDate(row["DocDate"]).ToString("dd.MM.yyyy") + "\n" + DataHandler.CString(row["Subject"]);
                    g.DrawString(text, Font, Brushes.Black, new RectangleF(box.X + 4, box.Y + 4, box.Width - 8, box.Height - 8));
                    if (i > 0)
                    {
                        // The arrow runs from 2 px right of the previous box to 2 px left of this
                        // one, at half box height (y = 75). The end cap puts the head at this box.
                        g.DrawLine(pen, box.X - cGap + 2, box.Y + cBoxHeight / 2, box.X - 2, box.Y + cBoxHeight / 2);
                    }
                }
            }
        }
    }
}
