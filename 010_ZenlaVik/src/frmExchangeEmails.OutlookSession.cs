using ZallaFen;

namespace ZenlaVik
{
    public partial class frmExchangeEmails
    {
        // Outlook session handed over by frmExchangeAll.
        private RedemptionHelper mHelper;
    }
}
