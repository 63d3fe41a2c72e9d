/*
 * Edits the calculated (unbound) columns of either a GridControl or a PivotGridControl, depending
 * on which constructor built the form. On load, the unbound columns or fields are collected into a
 * list and copied into a DataTable that feeds the list box, with each row's ColumnIndex pointing
 * back into that list. Choosing a row fills the detail boxes. The boxes are written back to the
 * live column only by AcceptUnboundColumns, which runs for the selected item on "Übernehmen" and
 * for every item tagged "New" whenever the selection changes or a column is added. Adding or
 * deleting rebuilds the list and the table, so indexes stay aligned with the grid's current
 * unbound columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraPivotGrid;
using TorriZa;

namespace ZallaFen
{
	public partial class frmGridUnboundColumns : DevExpress.XtraEditors.XtraForm
	{

	#region "Declarations"

		/// <summary>
		/// Only one of grdX and pvtX is set, by the matching constructor; every method branches on
		/// which one is non-null.
		/// </summary>
		private DevExpress.XtraGrid.GridControl grdX;
		private DevExpress.XtraPivotGrid.PivotGridControl pvtX;

		/// <summary>
		/// Only the list matching the target control is ever filled, so the other stays null;
		/// methods use that to pick the grid or pivot branch.
		/// </summary>
		private List<DevExpress.XtraGrid.Columns.GridColumn> colUnboundGridColumns;
		private List<DevExpress.XtraPivotGrid.PivotGridField> colUnboundPivotFields;
		/// <summary>
		/// One row per unbound column, in the same order as the filled list, so a row's ColumnIndex
		/// is a direct index into that list.
		/// </summary>
		private DataTable dtUnboundColumns;

		private DevExpress.XtraGrid.Columns.GridColumnCollection  colColumns;
		private DevExpress.XtraPivotGrid.PivotGridFieldCollection colFields;
		/// <summary>
		/// While true, AcceptUnboundColumns returns at once; btnAdd_Click sets it only around
		/// AddUnboundColumn.
		/// </summary>
		private bool bIsAddMode = false;

	#endregion

	#region "Constructors"
		internal frmGridUnboundColumns(DevExpress.XtraGrid.GridControl grd)
		{
			this.InitializeComponent();

			this.grdX = grd;
		}

		internal frmGridUnboundColumns(DevExpress.XtraPivotGrid.PivotGridControl pvt)
		{
			this.InitializeComponent();

			this.pvtX = pvt;
		}
	#endregion

	#region "Events"
		/// <summary>
		/// Load fills the list before binding the type combo, then shows details only if there is
		/// at least one column. Any exception leaves the form open with whatever was filled so far.
		/// </summary>
		private void frmGridUnboundColumns_Load(System.Object sender, System.EventArgs e)
		{
			try {
				if(this.grdX != null){
					this.colColumns = SDGridHelper.GetAllColumns(this.grdX);
				}else{
					this.colFields = this.pvtX.Fields;
				}

				this.RefreshUnboundColumns();

				this.cmbColumnType.DisplayMember = "Description";
				this.cmbColumnType.ValueMember   = "Id";
				this.cmbColumnType.DataSource    = SDTableHelper.EnumToDataTable(typeof(DevExpress.Data.UnboundColumnType));

				if(this.lstItems.ItemCount > 0){
					this.ShowDetails();
				}
 
			} catch (Exception) {
			}
		}

		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Applies the detail boxes to the selected column only, then closes. With nothing selected
		/// the row lookup throws, the catch swallows it and the form stays open.
		/// </summary>
		private void btnCheck_Click(System.Object sender, System.EventArgs e)
		{
			try {

				object item = null;

				if(this.grdX != null){
					item = colUnboundGridColumns[DataHandler.CInt(((DataRowView)this.lstItems.SelectedItem)["ColumnIndex"])];
				}
				if(this.pvtX != null){
					item = this.colUnboundPivotFields[DataHandler.CInt(((DataRowView)this.lstItems.SelectedItem)["ColumnIndex"])];
				}

				if (item != null) {
					this.AcceptUnboundColumns(item);
					this.Close();
				}

			} catch (Exception) {
			} 
		}

		/// <summary>
		/// Saving runs before ShowDetails because at this point the boxes still hold the values of
		/// the item being left; after ShowDetails they hold the new item's values.
		/// </summary>
		private void lstItems_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			this.SaveUnsavedColumns();
			this.ShowDetails();
		}

		private void btnExpressionEditor_Click(System.Object sender, System.EventArgs e)
		{
			this.EditExpression();
		}

		/// <summary>
		/// The flag blocks saving during the add: selecting the new row raises
		/// SelectedIndexChanged, and without the flag the boxes, still showing the previously
		/// selected column, would be written into the column tagged "New".
		/// </summary>
		private void btnAdd_Click(System.Object sender, System.EventArgs e)
		{
			this.SaveUnsavedColumns();
			this.bIsAddMode = true;
			this.AddUnboundColumn();
			this.bIsAddMode = false;
		}

		private void btnDelete_Click(System.Object sender, System.EventArgs e)
		{
			this.DeleteCalculatedColumn();
		}

		private void cmbCondition_SelectedValueChanged(System.Object sender, System.EventArgs e)
		{
		}
	#endregion

	#region "Methods"
		/// <summary>
		/// Draws the form border with the application's default font name from GlobalSettings.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Rebuilding the DataTable and reassigning DataSource also resets the list selection, so
		/// callers that need a specific row set SelectedIndex afterwards.
		/// </summary>
		private void RefreshUnboundColumns(){
			try {

				if(this.grdX != null){
					this.colUnboundGridColumns = SDGridHelper.GetAllUnboundColumns(this.grdX);
				}else{
					this.colUnboundPivotFields = SDGridHelper.GetAllUnboundColumns(this.pvtX);
				}

				this.FillTable();

				this.lstItems.DisplayMember  = "Caption";
				this.lstItems.ValueMember    = "ColumnIndex";
				this.lstItems.DataSource     = this.dtUnboundColumns;


			} catch (Exception) {
			}
		}

		/// <summary>
		/// Numbers the rows from zero across whichever list is filled. Example: three unbound grid
		/// columns give ColumnIndex 0, 1 and 2, matching their positions in colUnboundGridColumns.
		/// </summary>
		private void FillTable(){
			this.dtUnboundColumns = new DataTable("Columns");

			this.dtUnboundColumns.Columns.Add(new DataColumn("ColumnIndex",         System.Type.GetType("System.Int32")));
			this.dtUnboundColumns.Columns.Add(new DataColumn("Caption",             System.Type.GetType("System.String")));
			this.dtUnboundColumns.Columns.Add(new DataColumn("FieldName",           System.Type.GetType("System.String")));
			this.dtUnboundColumns.Columns.Add(new DataColumn("UnboundType",         System.Type.GetType("System.Int32")));
			this.dtUnboundColumns.Columns.Add(new DataColumn("UnboundExpression",   System.Type.GetType("System.String")));
			this.dtUnboundColumns.Columns.Add(new DataColumn("ColumnTag",           System.Type.GetType("System.String")));
			this.dtUnboundColumns.Columns.Add(new DataColumn("FormatString",        System.Type.GetType("System.String")));
			

			// Only one of the two lists is non-null, so numbering never continues from grid
			// columns into pivot fields.
			int column = 0;

			if (this.colUnboundGridColumns != null) {
				foreach (DevExpress.XtraGrid.Columns.GridColumn column1 in this.colUnboundGridColumns) {
					DataRow dRow = this.dtUnboundColumns.NewRow();
					dRow["ColumnIndex"]       = column;
					dRow["ColumnTag"]         = DataHandler.CString(column1.Tag);
					dRow["Caption"]           = column1.Caption;
					dRow["UnboundType"]       = (int)column1.UnboundType;
					dRow["FieldName"]         = column1.FieldName;
					dRow["UnboundExpression"] = column1.UnboundExpression;
					dRow["FormatString"]      = column1.DisplayFormat.FormatString;

					this.dtUnboundColumns.Rows.Add(dRow);
					column += 1;
				}
			}

			if (this.colUnboundPivotFields != null) {
				foreach (DevExpress.XtraPivotGrid.PivotGridField pivotField in this.colUnboundPivotFields) {

					DataRow dRow = this.dtUnboundColumns.NewRow();
					dRow["ColumnIndex"]       = column;
					dRow["ColumnTag"]         = DataHandler.CString(pivotField.Tag);
					dRow["Caption"]           = pivotField.Caption;
					dRow["UnboundType"]       = (int)pivotField.UnboundType;
					dRow["FieldName"]         = pivotField.FieldName;
					dRow["UnboundExpression"] = pivotField.UnboundExpression;
					dRow["FormatString"]      = pivotField.CellFormat.FormatString;

					this.dtUnboundColumns.Rows.Add(dRow);
					column += 1;
				}
			}

		}

		/// <summary>
		/// Opens the DevExpress expression editor on the live column or field. On OK the expression
		/// is written both to the text box and directly to the item, so it takes effect without
		/// pressing "Übernehmen".
		/// </summary>
		private void EditExpression(){
			try {

				int column = DataHandler.CInt(((DataRowView)this.lstItems.SelectedItem)["ColumnIndex"]);

				object item = null;

				if (this.colUnboundGridColumns != null) {
					item = this.colUnboundGridColumns[column];
				}

				if (this.colUnboundPivotFields != null) {
					item = this.colUnboundPivotFields[column];
				}

				if (item != null) {
					using(DevExpress.XtraEditors.Design.ExpressionEditorForm frmEditor = new DevExpress.XtraEditors.Design.UnboundColumnExpressionEditorForm(item, (System.ComponentModel.Design.IDesignerHost)null)){

						frmEditor.StartPosition = FormStartPosition.CenterParent;
						if(frmEditor.ShowDialog(this) == DialogResult.OK){
							this.ptxtExpression.Text = frmEditor.Expression;

							// Matching is by exact runtime type name, so a column class with any
							// other name is left unchanged.
							switch (item.GetType().Name) {
								case "GridColumn":
								case "BandedGridColumn":
								case "AdvBandedGridColumn":
									((GridColumn)item).UnboundExpression = frmEditor.Expression;
									break;
								case "PivotGridField":
									((PivotGridField)item).UnboundExpression = frmEditor.Expression;
									break;
							}
						}
					}
				}

			} catch (Exception) {
			}
		}

		/// <summary>
		/// Walks the list rows in order and selects the first one whose field value equals sGuid;
		/// later matches are ignored.
		/// </summary>
		private void FocusListItemByTag(string sGuid){
			for(int i = 0; i < this.lstItems.ItemCount; i++){
				if(DataHandler.CString(((DataRowView)this.lstItems.GetItem(i))["ConditionTag"]) == sGuid){
					this.lstItems.SelectedItem = this.lstItems.GetItem(i);
					break;
				}
			}
		}

		/// <summary>
		/// The item count before adding becomes the index of the new row, assuming the new column
		/// is appended after the existing unbound ones. Example: with 2 rows, i is 2 and the third
		/// row is selected.
		/// </summary>
		private void AddUnboundColumn() {
			try {
				int i = this.lstItems.ItemCount;

				//Neue Spalte hinzufügen
				if (this.colUnboundGridColumns != null) {
					SDGridHelper.AddUnboundColumn(this.grdX);
				}
				if (this.colUnboundPivotFields != null) {
					SDGridHelper.AddUnboundColumn(this.pvtX);
				}

				this.RefreshUnboundColumns();
				this.lstItems.SelectedIndex = i;

			} catch (Exception) {
			}
		}

		/// <summary>
		/// Asks for confirmation with the row's caption, removes the column or field from the
		/// control, then rebuilds the list so ColumnIndex values match the shortened list again.
		/// </summary>
		private void DeleteCalculatedColumn() {
			try {
				if (this.lstItems.SelectedItem != null) {
					int column = DataHandler.CInt(((DataRowView)this.lstItems.SelectedItem)["ColumnIndex"]);

					object item= null;
					if (this.colUnboundGridColumns != null) {
						item = this.colUnboundGridColumns[column];			
					}
					if (this.colUnboundPivotFields != null) {
						item = this.colUnboundPivotFields[column];			
					}

					if (item != null) {
						if (SDMessageBox.Show(this, "Wollen Sie diese Spalte wirklich löschen:" + Environment.NewLine + ((DataRowView)this.lstItems.SelectedItem)["Caption"], "Löschen...", MessageBoxButtons.YesNo) == DialogResult.Yes) {
							//Spalte im Grid löschen
							if (this.colUnboundGridColumns != null) {
								// The cast is chosen from the column's own view type name, but the
								// removal is always applied to grdX.DefaultView.
								switch (((GridColumn)item).View.GetType().Name) {
									case "AdvBandedGridView":
										((AdvBandedGridView)this.grdX.DefaultView).Columns.Remove((GridColumn)item);
										break;
									case "BandedGridView":
										((BandedGridView)this.grdX.DefaultView).Columns.Remove((GridColumn)item);
										break;
									case "GridView":
										((GridView)this.grdX.DefaultView).Columns.Remove((GridColumn)item);
										break;
									case "CardView":
										((CardView)this.grdX.DefaultView).Columns.Remove((GridColumn)item);
										break;
									case "LayoutView":
										((LayoutView)this.grdX.DefaultView).Columns.Remove((GridColumn)item);
										break;
								}
							}

							//Pivotfeld löschen
							if (this.colUnboundPivotFields != null) {
								this.pvtX.Fields.Remove((PivotGridField)item);
							}

							this.RefreshUnboundColumns();
						}
					}
				}

			} catch (Exception) {
			}
		}

		/// <summary>
		/// Applies the detail boxes to every column or field whose Tag reads "New". Once applied,
		/// the Tag becomes a GUID, so each new item is saved this way only once.
		/// </summary>
		private void SaveUnsavedColumns() {
			try {
				if (this.grdX != null) {
					for (int i = 0; i <= this.colUnboundGridColumns.Count - 1; i++) {
						if (DataHandler.CString(this.colUnboundGridColumns[i].Tag) == "New") {
							this.AcceptUnboundColumns(this.colUnboundGridColumns[i]);
						}
					}
				}

				if (this.pvtX != null) {
					for (int i = 0; i <= this.colUnboundPivotFields.Count - 1; i++) {
						if (DataHandler.CString(this.colUnboundPivotFields[i].Tag) == "New") {
							this.AcceptUnboundColumns(this.colUnboundPivotFields[i]);
						}
					}
				}
			} catch (Exception) {
			}
		}

		/// <summary>
		/// Clears the boxes first so that no values from the previous item remain when nothing is
		/// selected or the item's type name is not handled.
		/// </summary>
		private void ShowDetails() {
			
			try {
				this.ClearDetails();
			
				if(this.lstItems.SelectedItem != null){
					int column = DataHandler.CInt(((DataRowView)this.lstItems.SelectedItem)["ColumnIndex"]);
			
					object item = null;

					if (this.colUnboundGridColumns != null) {
						item = this.colUnboundGridColumns[column];
					}
					if (this.colUnboundPivotFields != null) {
						item = this.colUnboundPivotFields[column];
					}

				
					if(item != null) {
						switch (item.GetType().Name) {
							case "GridColumn":
							case "BandedGridColumn":
							case "AdvBandedGridColumn":
								GridColumn gridColumn = (GridColumn)item;
								this.ptxtExpression.Text = gridColumn.UnboundExpression;
								this.ptxtCaption.Text = gridColumn.Caption;
								this.ptxtFormatstring.Text = gridColumn.DisplayFormat.FormatString;
								InternalHelper.ComboLocate(this.cmbColumnType, (int)gridColumn.UnboundType);
								break;
							case "PivotGridField":
								PivotGridField pivotField = (PivotGridField)item;
								this.ptxtExpression.Text = pivotField.UnboundExpression;
								this.ptxtCaption.Text = pivotField.Caption;
								this.ptxtFormatstring.Text = pivotField.CellFormat.FormatString;
								InternalHelper.ComboLocate(this.cmbColumnType, (int)pivotField.UnboundType);
								break;
						}
					}
				}

			} catch (Exception) {
			}
		}

		/// <summary>
		/// Resets the boxes to empty and the type combo to String, the state shown when no column
		/// is selected.
		/// </summary>
		private void ClearDetails(){
			this.ptxtFormatstring.Text = "";
			this.ptxtExpression.Text = "";
			this.ptxtCaption.Text = "";
			InternalHelper.ComboLocate(this.cmbColumnType, (int)DevExpress.Data.UnboundColumnType.String);
		}

		/// <summary>
		/// Copies caption, expression, type and format from the detail boxes into the given grid
		/// column or pivot field. An unselected type combo keeps the item's current UnboundType.
		/// </summary>
		private void AcceptUnboundColumns(object columnItem){

			try {

				if(this.bIsAddMode){
					return;
				}

				string sTypeName = columnItem.GetType().Name;

				if(sTypeName == "GridColumn" || sTypeName == "BandedGridColumn" || sTypeName == "AdvBandedGridColumn"){
					GridColumn gridColumn = (GridColumn)columnItem;

					if(this.cmbColumnType.SelectedValue != null){
						gridColumn.UnboundType = (DevExpress.Data.UnboundColumnType) cmbColumnType.SelectedValue;
					}

					gridColumn.Caption = this.ptxtCaption.Text;
					gridColumn.UnboundExpression = this.ptxtExpression.Text;
					// FormatType is reset first and set again only for a non-empty format string
					// on a numeric or date type. Example: Decimal with "n2" gives Numeric and
					// "n2"; an empty string leaves None; String with "n2" stays None but still
					// stores "n2".
					gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.None;

					if (!string.IsNullOrEmpty(this.ptxtFormatstring.Text)) {
						switch (gridColumn.UnboundType) {
							case DevExpress.Data.UnboundColumnType.Integer:
							case DevExpress.Data.UnboundColumnType.Decimal:
								gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
								break;
							case DevExpress.Data.UnboundColumnType.DateTime:
								gridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
								break;
						}
					}

					gridColumn.DisplayFormat.FormatString = this.ptxtFormatstring.Text;

					// Replacing the "New" marker with a GUID takes the column out of the set that
					// SaveUnsavedColumns applies on each selection change.
					if(DataHandler.CString(gridColumn.Tag) == "New"){
						gridColumn.Tag = GuidHelper.NewGuid().ToString();
					}

				}

				// Pivot fields follow the same steps as grid columns, using CellFormat in place of
				// DisplayFormat.
				if(sTypeName == "PivotGridField"){
					PivotGridField pivotField = (PivotGridField)columnItem;

					if(this.cmbColumnType.SelectedValue != null){
						pivotField.UnboundType = (DevExpress.Data.UnboundColumnType) this.cmbColumnType.SelectedValue;
					}

					pivotField.Caption = this.ptxtCaption.Text;
					pivotField.UnboundExpression = this.ptxtExpression.Text;
					pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.None;
					
					if (!string.IsNullOrEmpty(this.ptxtFormatstring.Text)) {
						switch (pivotField.UnboundType) {
							case DevExpress.Data.UnboundColumnType.Integer:
							case DevExpress.Data.UnboundColumnType.Decimal:
								pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
								break;
							case DevExpress.Data.UnboundColumnType.DateTime:
								pivotField.CellFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
								break;
						}
					}

					pivotField.CellFormat.FormatString = this.ptxtFormatstring.Text;
					if(DataHandler.CString(pivotField.Tag) == "New"){
						pivotField.Tag = GuidHelper.NewGuid().ToString();
					}

				}


			} catch (Exception) {
			}
		}

		/// <summary>
		/// Converts text to a value according to a type name such as the one GetColumnType returns.
		/// Integer names go through CInt, floating-point names through CDouble, and any unmatched
		/// name returns the text unchanged.
		/// </summary>
		private object GetObjectValue(string sFieldText, string sDataType) {
			object retVal = null;

			switch (sDataType) {
				case "System.Int16":
				case "System.Int32":
				case "System.Int64":
					retVal = DataHandler.CInt(sFieldText);
					break;
				case "System.Single":
				case "System.Double":
				case "System.Decimal":
					retVal = DataHandler.CDouble(sFieldText);
					break;
				case "System.Datetime":
					retVal = DataHandler.CDate(sFieldText);
					break;
				default:
					retVal = sFieldText;
					break;
			}

			return retVal;
		}

		/// <summary>
		/// Returns the full .NET type name of the named column in the control's DataTable source,
		/// or an empty string when there is no source or no such column.
		/// </summary>
		private string GetColumnType(string FieldName){
			string retVal = "";

			DataTable dtX = null;

			if(this.grdX != null){
				dtX = (DataTable)this.grdX.DataSource;
			}

			if(this.pvtX != null){
				dtX = (DataTable)this.pvtX.DataSource;
			}

			if(dtX != null){
				DataColumn dColX = dtX.Columns[FieldName];
				if(dColX != null){
					retVal = dColX.DataType.ToString();
				}
			}
			return retVal;
		}
	#endregion
	}
}
