using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TXTextControl;

namespace ZallaFen.Controls.IO
{
    // The dialogs of SDTextControl: field selection and properties, headers and footers, table
    // insert and format, page margins. Plain forms built in code.
    public partial class SDTextControl
    {
        static DialogResult Ask(IWin32Window owner, string title, params Control[] body)
        {
            using (Form f = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ClientSize = new System.Drawing.Size(360, 40) })
            {
                FlowLayoutPanel p = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
                p.Controls.AddRange(body);
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK }, cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
                FlowLayoutPanel b = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                b.Controls.Add(cancel); b.Controls.Add(ok);
                f.Controls.Add(p); f.Controls.Add(b);
                f.AcceptButton = ok; f.CancelButton = cancel;
                f.ClientSize = new System.Drawing.Size(360, Math.Min(560, body.Sum(c => c.Height + 8) + 50));
                return f.ShowDialog(owner);
            }
        }

        static NumericUpDown Num(decimal value, decimal min, decimal max) { return new NumericUpDown { Minimum = min, Maximum = max, Value = Math.Max(min, Math.Min(max, value)), Width = 120 }; }
        static Label Lbl(string text) { return new Label { Text = text, AutoSize = true }; }

        public int DlgSelectField(bool dataFields, bool detailFields, bool allFields) { return DlgSelectField(dataFields, detailFields, allFields, false, false); }
        // Offers the fields of the form type: data fields (ID < 1000, in a header or footer only
        // those allowed there) or the fields of the detail table. Returns the chosen ID, else 0.
        public int DlgSelectField(bool dataFields, bool detailFields, bool allFields, bool headerFields, bool footerFields)
        {
            List<TxControlDataField> l = DataFields.Values.Where(f => allFields
                || (dataFields && f.ID < 1000 && (!headerFields || f.AllowInHeader) && (!footerFields || f.AllowInFooter))
                || (detailFields && f.ID >= DetailTableId && f.ID < DetailTableId + 1000)).OrderBy(f => f.ID).ToList();
            ListBox lb = new ListBox { Width = 340, Height = 400 };
            foreach (TxControlDataField f in l) lb.Items.Add(f.ID + " - " + (f.Description != "" ? f.Description : f.Name));
            if (lb.Items.Count > 0) lb.SelectedIndex = 0;
            lb.DoubleClick += (s, e) => lb.FindForm().DialogResult = DialogResult.OK;
            if (Ask(this, "Datenfeld einfügen", lb) != DialogResult.OK || lb.SelectedIndex < 0) return 0;
            return l[lb.SelectedIndex].ID;
        }

        public void DlgFieldProperties(int fieldId)
        {
            TxControlDataField f = PelriTraFunctions.FieldByID(fieldId, DataFields, DataFieldsConversion);
            Ask(this, "Feldeigenschaften", Lbl("ID: " + fieldId), Lbl("Datenfeld: " + (f != null ? f.Name : "?")), Lbl("Format: " + (f != null ? f.Format : "")), Lbl("Beschreibung: " + (f != null ? f.Description : "")));
        }

        // Header and footer on or off.
        public void DlgHeaderSettings()
        {
            HeaderFooterCollection hf = mTx.HeadersAndFooters;
            CheckBox h = new CheckBox { Text = "Kopfzeile", Checked = hf.GetItem(HeaderFooterType.Header) != null, AutoSize = true };
            CheckBox f = new CheckBox { Text = "Fußzeile", Checked = hf.GetItem(HeaderFooterType.Footer) != null, AutoSize = true };
            if (Ask(this, "Kopf- und Fußzeilen", h, f) != DialogResult.OK) return;
            if (h.Checked) hf.Add(HeaderFooterType.Header); else hf.Remove(HeaderFooterType.Header);
            if (f.Checked) hf.Add(HeaderFooterType.Footer); else hf.Remove(HeaderFooterType.Footer);
            IsModified = true;
        }

        // A table of chosen size; its ID is the first free one below 1000.
        public void DlgInsertTable()
        {
            NumericUpDown rows = Num(2, 1, 500), cols = Num(3, 1, 50);
            if (Ask(this, "Tabelle einfügen", Lbl("Zeilen"), rows, Lbl("Spalten"), cols) != DialogResult.OK) return;
            int id = 10;
            while (mTx.Tables.GetItem(id) != null) id++;
            Done(mTx.Tables.Add((int)rows.Value, (int)cols.Value, id));
        }

        // Column widths of the table at the cursor (twips).
        public void TableFormatDialog()
        {
            Table t = CurTable();
            NumericUpDown w = Num(t.Columns[1].Width, 100, 20000);
            if (Ask(this, "Tabelle " + t.ID, Lbl("Spaltenbreite (Twips)"), w) != DialogResult.OK) return;
            for (int c = 1; c <= t.Columns.Count; c++) t.Columns[c].Width = (int)w.Value;
            IsModified = true;
        }

        // Page margins in millimetres (567 twips per cm).
        public void DlgPageSetup()
        {
            PageMargins m = mTx.PageMargins;
            NumericUpDown l = Num((decimal)(m.Left / 56.7), 0, 100), t = Num((decimal)(m.Top / 56.7), 0, 100), r = Num((decimal)(m.Right / 56.7), 0, 100), b = Num((decimal)(m.Bottom / 56.7), 0, 100);
            if (Ask(this, "Seite einrichten", Lbl("Rand links (mm)"), l, Lbl("Rand oben (mm)"), t, Lbl("Rand rechts (mm)"), r, Lbl("Rand unten (mm)"), b) != DialogResult.OK) return;
            mTx.PageMargins = new PageMargins((double)l.Value * 56.7, (double)t.Value * 56.7, (double)r.Value * 56.7, (double)b.Value * 56.7);
            IsModified = true;
        }
    }
}
