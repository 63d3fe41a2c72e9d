using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FormLayout;
using ZallaFen;

namespace FormDesigner
{
    // The form type of a new template, from the lines of FormDesigner.lst (after its first line,
    // ";" lines skipped). msReturnFormType stays "" when nothing is chosen.
    public class frmSelectFormType : Form
    {
        public string msReturnFormType = "";
        readonly ListBox lstTypes = new ListBox { Dock = DockStyle.Fill };
        readonly List<string> types = new List<string>();

        public frmSelectFormType()
        {
            Text = "Formulartyp wählen";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(300, 360);
            string lst = frmEditor.msAppPath + "FormDesigner.lst";
            if (!File.Exists(lst)) lst = Path.Combine(Application.StartupPath, "FormDesigner.lst");
            if (File.Exists(lst))
            {
                string[] lines = File.ReadAllLines(lst, System.Text.Encoding.UTF8);
                for (int i = 1; i < lines.Length; i++)
                {
                    if (lines[i].StartsWith(";") || lines[i].Trim() == "") continue;
                    ParamString ps = new ParamString(lines[i]);
                    types.Add(ps.GetValue("FormType").ToString());
                    lstTypes.Items.Add(ps.GetValue("Description").ToString() + " (" + ps.GetValue("FormType").ToString() + ")");
                }
            }
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button ok = new Button { Text = "OK", Left = 132, Top = 6, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Abbrechen", Left = 214, Top = 6, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => Choose();
            lstTypes.DoubleClick += (s, e) => { Choose(); DialogResult = DialogResult.OK; };
            bottom.Controls.AddRange(new Control[] { ok, cancel });
            Controls.Add(lstTypes);
            Controls.Add(bottom);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        void Choose() { msReturnFormType = lstTypes.SelectedIndex >= 0 ? types[lstTypes.SelectedIndex] : ""; }
    }
}
