/*
 * Tests how ScreenHandler moves values between a DataRow and a form's controls, matched by each
 * control's DataField, and how the filter controls build SQL text. The first two tests follow one
 * path: a row is displayed in the form, the controls are changed, and the values are accepted back
 * into the row. Modified flags are checked along the way. SDCheckedComboBox and SDSelect are
 * checked for the IN list and WHERE text they return for a MySQL database.
 */
using System.Collections;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Xunit;
using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;

namespace Enterprise.Tests
{
    // The data-bound controls as the screens use them through ScreenHandler, and the filter controls.
    public class ControlsTests
    {
        /// <summary>
        /// The remark box sits inside a panel, so displaying, accepting and the modified check must
        /// all reach controls nested in containers, not just the form's direct children.
        /// </summary>
        [Fact]
        public void ScreenHandler_RoundTripsARecordThroughTheForm()
        {
            var dt = new DataTable("tblAdress");
            dt.Columns.Add("Name1", typeof(string));
            dt.Columns.Add("Active", typeof(bool));
            dt.Columns.Add("Remark", typeof(string));
            DataRow dr = dt.Rows.Add("Muster GmbH", true, "alt");
            using (var form = new XtraForm())
            {
                var name = new SDTextBox { DataField = "Name1" };
                var active = new SDCheckBox { DataField = "Active" };
                var panel = new PanelControl();
                var remark = new SDMultiLineTextBox { DataField = "Remark" };
                panel.Controls.Add(remark);
                form.Controls.AddRange(new System.Windows.Forms.Control[] { name, active, panel });

                ScreenHandler.DisplayDataRowAtForm(form, dr);
                Assert.Equal("Muster GmbH", name.Text);
                Assert.True(active.Checked);
                Assert.Equal("alt", remark.Text);

                name.Text = "Neu KG";
                active.Checked = false;
                remark.Text = "neu";
                Assert.False(ScreenHandler.IsModified(form)); // values set by code are no user change
                // Setting the flag on the nested remark box alone is enough to make the whole form
                // report a change.
                remark.IsModified = true;
                Assert.True(ScreenHandler.IsModified(form));
                // Accept copies each control's current value into its column. The unchecked box
                // writes false into the bool column.
                ScreenHandler.AcceptDataRowFromForm(form, dr);
                Assert.Equal("Neu KG", dr["Name1"]);
                Assert.Equal(false, dr["Active"]);
                Assert.Equal("neu", dr["Remark"]);
                // Once the flags are cleared, the form reports unmodified again even though the
                // row now holds the new values.
                ScreenHandler.ClearModifiedFlag(form);
                Assert.False(ScreenHandler.IsModified(form));
            }
        }

        // An empty date and an amount are written into the row, and the walk goes on to the fields after them.
        [Fact]
        public void ScreenHandler_AcceptsAnEmptyDateAndAnAmount()
        {
            var dt = new DataTable("tblAdress");
            dt.Columns.Add("Birthday", typeof(System.DateTime));
            dt.Columns.Add("Amount", typeof(double));
            dt.Columns.Add("Name1", typeof(string));
            // The row starts with a real date and 0.0, so the asserts can tell the accepted values
            // from the old ones.
            DataRow dr = dt.Rows.Add(new System.DateTime(2020, 1, 1), 0.0, "alt");
            // The accept runs inside Dialogs.Answer with OK as the answer. The returned texts must
            // be empty, so the null date and the amount must get through without any dialog text.
            var texts = Dialogs.Answer(System.Windows.Forms.DialogResult.OK, () =>
            {
                using (var form = new XtraForm())
                {
                    var birthday = new SDDateTimePicker { DataField = "Birthday" };
                    var amount = new SDCalcEdit { DataField = "Amount" };
                    var name = new SDTextBox { DataField = "Name1" };
                    form.Controls.AddRange(new System.Windows.Forms.Control[] { birthday, amount, name });
                    // A null picker value must reach the row as DBNull.Value, replacing
                    // 2020-01-01.
                    birthday.EditValue = null;
                    amount.EditValue = 12.5;
                    name.Text = "Neu KG";
                    ScreenHandler.AcceptDataRowFromForm(form, dr);
                }
            });
            Assert.Empty(texts);
            Assert.Equal(System.DBNull.Value, dr["Birthday"]);
            Assert.Equal(12.5, dr["Amount"]);
            Assert.Equal("Neu KG", dr["Name1"]);
        }

