using ZallaFen;

namespace ZenlaVik
{
    // State of the mail check screen that its code uses and no part file declares.
    public partial class frmCheckForEMails
    {
        private RedemptionHelper helper;
    }
}
