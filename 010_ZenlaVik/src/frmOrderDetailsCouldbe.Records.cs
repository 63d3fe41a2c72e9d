/*
 * Saves this form's settings when it is disposed, and writes the form's input into the Calculation
 * record of mclsDocs. RecordUpdate checks input, deletes every existing Calculation entry, adds
 * one, fills it from the form and saves it. Errors are shown through the shared exception handler
 * instead of being rethrown.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenlaVik.Tables;
using SDHelpers;
using ZallaFen;
using ZallaFen.DBConnection;

namespace ZenlaVik
{
    public partial class frmOrderDetailsCouldbe : DevExpress.XtraEditors.XtraForm
    {
        protected override void Dispose(bool disposing)
        {
            // Runs before base.Dispose, while the form and its controls are still intact.
            mclsAppSettings.SetIniFormValues(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private bool RecordUpdate()
        {
            try
            {
                // If the check throws, nothing has been deleted yet and the method returns false.
                ScreenHandler.CheckInput(this);

                // Rabatt löschen
                mclsDocs.Calculation.DeleteAll();

                // von FORM in den Datensatz übernehmen
                mclsDocs.Calculation.Add();
                mclsDocs.Calculation.AcceptFromForm(this);
                mclsDocs.Calculation.Update();

                // Set only after Update succeeds.
                mbOkClicked = true;
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        private void RecordAdd()
        {
            try
            {
                mclsDocs.Calculation.Add();
            }
            catch (Exception ex)
            {
                // The caller gets no sign that Add failed.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
    }
}
