using ZallaFen;

namespace ZenlaVik
{
    public partial class frmExchangeAll
    {
        // Outlook session of the import/export, made on first use and disposed with the form.
        private RedemptionHelper helper;
    }
}
