/*
 * A modal dialog that shows text in a multiline box for editing. The FormClosing handler copies
 * the box's text into CorrectedText only when the dialog closes with OK; any other close,
 * including the window's close box, leaves CorrectedText as "".
 */
using System.Windows.Forms;

namespace SDScanner
{
    /// <summary>
    /// Lets the user correct the recognised text of a page. CorrectedText is the edited text after
    /// OK and "" after cancel.
    /// </summary>
    public class CorrectTextForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly TextBox txtText = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, AcceptsReturn = true };

        public CorrectTextForm(string text)
        {
            Text = "Text korrigieren";
            ClientSize = new System.Drawing.Size(560, 420);
            StartPosition = FormStartPosition.CenterParent;
            // Added to Controls after the text box so it docks to the bottom first and the Fill
            // text box takes the remaining space.
            Panel pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button btnOK = new Button { Text = "OK", Width = 80, Top = 6, Left = 380, DialogResult = DialogResult.OK, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Button btnCancel = new Button { Text = "Abbrechen", Width = 80, Top = 6, Left = 468, DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            pnlButtons.Controls.AddRange(new Control[] { btnOK, btnCancel });
            Controls.Add(txtText);
            Controls.Add(pnlButtons);
            // Escape cancels. No AcceptButton is set, so Enter inserts a new line in the text box.
            CancelButton = btnCancel;
            txtText.Text = text ?? "";
            // Set before the dialog opens so the property is never null, even if the form closes
            // without the handler running.
            CorrectedText = "";
            FormClosing += (s, e) => CorrectedText = DialogResult == DialogResult.OK ? txtText.Text : "";
        }

        public string CorrectedText { get; private set; }
    }
}
