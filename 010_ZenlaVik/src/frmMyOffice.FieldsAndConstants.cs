using ZallaFen;

namespace ZenlaVik
{
    // State and names of the office screen that its code uses and no part file declares.
    public partial class frmMyOffice
    {
        private RedemptionHelper m_helper;

        private static class SDConstants
        {
            // Document types of the mail screen (tblDocs_Types.ID).
            public enum ENuTableDocTypes
            {
                eMail_to_send = 95, eMail_received = 96
            }
        }
    }
}
