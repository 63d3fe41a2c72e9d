/*
 * Office menu handlers of the main form that open frmMyOffice with different page numbers. The
 * constructor's integer is 1 for EmailIn, 2 for EmailOut, 3 for Contacts and 0 for Termine. Every
 * handler except Today builds a new instance, asks ScreenHandler whether it is already open, and
 * then either raises that window or shows the new one. The two mail entries and the appointment
 * entry sit behind licence checks, while contacts do not.
 */
using System;

using DevExpress.XtraBars;

using ZallaFen;

namespace ZenlaVik
{
    public partial class frmMain
    {
        private void mnuOffice_EmailIn_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Both mail entries check the same feature key, so one answer from
                // DemoLicenceHandler decides both of them.
                if (!mclsAppSettings.DemoLicenceHandler("eMails"))
                {
                    return;
                }
                frmMyOffice frm = new frmMyOffice(mclsAppSettings, 1);
                // When IsFormOpen returns true, the open window is brought to the front and the
                // instance built above is left unshown.
                if (ScreenHandler.IsFormOpen(frm))
                {
                    ScreenHandler.BringOpenFormToFront(frm);
                }
                else
                {
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuOffice_EmailOut_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (!mclsAppSettings.DemoLicenceHandler("eMails"))
                {
                    return;
                }
                frmMyOffice frm = new frmMyOffice(mclsAppSettings, 2);
                if (ScreenHandler.IsFormOpen(frm))
                {
                    ScreenHandler.BringOpenFormToFront(frm);
                }
                else
                {
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuOffice_Today_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Unlike the other entries here, this handler does not build a form itself.
            DisplayOrCloseTodayForm();
        }

        private void mnuOffice_Contacts_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Contacts are opened without any licence check.
                frmMyOffice frm = new frmMyOffice(mclsAppSettings, 3);
                if (ScreenHandler.IsFormOpen(frm))
                {
                    ScreenHandler.BringOpenFormToFront(frm);
                }
                else
                {
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuOffice_Termine_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The appointment page is gated by its own feature key, separate from the mail
                // key.
                if (!mclsAppSettings.DemoLicenceHandler("Terminplaner"))
                {
                    return;
                }
                frmMyOffice frm = new frmMyOffice(mclsAppSettings, 0);
                if (ScreenHandler.IsFormOpen(frm))
                {
                    ScreenHandler.BringOpenFormToFront(frm);
                }
                else
                {
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
    }
}
