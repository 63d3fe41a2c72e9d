using ZallaFen;

namespace ZenlaVik
{
    // State of the contacts screen that its code uses and no part file declares.
    public partial class frmMyContacts
    {
        private RedemptionHelper m_helper;
    }
}
