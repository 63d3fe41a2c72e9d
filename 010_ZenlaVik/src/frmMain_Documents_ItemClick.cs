/*
 * Printing and report menu handlers of the main form. Most of them open the shared report
 * selection screen through FormDisplay, and a text key such as "sales", "article" or "objects" is
 * passed as the third argument. The two cash box entries build that screen themselves, so they can
 * set mbCashBoxReports before showing it. The label wizard and Intrastat entries open forms of
 * their own.
 */
using System;

using DevExpress.XtraBars;

namespace ZenlaVik
{
    public partial class frmMain : DevExpress.XtraEditors.XtraForm
    {
        private void mnuPrinting_Sales_Click(object sender, EventArgs e)
        {
            // FormDisplay takes the form as a name string, so renaming frmReportsSelection would
            // not be caught by the compiler in these calls.
            FormDisplay("frmReportsSelection", mnuPrinting_Sales.Caption, "sales");
        }

        private void mnuPrinting_Labels_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The label wizard is constructed and shown modeless without FormDisplay, so a new
            // window opens on each click.
            frmLabelWizard frm = new frmLabelWizard(mclsAppSettings);
            frm.Show();
        }

        private void mnuPrinting_Documents_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmReportsSelection", mnuPrinting_Analysis.Caption, "doc_printing");
        }

        private void mnuPrinting_Adress_Click(object sender, EventArgs e)
        {
            FormDisplay("frmReportsSelection", mnuPrinting_Adress.Caption, "adress");
        }

        private void mnuPrinting_Complaint_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmReportsSelection", mnuPrinting_Complaint.Caption, "complaint_analysis");
        }

        private void mnuPrinting_Article_Click(object sender, EventArgs e)
        {
            FormDisplay("frmReportsSelection", mnuPrinting_Article.Caption, "article");
        }

        private void mnuPrinting_Instruments_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmReportsSelection", mnuPrinting_Instruments.Caption, "instruments");
        }

        private void mnuPrinting_Objects_Click(object sender, EventArgs e)
        {
            FormDisplay("frmReportsSelection", mnuPrinting_Objects.Caption, "objects");
        }

        private void mnuPrinting_Rooms_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmReportsSelection", mnuPrinting_Rooms.Caption, "rooms");
        }

        private void mnuPrinting_Privacy_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmReportsSelection", mnuPrinting_Privacy.Caption, "priv_type");
        }

        private void mnuPrinting_SalesArticles_Click(object sender, EventArgs e)
        {
            FormDisplay("frmReportsSelection", mnuPrinting_SalesArticles.Caption, "sales_articles");
        }

        private void mnuPrinting_Analysis_Click(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmReportsSelection", mnuPrinting_Analysis.Caption, "analysis");
        }

        private void mnuPrinting_CashBox_Articles_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This uses the same form and key as the sales articles entry. The object initializer
            // sets the cash box flag and the caption before Show, which the string-based
            // FormDisplay calls in this file cannot do.
            frmReportsSelection frm = new frmReportsSelection(mclsAppSettings, "sales_articles")
            {
                mbCashBoxReports = true,
                Text = mnuPrinting_CashBox_Articles.Caption
            };
            frm.Show();
        }

        private void mnuPrinting_CashBox_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The cash box flag is paired with the "analysis" key, which is the same key the
            // general analysis entry passes.
            frmReportsSelection frm = new frmReportsSelection(mclsAppSettings, "analysis")
            {
                mbCashBoxReports = true,
                Text = mnuPrinting_CashBox_Articles.Caption
            };
            frm.Show();
        }

        private void mnuPrinting_DetailAnalysis_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmReportsSelection", mnuPrinting_DetailAnalysis.Caption, "detail_analysis");
        }

        private void mnuPrinting_Intrastat_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Intrastat has its own form, so no report key is passed.
            FormDisplay("frmIntrastat", mnuPrinting_Intrastat.Caption);
        }
    }
}
