/*
 * The dialog is built entirely in the constructor around the image passed in. It reads the image's
 * SaveMode to preselect a choice and writes it back only on OK, so Cancel leaves the image
 * untouched.
 */
using System;
using System.Windows.Forms;

namespace FormDesigner
{
    // How an image of the template is saved: as data in the template or as a reference to its file.
    public class frmImageSettings : Form
    {
        public frmImageSettings(TXTextControl.Image image)
        {
            Text = "Speichereinstellungen";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(320, 130);
            // Each button is checked only for its own mode. With any other SaveMode, neither
            // button starts checked.
            RadioButton rbData = new RadioButton { Text = "Als Daten in der Vorlage speichern", Left = 12, Top = 12, AutoSize = true, Checked = image.SaveMode == TXTextControl.ImageSaveMode.SaveAsData };
            RadioButton rbRef = new RadioButton { Text = "Als Verweis auf die Datei speichern", Left = 12, Top = 38, AutoSize = true, Checked = image.SaveMode == TXTextControl.ImageSaveMode.SaveAsFileReference };
            // A null file name shows as empty, and long names are cut with an ellipsis.
            Label lblFile = new Label { Text = image.FileName ?? "", Left = 30, Top = 62, Width = 280, AutoEllipsis = true };
            Button ok = new Button { Text = "OK", Left = 152, Top = 94, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Abbrechen", Left = 234, Top = 94, DialogResult = DialogResult.Cancel };
            // Anything other than the reference choice saves as data. So OK with neither button
            // checked sets SaveAsData.
            ok.Click += (s, e) => image.SaveMode = rbRef.Checked ? TXTextControl.ImageSaveMode.SaveAsFileReference : TXTextControl.ImageSaveMode.SaveAsData;
            Controls.AddRange(new Control[] { rbData, rbRef, lblFile, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
