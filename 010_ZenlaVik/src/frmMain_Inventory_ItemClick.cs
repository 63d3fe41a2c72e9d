/*
 * Inventory menu handlers of the main form. The disposition and minimum stock entries build the
 * same frmArticleDispo form, and the minimum stock entry also sets mbIsDispo to false. Both then
 * hand the ready instance to the FormDisplay overload that takes a form. The remaining entries
 * open screens by name or run MoveInventoryToStock directly.
 */
using System;

using DevExpress.XtraBars;

namespace ZenlaVik
{
    public partial class frmMain : DevExpress.XtraEditors.XtraForm
    {
        private void mnuInventory_ArticleDispo_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmArticleDispo frm = new frmArticleDispo(mclsAppSettings);
            frm.mbShowObstructed = true;
            frm.Text = mnuInventory_ArticleDispo.Caption;
            // Passing the built instance rather than a name keeps the flags set above on the form
            // that is displayed.
            FormDisplay(frm, false);
        }

        private void mnuInventory_MinimumStock_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmArticleDispo frm = new frmArticleDispo(mclsAppSettings);
            frm.mbShowObstructed = true;
            frm.mbIsDispo = false;
            frm.Text = mnuInventory_ArticleDispo.Caption;
            FormDisplay(frm, false);
        }

        private void mnuInventory_Stock_Click(object sender, EventArgs e)
        {
            FormDisplay("frmStockBooking", mnuInventory_Stock.Caption);
        }

        private void mnuInventory_StockTransfer_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmStockTransfer", mnuInventory_StockTransfer.Caption);
        }

        private void mnuInventory_Booking_Click(object sender, EventArgs e)
        {
            FormDisplay("frmInventoryBooking", mnuInventory_Booking.Caption);
        }

        private void mnuInventory_Process_Click(object sender, EventArgs e)
        {
            // The inventory transfer runs straight from the menu, with no screen in between.
            MoveInventoryToStock();
        }

        private void mnuInventory_Print_Click(object sender, EventArgs e)
        {
            FormDisplay("frmReportsSelection", mnuInventory_Print.Caption, "inventory");
        }
    }
}
