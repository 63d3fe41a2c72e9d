using ZallaFen;

namespace ZenlaVik
{
    // State and call forms of the appointment screen that its callers use.
    public partial class frmAppointment
    {
        private RedemptionHelper m_helper;

        public bool RecordReadAndDisplay(string id)
        {
            return RecordReadAndDisplay(id, ExHandler.enuExHandling.ShowMsgBox);
        }
    }
}
