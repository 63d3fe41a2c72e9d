/*
 * Copies one record's split fields into table columns as mapped by mdtCombinations, optionally
 * replacing each value with a formula result and truncating strings.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen;
using static ZallaFen.DataTypes;
using ZallaFen.Generic;

namespace ZenlaVik
{
	public partial class frmExchangeAll2 : XtraForm
	{
		private void FillTableFromDataRow(ref TableHandlerDb clsTable, string[] arrFields)
		{
			foreach (DataRow dataRow in this.mdtCombinations.Rows)
			{
				int sourceIndex = Convert.ToInt32(dataRow["SourceIndex"]);
				string targetColumn = dataRow["TargetColumnName"].ToString();
				// SourceIndex must be below arrFields.Length, or this throws.
				string value = arrFields[sourceIndex];
				// A formula result replaces the raw field only if it is non-empty and differs from
				// it.
				if (this.EvaluateFormula(dataRow, value) != value && this.EvaluateFormula(dataRow, value) != "")
				{
					value = this.EvaluateFormula(dataRow, value);
				}
				// Truncates only String-typed target columns, to that column's maximum length.
				if (this.pchkTruncateStrings.Checked && clsTable.FieldDataType(targetColumn) == enuSDTypeCodes.String)
				{
					value = StringUtilities.Truncate(value, clsTable.FieldMaxLength(targetColumn));
				}
				clsTable.FieldValSet(targetColumn, value);
			}
		}
	}
}
