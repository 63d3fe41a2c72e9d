using System.Windows.Forms;

namespace ZallaFen.SHKConnect
{
    /// <summary>
    /// Asks for the shop login (Username, Password, CustomerId). psResult holds them after OK,
    /// null after cancel.
    /// </summary>
    public class frmSHKUserDialog : Form
    {
        private readonly TextBox txtUsername = new TextBox { Left = 120, Top = 12, Width = 200 };
        private readonly TextBox txtPassword = new TextBox { Left = 120, Top = 40, Width = 200, UseSystemPasswordChar = true };
        private readonly TextBox txtCustomerId = new TextBox { Left = 120, Top = 68, Width = 200 };

        public ParamString psResult = null;

        public frmSHKUserDialog(ParamString psInput)
        {
            Text = "SHK Connect - Anmeldung";
            ClientSize = new System.Drawing.Size(332, 132);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Button btnOK = new Button { Text = "OK", Left = 164, Top = 100, Width = 76, DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Abbrechen", Left = 244, Top = 100, Width = 76, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] {
                new Label { Text = "Benutzername", Left = 12, Top = 15, Width = 104 }, txtUsername,
                new Label { Text = "Passwort", Left = 12, Top = 43, Width = 104 }, txtPassword,
                new Label { Text = "Kundennummer", Left = 12, Top = 71, Width = 104 }, txtCustomerId, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            txtUsername.Text = DataHandler.CString(psInput.GetValue("Username", ""));
            txtPassword.Text = DataHandler.CString(psInput.GetValue("Password", ""));
            txtCustomerId.Text = DataHandler.CString(psInput.GetValue("CustomerId", ""));
            FormClosing += (s, e) =>
            {
                psResult = null;
                if (DialogResult != DialogResult.OK) return;
                psResult = new ParamString("");
                psResult.SetValue("Username", txtUsername.Text);
                psResult.SetValue("Password", txtPassword.Text);
                psResult.SetValue("CustomerId", txtCustomerId.Text);
            };
        }
    }
}
