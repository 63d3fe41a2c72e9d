/*
 * The dialog builds all its controls in the constructor. The caller sets txMain before showing it:
 * Load copies the current selection into the text field, and OK replaces that selection with the
 * composed link.
 */
using System;
using System.Windows.Forms;

namespace ZallaFen
{
    // Inserts a hyperlink (shown text and address) at the input position of txMain; the text
    // control stand-in keeps it as text "Text (Adresse)".
    public class frmHyperlink : Form
    {
        /// <summary>
        /// May stay null. In that case no text is prefilled and OK never closes the dialog.
        /// </summary>
        public TXTextControl.TextControl txMain;
        readonly TextBox txtText = new TextBox { Left = 80, Top = 12, Width = 260 };
        readonly TextBox txtUrl = new TextBox { Left = 80, Top = 42, Width = 260, Text = "https://" };

        public frmHyperlink()
        {
            Text = "Hyperlink einfügen";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(354, 110);
            Button ok = new Button { Text = "OK", Left = 184, Top = 76, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Abbrechen", Left = 266, Top = 76, DialogResult = DialogResult.Cancel };
            // The prefill happens on Load, so txMain has to be set before the dialog is shown.
            Load += (s, e) => { if (txMain != null) txtText.Text = txMain.Selection.Text; };
            ok.Click += (s, e) =>
            {
                string url = txtUrl.Text.Trim();
                // DialogResult.None cancels the closing that the OK button's DialogResult would
                // cause. An empty address or a missing txMain therefore keeps the dialog open.
                if (url.Length == 0 || txMain == null) { DialogResult = DialogResult.None; return; }
                // An empty text inserts only the address. Text "Start" with address a becomes
                // "Start (a)".
                txMain.Selection.Text = txtText.Text.Trim().Length == 0 ? url : txtText.Text.Trim() + " (" + url + ")";
            };
            Controls.AddRange(new Control[] { new Label { Text = "Text", Left = 12, Top = 15, AutoSize = true }, txtText, new Label { Text = "Adresse", Left = 12, Top = 45, AutoSize = true }, txtUrl, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
