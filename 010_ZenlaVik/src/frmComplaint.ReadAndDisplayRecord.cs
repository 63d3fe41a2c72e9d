using ZallaFen;

namespace ZenlaVik
{
    // Call forms of the complaint screen that its callers use.
    public partial class frmComplaint
    {
        public bool ReadAndDisplayRecord(string id)
        {
            return ReadAndDisplayRecord(id, ExHandler.enuExHandling.ShowMsgBox);
        }
    }
}
