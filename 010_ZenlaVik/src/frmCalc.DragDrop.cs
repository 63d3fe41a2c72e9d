using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenlaVik
{
    public partial class frmCalc : XtraForm
    {
        #region drag & drop events
        /// <summary>
        /// Drag & Drop event
        /// </summary>
        private void grdPos_DragDrop(object sender, DragEventArgs e)
        {
            if (boCanDragDrop == true)
            {
                // Locate the source and destination for this operation.
                GridHitInfo hitInfo = GridView1.CalcHitInfo(grdPos.PointToClient(new Point(e.X, e.Y)));

                // Get the drag object routed out in DragOver event
                int sourceRow = GetDragObject(sender, e.Data);

                // no drag object found
                if (sourceRow < 0)
                {
                    return;
                }

                // A drop outside a data row, such as on the empty area below the rows, does not
                // move anything.
                if (hitInfo.InRow == true)
                {
                    int targetRow = hitInfo.RowHandle;
                    DataRow sourceRowData = GridView1.GetRow(sourceRow) as DataRow;
                    // we don't do anything if we drag to the same place
                    if (targetRow != sourceRow)
                    {
                        // Copy the source row datas to the target row
                        DataRow drSource = mdtblPos.Rows[sourceRow];
                        // ItemArray copies all field values into a detached row. The original row
                        // can then be removed without losing its data.
                        DataRow drNewRow = mdtblPos.NewRow();
                        drNewRow.ItemArray = drSource.ItemArray;

                        String ParentPosType = drNewRow["PosType"].ToString();

                        // Delete original source rows
                        mdtblPos.Rows.Remove(drSource);

                        // InsertAt uses the target handle as a table index after the source row
                        // has been removed. When moving down, every row below the source has
                        // shifted up one, so the row lands where the target row used to sit.
                        mdtblPos.Rows.InsertAt(drNewRow, targetRow);

                        // recalc the Nr....
                        if (targetRow > 0)
                        {
                            // Only text (T) and sub-item (A) lines are re-indented. A text line,
                            // or a sub-item below another sub-item, takes the indent of the line
                            // above. A sub-item below any other type is indented one deeper than
                            // that line, e.g. 2 above gives 3.
                            if (ParentPosType == "T" || ParentPosType == "A")

                                if ((ParentPosType == "T") ||
                                    ((ParentPosType == "A") && (mdtblPos.Rows[targetRow - 1]["PosType"].ToString() == "A")))
                                { mdtblPos.Rows[targetRow]["Indent"] = mdtblPos.Rows[targetRow - 1]["Indent"]; }
                                else
                                {
                                    mdtblPos.Rows[targetRow]["Indent"] =
                                        (Convert.ToInt32(mdtblPos.Rows[targetRow - 1]["Indent"]) + 1);
                                }
                        }

                        // The position numbers have to be rebuilt after the move and the indent
                        // change, so that they follow the new row order.
                        PosReNumber();

                        IsModified = true;
                    }
                }
                // Clearing the drop target stops Paint from drawing the indicator once the drop is
                // over, including when no row was hit.
                DropTargetRowHandle = -1;
            }
        }

        /// <summary>
        /// get the row index of the dragging in the source
        /// </summary>
        /// <param name="sender">The source = grdPos</param>
        /// <param name="data">The IDataObject</param>
        /// <returns></returns>
        private int GetDragObject(object sender, IDataObject data)
        {
            // MouseMove packs the drag data as an object array of { row handle, grdPos }. Any
            // other payload gives null here.
            object[] dragObject = data.GetData(typeof(object[])) as object[];

            // return -2 when there is no drag object or the calling control is not grdPos
            if (dragObject == null || !sender.Equals(grdPos))
            {
                // -2 means the data is foreign or came from another control. -1 means the first
                // element is not a row handle. Callers treat both as "no source row".
                return -2;
            }

            // if everything fits then return rowhandle
            if (dragObject[0] is int)
            {
                return (int)dragObject[0];
            }

            // row not found
            return -1;
        }

        /// <summary>
        /// MouseDown event to locate the object dragged
        /// </summary>
        private void grdPos_MouseDown(object sender, MouseEventArgs e)
        {
            // The hit info is only stored when dragging is enabled. With dragging off, MouseMove
            // keeps whatever hitInfo was there before.
            if (boCanDragDrop == true)
            {
                // get hit point info
                hitInfo = GridView1.CalcHitInfo(new Point(e.X, e.Y));

                // find valid row under mouse pointer
                if (hitInfo.RowHandle < 0)
                {
                    // clear the info obejct
                    hitInfo = null;
                }

            }
        }

        /// <summary>
        /// Start the drag action
        /// </summary>
        private void grdPos_MouseMove(object sender, MouseEventArgs e)
        {
            // No draging occured in MouseDown
            if (hitInfo == null)
            {
                return;
            }

            // only allow left click for dragging
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // calculate min dragging distance
            Rectangle dragDistance = new Rectangle(new Point(hitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2,
                hitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2),
                SystemInformation.DragSize);

            // drag only if mouse have been move for dragging distance
            if (!dragDistance.Contains(new Point(e.X, e.Y)))
            {
                // if all criterias match for dragging allow drag and drop action
                if (hitInfo.InRow)
                {
                    // The row handle captured at MouseDown goes into the drag data. DragDrop reads
                    // it back through GetDragObject.
                    grdPos.DoDragDrop(new object[] { hitInfo.RowHandle, grdPos }, DragDropEffects.All);
                }
            }
        }

        /// <summary>
        /// DragOver event to search for target to drop into
        /// </summary>
        private void grdPos_DragOver(object sender, DragEventArgs e)
        {
            GridControl control = (GridControl)sender;
            Point point = new Point(e.X, e.Y);
            point = control.PointToClient(point);
            GridView view = control.GetViewAt(point) as GridView;
            if (view == null)
            {
                return;
            }
            GridHitInfo hit = view.CalcHitInfo(point);
            if (hit.HitTest == GridHitTest.EmptyRow)
            {
                // Over the empty area below the last row, DataRowCount is used as a marker. Paint
                // reads it as "draw the line under the last row".
                DropTargetRowHandle = view.DataRowCount;
            }
            else
            {
                DropTargetRowHandle = hit.RowHandle;
            }


            // Effect is decided against GridView1, not the view found above. Dropping a row onto
            // itself is refused.
            GridHitInfo info = GridView1.CalcHitInfo(grdPos.PointToClient(new Point(e.X, e.Y)));

            // Get the drag object
            int sourceRowIndex = GetDragObject(sender, e.Data);
            if (info.InRow && sourceRowIndex >= 0 && sourceRowIndex != info.RowHandle)
            {
                // only allow move operation
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        // Automatically clear dragdrop info when leaving grid control
        private void grdPos_DragLeave(object sender, EventArgs e)
        {
            // Clears the indicator when the cursor leaves the grid during a drag.
            DropTargetRowHandle = -1;
        }
        #endregion

        #region draw events
        // Draws drag insertion line
        private void grdPos_Paint(object sender, PaintEventArgs e)
        {
            if (mclsAppSettings.IniValues.DocsShowIndicatorOnDragDrop == true)
            {
                if (DropTargetRowHandle >= 0)
                {
                    GridView view = (GridView)((GridControl)sender).MainView;
                    // lineAtTop is true only for the past-the-end marker. In that case the line is
                    // drawn at the bottom edge of the last row instead of the top edge of the
                    // target row.
                    bool lineAtTop = DropTargetRowHandle == view.DataRowCount;
                    GridRowInfo rowInfo = (view.GetViewInfo() as GridViewInfo).GetGridRowInfo(
                        lineAtTop ? DropTargetRowHandle - 1 : DropTargetRowHandle);
                    // Rows that are scrolled out of view have no row info, so nothing is drawn for
                    // them.
                    if (rowInfo == null)
                        return;
                    Point startPoint, endPoint;
                    if (lineAtTop)
                    {
                        startPoint = new Point(rowInfo.Bounds.Left, rowInfo.Bounds.Bottom - 1);
                        if (mclsAppSettings.IniValues.DocsShowIndicatorAsArrow == true)
                        {
                            // In arrow mode the indicator is a 25-pixel stub from the left edge,
                            // rather than a line across the full row width.
                            endPoint = new Point(rowInfo.Bounds.Left + 25, rowInfo.Bounds.Bottom - 1);
                        }
                        else
                        {
                            endPoint = new Point(rowInfo.Bounds.Right, rowInfo.Bounds.Bottom - 1);
                        }
                    }
                    else
                    {
                        startPoint = new Point(rowInfo.Bounds.Left, rowInfo.Bounds.Top - 1);
                        if (mclsAppSettings.IniValues.DocsShowIndicatorAsArrow == true)
                        {
                            endPoint = new Point(rowInfo.Bounds.Left + 25, rowInfo.Bounds.Top - 1);
                        }
                        else
                        {
                            endPoint = new Point(rowInfo.Bounds.Right, rowInfo.Bounds.Top - 1);
                        }
                    }

                    Pen pen;

                    if (mclsAppSettings.IniValues.DocsShowIndicatorAsArrow == true)
                    {
                        pen = new Pen(Color.Black, 5f);
                        pen.StartCap = System.Drawing.Drawing2D.LineCap.Flat;
                        pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                        // Anti-aliasing gives the 5-pixel arrow head smooth edges. The setting
                        // stays on this Graphics for the rest of the paint.
                        e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    }
                    else
                    {
                        pen = new Pen(Color.Blue, 2f);
                    }

                    e.Graphics.DrawLine(pen, startPoint, endPoint);
                    // The pen is created on every paint, so it is disposed here to release its GDI
                    // handle.
                    pen.Dispose();
                }
            }
        }
        #endregion
    }
}
