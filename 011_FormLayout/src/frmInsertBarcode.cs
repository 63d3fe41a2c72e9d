/*
 * The caller sets FieldNames to fill the field list, shows the dialog and afterwards reads the
 * choices through the read-only properties. The combo box index is the link between the shown
 * entry and its field object. OK is refused while no field is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TXTextControl.Barcode;
using ZallaFen.Controls.IO;

namespace FormDesigner
{
    // Chooses the data field a barcode shows, its type, its name and whether the text is printed
    // under it.
    public class frmInsertBarcode : Form
    {
        readonly ComboBox cboField = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 110, Top = 12, Width = 220 };
        readonly ComboBox cboType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 110, Top = 42, Width = 220 };
        readonly TextBox txtName = new TextBox { Left = 110, Top = 72, Width = 220, Text = "Barcode" };
        readonly CheckBox chkShowText = new CheckBox { Left = 110, Top = 100, Text = "Text anzeigen", AutoSize = true, Checked = true };
        /// <summary>
        /// Kept in the same order as the items of cboField, so an item's index also points to its
        /// field.
        /// </summary>
        List<TxControlDataField> fields = new List<TxControlDataField>();

        public frmInsertBarcode()
        {
            Text = "Barcode einfügen";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(344, 166);
            // Every BarcodeType value is offered, and the first one is preselected.
            foreach (BarcodeType t in Enum.GetValues(typeof(BarcodeType))) cboType.Items.Add(t);
            cboType.SelectedIndex = 0;
            Button ok = new Button { Text = "OK", Left = 174, Top = 130, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Abbrechen", Left = 256, Top = 130, DialogResult = DialogResult.Cancel };
            // Without a field, for example when FieldNames is empty or was never set,
            // DialogResult.None keeps the dialog open.
            ok.Click += (s, e) => { if (cboField.SelectedIndex < 0) DialogResult = DialogResult.None; };
            Controls.AddRange(new Control[] { new Label { Text = "Datenfeld", Left = 12, Top = 15, AutoSize = true }, cboField, new Label { Text = "Barcodetyp", Left = 12, Top = 45, AutoSize = true }, cboType, new Label { Text = "Name", Left = 12, Top = 75, AutoSize = true }, txtName, chkShowText, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public List<TxControlDataField> FieldNames
        {
            get { return fields; }
            set
            {
                // A null list is replaced by an empty one, so Selected can always index into
                // fields.
                fields = value ?? new List<TxControlDataField>();
                cboField.Items.Clear();
                // Each entry reads "ID - Description", or the Name when the description is empty.
                // For example, ID 12 with name "Kunde" and no description is shown as "12 -
                // Kunde".
                foreach (TxControlDataField f in fields) cboField.Items.Add(f.ID + " - " + (string.IsNullOrEmpty(f.Description) ? f.Name : f.Description));
                // The first field is preselected, so OK works right away whenever the list is not
                // empty.
                if (cboField.Items.Count > 0) cboField.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Relies on fields and the combo items sharing their order, which only the FieldNames
        /// setter establishes.
        /// </summary>
        TxControlDataField Selected { get { return cboField.SelectedIndex >= 0 ? fields[cboField.SelectedIndex] : null; } }
        /// <summary>
        /// Always a value, since the constructor preselects index 0 of the full enum list.
        /// </summary>
        public BarcodeType BarcodeType { get { return (BarcodeType)cboType.SelectedItem; } }
        public bool ShowText { get { return chkShowText.Checked; } }
        /// <summary>
        /// With no field selected, the name is empty and the ID below is 0.
        /// </summary>
        public string SelectedFieldName { get { return Selected != null ? Selected.Name : ""; } }
        public int SelectedID { get { return Selected != null ? Selected.ID : 0; } }
        public string BarcodeName { get { return txtName.Text; } }
    }
}