        [Fact]
        public void CheckedComboBox_BuildsTheInListOfTheCheckedValues()
        {
            var dt = new DataTable();
            dt.Columns.Add("Id", typeof(string));
            dt.Columns.Add("Text", typeof(string));
            dt.Rows.Add("A", "Alpha");
            dt.Rows.Add("B", "Beta");
            dt.Rows.Add("C", "Gamma");
            var combo = new SDCheckedComboBox { DataBaseType = DataHandler.SupportedDatabases.MySQL, TypeCode = 18 };
            combo.DataSource = dt;
            combo.DisplayMember = "Text";
            combo.ValueMember = "Id";
            // With no item checked, the result is the empty string rather than an empty IN clause.
            Assert.Equal("", combo.SqlInString(false));
            combo.Properties.Items[0].CheckState = System.Windows.Forms.CheckState.Checked;
            combo.Properties.Items[2].CheckState = System.Windows.Forms.CheckState.Checked;
            // Items 0 and 2 are checked, so their ValueMember values A and C are quoted and joined
            // in list order. B is left out, giving " IN ('A','C')".
            Assert.Equal(" IN ('A','C')", combo.SqlInString(false));
        }

        // A number field with a list of values, as the cash book's "Mandant": the company chosen
        // from the list is the filter's value.
        [Fact]
        public void Select_NumberChosenFromItsListIsTheFilterValue()
        {
            var values = new DataTable();
            values.Columns.Add("ID", typeof(int));
            values.Columns.Add("Caption", typeof(string));
            values.Rows.Add(1, "Zentrale");
            values.Rows.Add(2, "Filiale");
            using (var form = new XtraForm())
            {
                var select = new SDSelect { DatabaseType = DataHandler.SupportedDatabases.MySQL };
                form.Controls.Add(select);
                form.Show();
                // The item carries the field name, its caption, the integer type code and the
                // table of values. The chosen ID becomes the filter value.
                select.DataSource = new ArrayList { new SelectItem("IdCompany", "Mandant", DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.strInt), values) };
                select.DefaultItem = "IdCompany";
                select.DefaultValue = "2";
                // Because the field is numeric, 2 appears unquoted. The string field in the next
                // test gets its values in quotes.
                Assert.Equal("IdCompany = 2", select.SqlWhere);
            }
        }

        /// <summary>
        /// Each case uses a comparator from a different group on the string field Name1. BeginsWith
        /// puts % inside the quotes after the text. IsBetween takes TextTo as its upper bound,
        /// while the other cases leave TextTo empty.
        /// </summary>
        [Theory]
        [InlineData(SDSelect.enuComparators.BeginsWith, "Mu", "", "Name1 LIKE 'Mu%'")]
        [InlineData(SDSelect.enuComparators.NotEqual, "Muster", "", "Name1 <> 'Muster'")]
        [InlineData(SDSelect.enuComparators.IsBetween, "A", "M", "Name1 BETWEEN 'A' AND 'M'")]
        public void Select_BuildsTheWhereOfEachComparatorGroup(SDSelect.enuComparators comparator, string text, string textTo, string where)
        {
            var select = new SDSelect { DatabaseType = DataHandler.SupportedDatabases.MySQL };
            select.DataSource = new ArrayList { new SelectItem("Name1", "Name") };
            // The selected item names the same field as the one in DataSource, so the WHERE uses
            // Name1.
            select.SetSelectedItem(new SelectItem("Name1", "Name"));
            select.DefaultComparator = comparator;
            select.Text = text;
            select.TextTo = textTo;
            Assert.Equal(where, select.SqlWhere);
        }

        // A record without a date, shown after one with a date, empties a picker whose null input is left at Default, from
        // a row as from a parameter string.
        [Fact]
        public void ScreenHandler_EmptyDateOfTheNextRecordEmptiesThePicker()
        {
            var dt = new DataTable("tblAdress");
            dt.Columns.Add("Birthday", typeof(System.DateTime));
            using (var form = new XtraForm())
            {
                var birthday = new SDDateTimePicker { DataField = "Birthday" };
                birthday.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.Default;
                form.Controls.Add(birthday);
                ScreenHandler.DisplayDataRowAtForm(form, dt.Rows.Add(new System.DateTime(2020, 1, 1)));
                // The second row's DBNull must clear the picker rather than leave the 2020-01-01
                // shown by the first row.
                ScreenHandler.DisplayDataRowAtForm(form, dt.Rows.Add(System.DBNull.Value));
                Assert.Null(birthday.EditValue);
                ScreenHandler.DisplayParamStringAtForm(form, new ParamString("Birthday=2020-01-01"));
                // A parameter with nothing after the equals sign counts as an empty date and
                // clears the picker the same way a DBNull row does.
                ScreenHandler.DisplayParamStringAtForm(form, new ParamString("Birthday="));
                Assert.Null(birthday.EditValue);
            }
        }
    }
}
