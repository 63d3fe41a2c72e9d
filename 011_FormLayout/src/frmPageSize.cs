/*
 * Dialog that lets the user pick a page size for a template. Choosing a preset copies its
 * millimetre values into the two number boxes and locks them; only the last, custom entry leaves
 * the boxes editable. The OK click handler runs before the dialog closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using TXTextControl;

namespace FormDesigner
{
    // Page size of the template: a standard format or width and height in millimetres. OK sets
    // bCheckClicked and mPageSize (twips).
    public class frmPageSize : Form
    {
        public bool bCheckClicked;
        public PageSize mPageSize;

        static readonly string[] Names = { "A4 Hochformat", "A4 Querformat", "A5 Hochformat", "A5 Querformat", "Letter", "Benutzerdefiniert" };
        /// <summary>
        /// Width and height in millimetres for each entry of Names, matched by index.
        /// </summary>
        static readonly int[,] Mm = { { 210, 297 }, { 297, 210 }, { 148, 210 }, { 210, 148 }, { 216, 279 }, { 210, 297 } };
        readonly ComboBox cboFormat = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 12, Top = 12, Width = 220 };
        /// <summary>
        /// Custom sizes are held to 50 to 1000 mm, and every preset value falls inside that range.
        /// </summary>
        readonly NumericUpDown numWidth = new NumericUpDown { Left = 120, Top = 44, Width = 112, Minimum = 50, Maximum = 1000 };
        readonly NumericUpDown numHeight = new NumericUpDown { Left = 120, Top = 74, Width = 112, Minimum = 50, Maximum = 1000 };

        public frmPageSize()
        {
            Text = "Seitengröße";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(246, 150);
            cboFormat.Items.AddRange(Names);
            cboFormat.SelectedIndexChanged += (s, e) =>
            {
                int i = cboFormat.SelectedIndex;
                // A custom entry keeps whatever values the boxes showed last.
                numWidth.Enabled = numHeight.Enabled = i == Names.Length - 1;
                if (i < Names.Length - 1) { numWidth.Value = Mm[i, 0]; numHeight.Value = Mm[i, 1]; }
            };
            // This is set after the handler is wired, so the handler fires and the dialog opens on
            // A4 portrait, 210 by 297 mm, with the boxes locked.
            cboFormat.SelectedIndex = 0;
            Button ok = new Button { Text = "OK", Left = 76, Top = 112, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Abbrechen", Left = 158, Top = 112, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) =>
            {
                bCheckClicked = true;
                // At 56.7 per millimetre, A4 portrait becomes 11907 by 16839.9.
                mPageSize = new PageSize { Width = (float)numWidth.Value * 56.7f, Height = (float)numHeight.Value * 56.7f };
            };
            Controls.AddRange(new Control[] { cboFormat, new Label { Text = "Breite (mm)", Left = 12, Top = 46, AutoSize = true }, numWidth, new Label { Text = "Höhe (mm)", Left = 12, Top = 76, AutoSize = true }, numHeight, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
