/*
 * Accounting menu handlers of the main form. Most of them pass a form name and the menu caption to
 * FormDisplay, which opens that screen with that title. The cash book entry instead builds the
 * voucher form itself, so it can set the mode flag on the instance before showing it.
 */
using System;

namespace ZenlaVik
{
    public partial class frmMain
    {
        private void mnuAccounting_Payments_Click(object sender, EventArgs e)
        {
            FormDisplay("frmVouchers", mnuAccounting_Payments.Caption);
        }

        private void mnuAccounting_Accounts_Click(object sender, EventArgs e)
        {
            FormDisplay("frmAccounts", mnuAccounting_Accounts.Caption);
        }

        private void mnuAccounting_PrintJournal_Click(object sender, EventArgs e)
        {
            FormDisplay("frmPrintJournal", mnuAccounting_PrintJournal.Caption);
        }

        private void mnuAccounting_Dunning_Click(object sender, EventArgs e)
        {
            FormDisplay("frmDunnings", mnuAccounting_Dunning.Caption);
        }

        private void mnuAccounting_ExportFibu_Click(object sender, EventArgs e)
        {
            FormDisplay("frmExportFibu1", mnuAccounting_ExportFibu.Caption);
        }

        private void mnuAccounting_CashBook_Click(object sender, EventArgs e)
        {
            // The voucher screen in cash book mode (balance, closings).
            frmVouchers frm = new frmVouchers(mclsAppSettings);
            // The flag is set before Show. The form is shown modeless, so the handler returns
            // without waiting for the window to close.
            frm.mbIsCashBook = true;
            frm.Show();
        }
    }
}
