using ZallaFen;

namespace ZenlaVik
{
    // State of the activity screen that its code uses and no part file declares.
    public partial class frmAdressHistory
    {
        private RedemptionHelper mHelper;

        // Document types an activity can refer to (tblDocs_Types.ID): letters 90, mails out 95 / in 96.
        private static class Routines
        {
            public enum DocumentTypes
            {
                DeliveryNote = 25, CreditNote = 35, LetterSent = 90, EMailSent = 95, EMailReceived = 96
            }
        }
    }
}
