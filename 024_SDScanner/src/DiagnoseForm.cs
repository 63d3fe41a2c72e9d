/*
 * Lists each line of the diagnosis results in a read-only text box with one close button. Because
 * the close button is both AcceptButton and CancelButton, Enter and Escape both close the dialog
 * with OK.
 */
using System.Windows.Forms;
using TwainDotNet;

namespace SDScanner
{
    /// <summary>
    /// Shows the results of a scanner diagnosis.
    /// </summary>
    public class DiagnoseForm : DevExpress.XtraEditors.XtraForm
    {
        public DiagnoseForm(Diagnostics diagnostics)
        {
            Text = "Scanner-Diagnose";
            ClientSize = new System.Drawing.Size(480, 320);
            StartPosition = FormStartPosition.CenterParent;
            TextBox txtResults = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
            txtResults.Lines = diagnostics.Results.ToArray();
            Button btnClose = new Button { Text = "Schließen", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // The Fill box is added first so the bottom-docked button keeps its own space.
            Controls.Add(txtResults);
            Controls.Add(btnClose);
            AcceptButton = CancelButton = btnClose;
        }
    }
}
