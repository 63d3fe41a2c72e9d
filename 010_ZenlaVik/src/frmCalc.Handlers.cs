/*
 * Event handlers of the calculation editor. They turn key presses, button clicks, menu clicks and
 * menu popups into calls on the form's record methods (read, add, edit, update, delete, move,
 * convert, print) and position methods (insert, edit, delete, indent, renumber, recalculate).
 * Enabling and guarding rest on two states of mclsDocs: IsNothing, meaning no calculation is
 * loaded, and IsUpdateable, meaning edit mode. The options handlers change the loaded document
 * directly, set mbEditFlag, and then renumber or recalculate the positions. Navigation and search
 * call ChangesUpdated first, so pending edits are dealt with before another record is read.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik
{
    // Handlers of the calculation editor that frmCalc.Designer.cs wires; they call the form's own record and position methods.
    public partial class frmCalc
    {
        /// <summary>Row before which a dragged position is dropped (-1: none); setting it repaints the drop line.</summary>
        private int DropTargetRowHandle
        {
            get { return dropTargetRowHandle; }
            set
            {
                dropTargetRowHandle = value;
                grdPos.Invalidate();
            }
        }

        private void frmCalc_Load(object sender, EventArgs e)
        {
            // The position table takes the columns of the calculation's positions, plus the level shown as text.
            mdtblPos = new DataTable("Pos");
            // Each copied column takes only the name, type and default value, so new rows get the
            // schema's defaults but not its constraints or captions.
            foreach (DataColumn column in mclsDocs.Details.DataSchema.Columns)
            {
                mdtblPos.Columns.Add(new DataColumn(column.ColumnName, column.DataType) { DefaultValue = column.DefaultValue });
            }
            // IndentAsString is added after the copy, so it is the last column and has no
            // counterpart in the positions schema.
            mdtblPos.Columns.Add("IndentAsString", typeof(string));
            grdPos.DataSource = mdtblPos;
            FormSetup();
            // An ID of "0" or an empty ID opens the form without a record; otherwise the record is
            // read with the Catch error mode.
            if (sCalcID != "0" && sCalcID != "") ReadAndDisplayRecord(sCalcID, ExHandler.enuExHandling.Catch);
        }

        /// <summary>
        /// The form closes only when CancelEdit returns true; any other result keeps it open.
        /// </summary>
        private void frmCalc_Closing(object sender, System.ComponentModel.CancelEventArgs e) { e.Cancel = !CancelEdit(); }

        private void frmCalc_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Document type 3 gets its own help page, and every other type uses the calculation
            // page.
            AppRoutines.DisplayHelp(this, miIdDocType == 3 ? "fertigung.htm" : "kalkulation.htm");
            hlpevent.Handled = true;
        }

        private void frmCalc_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // F2 opens the current position in any state, even when no row is current.
                case Keys.F2: PosEdit(CurrentRowIndex, false); break;
                case Keys.Insert: if (mclsDocs.IsUpdateable) InsertLine_Article(); break;
                case Keys.Delete: if (sender == grdPos && mclsDocs.IsUpdateable) PosDelete(-1); break;
                default: return;
            }
            // Insert and Delete are marked handled even when their edit-mode or grid check fails,
            // because the break still reaches this line; only unlisted keys keep their default
            // handling.
            e.Handled = true;
        }

        private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter with non-blank text searches, and the trimmed text is used as the ID.
            if (e.KeyChar != (char)Keys.Enter || txtSuchfeld.Text.Trim() == "") return;
            // Enter is consumed before ChangesUpdated runs, so it is swallowed even when the move
            // to another record is refused.
            e.Handled = true;
            if (ChangesUpdated()) ReadAndDisplayRecord(txtSuchfeld.Text.Trim(), ExHandler.enuExHandling.Catch);
        }

        /// <summary>Moves to the next (1) or previous (-1) calculation of this type.</summary>
        private void RecordMove(int direction)
        {
            // Needs a loaded calculation, and pending edits must be resolved first; otherwise
            // nothing moves.
            if (mclsDocs.IsNothing || !ChangesUpdated()) return;
            using (IDbCommand cmd = mclsAppSettings.Connection.CreateCommand())
            {
                // Next takes the smallest IdDoc above the current one and previous takes the
                // largest below it, within the same company and document type. For example, with
                // IDs 4, 7 and 9 and the current ID 7, direction 1 gives 9 and direction -1 gives
                // 4.
                cmd.CommandText = "SELECT " + (direction > 0 ? "MIN" : "MAX") + "(IdDoc) FROM " + mclsDocs.Tablename + " WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc" + (direction > 0 ? ">" : "<") + "@p2";
                object[] arrValues = { DataHandler.CInt(mclsDocs.IdCompany), miIdDocType, DataHandler.CInt(mclsDocs.IdDoc) };
                // Parameters are named @p0 to @p2 in the order of arrValues, matching the
                // placeholders in the command text.
                for (int i = 0; i < arrValues.Length; i++)
                {
                    IDbDataParameter p = cmd.CreateParameter();
                    p.ParameterName = "@p" + i;
                    p.Value = arrValues[i];
                    cmd.Parameters.Add(p);
                }
                object o = cmd.ExecuteScalar();
                // MIN or MAX over no rows returns NULL, which arrives as DBNull, so at the first
                // or last record the current one stays shown.
                if (o != null && o != DBNull.Value) ReadAndDisplayRecord(o.ToString(), ExHandler.enuExHandling.Catch);
            }
        }

        private void btnNew_Click(object sender, EventArgs e) { RecordAdd(""); }
        private void btnEdit_Click(object sender, EventArgs e) { RecordEdit(); }
        /// <summary>
        /// Edit mode is left only when the update succeeds; otherwise the form stays editable with
        /// its changes.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e) { if (RecordUpdate(ExHandler.enuExHandling.Catch)) SwitchEditMode(false); }
        private void btnCancel_Click(object sender, EventArgs e) { CancelEdit(); }
        private void btnDelete_Click(object sender, EventArgs e) { RecordDelete(); }
        private void btnSearch_Click(object sender, EventArgs e) { RecordSearch(); }
        private void btnNext_Click(object sender, EventArgs e) { RecordMove(1); }
        private void btnPrevious_Click(object sender, EventArgs e) { RecordMove(-1); }
        private void grdPos_DoubleClick(object sender, EventArgs e) { PosEdit(CurrentRowIndex, false); }
        /// <summary>
        /// Leaving the grid renumbers the positions, but only in edit mode.
        /// </summary>
        private void grdPos_Leave(object sender, EventArgs e) { if (mclsDocs.IsUpdateable) PosReNumber(); }

        private void cmnuPosition_Popup(object sender, EventArgs e)
        {
            // Enabled states are recomputed on every opening. Viewing a position needs only a
            // current row; inserting before a row needs edit mode and a row; appending needs edit
            // mode alone; switching to edit needs a loaded calculation that is not yet editable.
            bool boEdit = mclsDocs.IsUpdateable;
            cmnuEdit_PosDatas.Enabled = CurrentRowIndex >= 0;
            cmnuEdit_DeleteLine.Enabled = boEdit && CurrentRowIndex >= 0;
            cmnuInsert_Title.Enabled = cmnuInsert_Article.Enabled = cmnuInsert_Articles.Enabled = cmnuInsert_Assembly.Enabled = boEdit && CurrentRowIndex >= 0;
            cmnuAdd_Title.Enabled = cmnuAdd_Article.Enabled = cmnuAdd_Articles.Enabled = cmnuAdd_Assembly.Enabled = boEdit;
            cmnuDoc_Edit.Enabled = !mclsDocs.IsNothing && !boEdit;
        }

        private void mnuDoc_Popup(object sender, EventArgs e)
        {
            bool boDoc = !mclsDocs.IsNothing, boEdit = mclsDocs.IsUpdateable;
            mnuDoc_Edit.Enabled = boDoc && !boEdit;
            mnuDoc_Save.Enabled = boEdit;
            // These document actions are enabled only outside edit mode, Save only inside it, and
            // print and preview whenever a document is loaded.
            mnuDoc_Delete.Enabled = mnuDoc_Copy.Enabled = mnuDoc_Convert.Enabled = mnuDoc_BookOut.Enabled = boDoc && !boEdit;
            mnuDoc_Print.Enabled = mnuDoc_Preview.Enabled = boDoc;
        }

        private void mnuDoc_Show_Click(object sender, EventArgs e) { if (ChangesUpdated()) RecordDisplay(); }
        private void mnuDoc_Search_Click(object sender, EventArgs e) { RecordSearch(); }
        private void mnuDoc_New_Click(object sender, EventArgs e) { RecordAdd(""); }
        private void mnuDoc_Edit_Click(object sender, EventArgs e) { RecordEdit(); }
        private void mnuDoc_Convert_Offer_Click(object sender, EventArgs e) { RecordConvertTo(10); }
        private void mnuDoc_Convert_Order_Click(object sender, EventArgs e) { RecordConvertTo(15); }
        private void mnuDoc_Convert_Invoice_ItemClick(object sender, EventArgs e) { RecordConvertTo(30); }
        private void mnuDoc_Copy_Click(object sender, EventArgs e) { RecordCopy(); }
        private void mnuDoc_Delete_Click(object sender, EventArgs e) { RecordDelete(); }
        private void mnuDoc_BookOut_Click(object sender, EventArgs e) { RecordBookOut(); }
        private void mnuDoc_Preview_Click(object sender, EventArgs e) { RecordPrint(true); }
        private void mnuDoc_Print_Click(object sender, EventArgs e) { RecordPrint(false); }
        private void mnuDoc_Save_Click(object sender, EventArgs e) { if (RecordUpdate(ExHandler.enuExHandling.Catch)) SwitchEditMode(false); }
        private void mnuDoc_Close_Click(object sender, EventArgs e) { Close(); }

        private void mnuEdit_Popup(object sender, EventArgs e)
        {
            bool boEdit = mclsDocs.IsUpdateable;
            mnuEdit_PosDatas.Enabled = CurrentRowIndex >= 0;
            // Indenting and switching act on the current row, so they need both edit mode and a
            // current row.
            mnuEdit_DeleteLine.Enabled = mnuEdit_IndentDecrease_Line.Enabled = mnuEdit_IndentIncrease_Line.Enabled = mnuEdit_PosSwitch.Enabled = boEdit && CurrentRowIndex >= 0;
            mnuEdit_AddLine.Enabled = mnuEdit_AddFile.Enabled = boEdit;
            mnuEdit_InsertLine.Enabled = mnuEdit_InsertFile.Enabled = boEdit && CurrentRowIndex >= 0;
            // Document data and the calculation are reachable whenever a calculation is loaded, in
            // or out of edit mode.
            mnuEdit_DocDatas.Enabled = mnuEdit_Calculation.Enabled = !mclsDocs.IsNothing;
        }

        private void mnuEdit_DocDatas_Click(object sender, EventArgs e) { DatasEdit(); }
        private void mnuEdit_Calculation_Click(object sender, EventArgs e) { EditCalculation(); }
        private void mnuEdit_PosDatas_Click(object sender, EventArgs e) { PosEdit(CurrentRowIndex, false); }
        private void mnuEdit_DeleteLine_Click(object sender, EventArgs e) { PosDelete(-1); }
        /// <summary>
        /// Add handlers pass -1 as the row. Insert handlers pass the current row, and most run only
        /// when one exists; InsertLine_Article and the file inserts pass on without that check.
        /// </summary>
        private void mnuEdit_AddLine_Title_Click(object sender, EventArgs e) { PosInsert(-1, "T"); }
        private void mnuEdit_AddLine_Article_Click(object sender, EventArgs e) { PosInsert(-1, "A"); }
        private void mnuEdit_AddLine_Articles_Click(object sender, EventArgs e) { InsertArticles(-1); }
        private void mnuEdit_AddLine_Assembly_Click(object sender, EventArgs e) { InsertAssembly(-1); }
        private void mnuEdit_InsertLine_Title_Click(object sender, EventArgs e) { if (CurrentRowIndex >= 0) PosInsert(CurrentRowIndex, "T"); }
        private void mnuEdit_InsertLine_Article_Click(object sender, EventArgs e) { InsertLine_Article(); }
        private void mnuEdit_InsertLine_Articles_Click(object sender, EventArgs e) { if (CurrentRowIndex >= 0) InsertArticles(CurrentRowIndex); }
        private void mnuEdit_InsertLine_Assembly_Click(object sender, EventArgs e) { if (CurrentRowIndex >= 0) InsertAssembly(CurrentRowIndex); }
        /// <summary>
        /// The direction is passed as a sign string, "-" to decrease and "+" to increase.
        /// </summary>
        private void mnuEdit_IndentDecrease_Line_Click(object sender, EventArgs e) { PosIndent(-1, "-"); }
        private void mnuEdit_IndentIncrease_Line_Click(object sender, EventArgs e) { PosIndent(-1, "+"); }
        private void mnuEdit_PosSwitch_Click(object sender, EventArgs e) { PosSwitch(CurrentRowIndex); }
        private void mnuEdit_AddFile_GAEB_Click(object sender, EventArgs e) { RecordImport(-1, "GAEB"); }
        private void mnuEdit_AddFile_Textfile_Click(object sender, EventArgs e) { RecordImport(-1, "Textfile"); }
        private void mnuEdit_InsertFile_GAEB_Click(object sender, EventArgs e) { RecordImport(CurrentRowIndex, "GAEB"); }
        private void mnuEdit_InsertFile_Textfile_Click(object sender, EventArgs e) { RecordImport(CurrentRowIndex, "Textfile"); }

        private void mnuOptions_Popup(object sender, EventArgs e)
        {
            // The stored flag is shown, and with no calculation loaded the item is unchecked.
            mnuOptions_IndividualLineNumbers.Checked = !mclsDocs.IsNothing && DataHandler.CBoolean(mclsDocs.FieldValGet("IndividualLineNumbers"));
        }

        private DevExpress.XtraBars.BarCheckItem[] PriceFormulaItems
        {
            get
            {
                // A new array is built on every read, and each item's index equals its formula
                // number, which the popup relies on.
                return new DevExpress.XtraBars.BarCheckItem[] { mnuOptions_PriceFormula_0, mnuOptions_PriceFormula_1, mnuOptions_PriceFormula_2, mnuOptions_PriceFormula_3, mnuOptions_PriceFormula_4,
                    mnuOptions_PriceFormula_5, mnuOptions_PriceFormula_6, mnuOptions_PriceFormula_7, mnuOptions_PriceFormula_8, mnuOptions_PriceFormula_9 };
            }
        }

        private void mnuOptions_PriceFormula_Popup(object sender, EventArgs e)
        {
            // With no calculation, f is -1 and matches no index, so every item is unchecked; a
            // stored value outside 0 to 9 also leaves all unchecked. For example, PriceFormula 3
            // checks only the fourth item.
            int f = mclsDocs.IsNothing ? -1 : DataHandler.CInt(mclsDocs.FieldValGet("PriceFormula"));
            DevExpress.XtraBars.BarCheckItem[] arr = PriceFormulaItems;
            for (int i = 0; i < arr.Length; i++) arr[i].Checked = i == f;
        }

        private void SetPriceFormula(int formula)
        {
            // Outside edit mode nothing is stored, and the next popup restores the check marks
            // from the stored value.
            if (!mclsDocs.IsUpdateable) return;
            mclsDocs.FieldValSet("PriceFormula", formula);
            // The flag marks the document as changed, and the positions are recalculated at once
            // so they follow the new formula.
            mbEditFlag = true;
            PosReCalc(ExHandler.enuExHandling.Catch);
        }

        private void mnuOptions_PriceFormula_0_Click(object sender, EventArgs e) { SetPriceFormula(0); }
        private void mnuOptions_PriceFormula_1_Click(object sender, EventArgs e) { SetPriceFormula(1); }
        private void mnuOptions_PriceFormula_2_Click(object sender, EventArgs e) { SetPriceFormula(2); }
        private void mnuOptions_PriceFormula_3_Click(object sender, EventArgs e) { SetPriceFormula(3); }
        private void mnuOptions_PriceFormula_4_Click(object sender, EventArgs e) { SetPriceFormula(4); }
        private void mnuOptions_PriceFormula_5_Click(object sender, EventArgs e) { SetPriceFormula(5); }
        private void mnuOptions_PriceFormula_6_Click(object sender, EventArgs e) { SetPriceFormula(6); }
        private void mnuOptions_PriceFormula_7_Click(object sender, EventArgs e) { SetPriceFormula(7); }
        private void mnuOptions_PriceFormula_8_Click(object sender, EventArgs e) { SetPriceFormula(8); }
        private void mnuOptions_PriceFormula_9_Click(object sender, EventArgs e) { SetPriceFormula(9); }

        private void mnuOptions_IndividualLineNumbers_Click(object sender, EventArgs e)
        {
            // Outside edit mode nothing is stored, and the next popup resets the check mark from
            // the stored flag.
            if (!mclsDocs.IsUpdateable) return;
            mclsDocs.FieldValSet("IndividualLineNumbers", mnuOptions_IndividualLineNumbers.Checked);
            mbEditFlag = true;
            // Renumbering runs straight after the setting changes so the line numbers match it.
            PosReNumber();
        }

        private void mnuOptions_InfoWin_Click(object sender, EventArgs e)
        {
            // The item's check state decides whether the info window is shown or hidden.
            if (mnuOptions_InfoWin.Checked) DisplayInfoWindow();
            else HideInfoWindow();
        }
    }
}
