/*
 * Lets the user list, add and remove colour conditions of one GridControl or one PivotGridControl.
 * The constructor used decides the mode: only one of grdX and pvtX is set, and every handler
 * branches on grdX. Changes go straight into SDGridHelper's condition collections. FillList
 * rebuilds the list box after each change, so a list index always names the condition at the same
 * collection index, which btnRemove_Click relies on.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPivotGrid;

namespace ZallaFen
{
	/// <summary>
	/// Style-Format-Generator: legt die farbigen Bedingungen eines Grids oder PivotGrids an und entfernt sie
	/// </summary>
	public partial class frmGridStyleFormatCondition : DevExpress.XtraEditors.XtraForm
	{
		private readonly GridControl grdX;
		private readonly PivotGridControl pvtX;
		private readonly ListBox lstConditions = new ListBox();
		private readonly ComboBox cmbColumn = new ComboBox();
		private readonly ComboBox cmbCondition = new ComboBox();
		private readonly TextBox txtValue1 = new TextBox();
		private readonly TextBox txtValue2 = new TextBox();
		private readonly Button btnColor = new Button();
		private readonly Button btnAdd = new Button();
		private readonly Button btnRemove = new Button();
		private readonly Button btnClose = new Button();

		public frmGridStyleFormatCondition(GridControl grdX)
		{
			this.grdX = grdX;
			InitializeComponent();
			// Columns are listed in DefaultView order, and btnAdd_Click uses the combo's selected
			// index as the column index, so both orders must match.
			foreach (GridColumn col in ((DevExpress.XtraGrid.Views.Base.ColumnView)grdX.DefaultView).Columns)
			{
				cmbColumn.Items.Add(col.FieldName);
			}
			cmbCondition.DataSource = SDGridHelper.FormatConditionEnumTable();
			cmbCondition.DisplayMember = "Translation";
			// The combo shows Translation and carries Description, which btnAdd_Click parses as a
			// FormatConditionEnum member name. Enum.Parse throws if Description holds anything
			// else.
			cmbCondition.ValueMember = "Description";
			FillList();
		}

		public frmGridStyleFormatCondition(PivotGridControl pvtX)
		{
			this.pvtX = pvtX;
			InitializeComponent();
			// A pivot condition is set by colour alone, so the column, condition and value inputs
			// are disabled.
			cmbColumn.Enabled = cmbCondition.Enabled = txtValue1.Enabled = txtValue2.Enabled = false;
			FillList();
		}

		private void InitializeComponent()
		{
			this.Text = "Bedingte Formatierung";
			this.ClientSize = new Size(460, 300);
			lstConditions.SetBounds(10, 10, 230, 240);
			cmbColumn.SetBounds(250, 10, 200, 21);
			cmbCondition.SetBounds(250, 40, 200, 21);
			txtValue1.SetBounds(250, 70, 200, 21);
			txtValue2.SetBounds(250, 100, 200, 21);
			cmbColumn.DropDownStyle = cmbCondition.DropDownStyle = ComboBoxStyle.DropDownList;
			btnColor.SetBounds(250, 130, 200, 23);
			btnColor.Text = "Farbe";
			btnColor.BackColor = Color.LightSalmon;
			btnAdd.SetBounds(250, 160, 95, 23);
			btnAdd.Text = "Hinzufügen";
			btnRemove.SetBounds(355, 160, 95, 23);
			btnRemove.Text = "Entfernen";
			btnClose.SetBounds(355, 265, 95, 23);
			btnClose.Text = "Schließen";
			btnClose.DialogResult = DialogResult.OK;
			btnColor.Click += new EventHandler(btnColor_Click);
			btnAdd.Click += new EventHandler(btnAdd_Click);
			btnRemove.Click += new EventHandler(btnRemove_Click);
			this.Controls.AddRange(new Control[] { lstConditions, cmbColumn, cmbCondition, txtValue1, txtValue2, btnColor, btnAdd, btnRemove, btnClose });
			this.AcceptButton = btnClose;
		}

		private void FillList()
		{
			lstConditions.Items.Clear();
			if (grdX != null)
			{
				foreach (StyleFormatCondition fc in SDGridHelper.GetStyleFormatConditions(grdX))
				{
					// Entries read column, condition, value 1 and value 2, separated by spaces; a
					// condition without a column starts with a space.
					lstConditions.Items.Add((fc.Column == null ? "" : fc.Column.FieldName) + " " + fc.Condition + " " + fc.Value1 + " " + fc.Value2);
				}
			}
			else
			{
				foreach (PivotGridStyleFormatCondition fc in SDGridHelper.GetStyleFormatConditions(pvtX))
				{
					lstConditions.Items.Add(fc.Appearance.BackColor.Name);
				}
			}
		}

		private void btnColor_Click(object sender, EventArgs e)
		{
			using (ColorDialog dlg = new ColorDialog())
			{
				dlg.Color = btnColor.BackColor;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					btnColor.BackColor = dlg.Color;
				}
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (grdX != null)
			{
				// Both combos need a selection, but empty value boxes are still accepted and
				// stored as empty text.
				if (cmbColumn.SelectedItem == null || cmbCondition.SelectedValue == null)
				{
					return;
				}
				StyleFormatCondition fc = SDGridHelper.GetStyleFormatCondition(Color.Empty, btnColor.BackColor);
				fc.Column = ((DevExpress.XtraGrid.Views.Base.ColumnView)grdX.DefaultView).Columns[cmbColumn.SelectedIndex];
				fc.Condition = (FormatConditionEnum)Enum.Parse(typeof(FormatConditionEnum), cmbCondition.SelectedValue.ToString());
				fc.Value1 = txtValue1.Text;
				fc.Value2 = txtValue2.Text;
				SDGridHelper.GetStyleFormatConditions(grdX).Add(fc);
			}
			else
			{
				SDGridHelper.GetStyleFormatConditions(pvtX).Add(SDGridHelper.GetPivotStyleFormatCondition(Color.Empty, btnColor.BackColor));
			}
			FillList();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			int idx = lstConditions.SelectedIndex;
			if (idx < 0)
			{
				return;
			}
			if (grdX != null)
			{
				SDGridHelper.GetStyleFormatConditions(grdX).RemoveAt(idx);
			}
			else
			{
				SDGridHelper.GetStyleFormatConditions(pvtX).RemoveAt(idx);
			}
			FillList();
		}
	}
}
