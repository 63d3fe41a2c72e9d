using DevExpress.XtraCharts;

namespace ZenlaVik
{
    public partial class AppRoutines
    {
        /// <summary>
        /// Loads the payment slip into the document; an image already made for the document is used again.
        /// </summary>
        public static void RefreshPaymentImage(object textControl, ZenlaVik.Tables.DocsMerchandise clsDocs, double dblAmount, float fScaleFactor)
        {
            RefreshPaymentImage(textControl, clsDocs, dblAmount, fScaleFactor, false);
        }

        /// <summary>
        /// Restores a grid's layout from the file without asking for one.
        /// </summary>
        public static void RestoreGridLayout(DevExpress.XtraGrid.GridControl ctlX, string Path)
        {
            RestoreGridLayout(ctlX, Path, false);
        }

        /// <summary>
        /// The label of the X axis of a chart's diagram (2D or 3D); null for a diagram without axes.
        /// </summary>
        public static AxisLabel GetAxisLabel(Diagram diagram)
        {
            if (diagram is XYDiagram)
                return ((XYDiagram)diagram).AxisX.Label;
            if (diagram is XYDiagram3D)
                return ((XYDiagram3D)diagram).AxisX.Label;
            return null;
        }
    }
}
