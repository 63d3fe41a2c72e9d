/*
 * Master data and data exchange menu handlers of the main form. Plain entries pass a form name, a
 * title and sometimes a text argument to FormDisplay. Licensed features first call
 * DemoLicenceHandler with a fixed feature key and return early when it answers false. The EDI
 * import and export entries share one dialog class, chosen by a boolean constructor argument, and
 * wrap their work in try blocks so exceptions go to the shared exception handler instead of
 * leaving the click event. A few windows are built and shown directly rather than through
 * FormDisplay.
 */
using System;
using System.Windows.Forms;

using ZallaFen;

using DevExpress.XtraBars;

namespace ZenlaVik
{
    public partial class frmMain : DevExpress.XtraEditors.XtraForm
    {
        private void mnuDatas_DMS_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDMSForm();
        }

        private void mnuDatas_Exchange_EDIImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // A false answer from the licence check ends the handler before any dialog is
                // created. The key is a fixed string for each menu entry.
                if (!mclsAppSettings.DemoLicenceHandler("EDIImport"))
                {
                    return;
                }
                // The dialog is shown modally inside using, so it is disposed as soon as the user
                // closes it. Here true selects the import case.
                using (frmExchangeEDI frm = new frmExchangeEDI(mclsAppSettings, true))
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuDatas_Employees_Click(object sender, EventArgs e)
        {
            FormDisplay("frmEmployees", mnuDatas_Employees.Caption);
        }

        private void mnuDatas_Assemblies_Click(object sender, EventArgs e)
        {
            // The string "true" is the optional argument that FormDisplay receives. The constants
            // and XML import entries pass it the same way.
            FormDisplay("frmArticlesAssemblies", mnuDatas_Assemblies.Caption, "true");
        }

        private void mnuDatas_Exchange_EDIExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (!mclsAppSettings.DemoLicenceHandler("EDIExport"))
                {
                    return;
                }
                // This is the same dialog class as the import entry, but false selects the export
                // case.
                using (frmExchangeEDI frm = new frmExchangeEDI(mclsAppSettings, false))
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuDatas_PriceLists_Click(object sender, EventArgs e)
        {
            FormDisplay("frmPriceLists", mnuSetup_PriceLists.Caption);
        }

        private void mnuDatas_FullTextSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The search window is created and shown modeless without FormDisplay, so each click
            // opens a new window.
            frmFreeTextSearch frm = new frmFreeTextSearch(mclsAppSettings);
            frm.Show();
        }

        private void mnuDatas_Cube_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!mclsAppSettings.DemoLicenceHandler("Datenanalyse"))
            {
                return;
            }
            // This line is reached only when the licence check passes. Like the search window, a
            // new modeless instance opens on each click.
            frmPivotGrid_GarreVikSource frm = new frmPivotGrid_GarreVikSource(mclsAppSettings);
            frm.Show();
        }

        private void mnuDatas_Exchange_OutlookImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!mclsAppSettings.DemoLicenceHandler("MSOutlook"))
            {
                return;
            }
            using (frmExchangeAll frm = new frmExchangeAll(mclsAppSettings))
            {
                // The import flag and the title are set before ShowDialog, which blocks until the
                // dialog closes.
                frm.boOutlookImport = true;
                frm.Text = "Outlook";
                // Owner ties the dialog to the main form, so WinForms keeps it in front of the
                // main window and minimizes it together with that window.
                frm.Owner = this;
                frm.ShowDialog();
            }
        }

        private void mnuDatas_Articles_Click(object sender, EventArgs e)
        {
            ShowArticlesForm();
        }

        private void mnuDatas_Adress_Click(object sender, EventArgs e)
        {
            ShowAdressForm();
        }

        private void mnuDatas_Constants_Click(object sender, EventArgs e)
        {
            FormDisplay("frmConstants", mnuSetup_Constants.Caption, "true");
        }

        private void mnuDatas_RebatGroups_Click(object sender, EventArgs e)
        {
            FormDisplay("frmRebatGroups", mnuSetup_RebatGroups.Caption);
        }

        private void mnuDatas_Objects_Click(object sender, EventArgs e)
        {
            FormDisplay("frmObjects", mnuDatas_Objects.Caption);
        }

        private void mnuDatas_Specifications_ItemClick(object sender, ItemClickEventArgs e)
        {
            // An empty title is passed here, so any caption the window shows cannot come from a
            // menu item.
            FormDisplay("frmSpecifications", "");
        }

        private void mnuDatas_Rooms_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmRooms", "");
        }

        private void mnuDatas_DriverLog_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmLogBook_Driver", "");
        }

        private void mnuDatas_Cars_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmCars", "");
        }

        private void mnuDatas_Instruments_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmInstruments", "");
        }

        private void mnuDatas_PrivacyRelations_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The feature key passed to the licence check is independent of the form name that
            // FormDisplay receives afterwards.
            if (!mclsAppSettings.DemoLicenceHandler("Verfahrensverzeichnis"))
            {
                return;
            }
            FormDisplay("frmPrivacy_Relations", "");
        }

        private void mnuDatas_Exchange_XMLImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!mclsAppSettings.DemoLicenceHandler("XMLImport"))
            {
                return;
            }
            FormDisplay("frmXMLExchange", "", "true");
        }
    }
}
