using ZallaFen;

namespace ZenlaVik
{
    // Call forms of the letter screen that its callers use.
    public partial class frmLetters
    {
        public bool ReadAndDisplayRecord(int idCompany, string idDoc)
        {
            return ReadAndDisplayRecord(idCompany, idDoc, ExHandler.enuExHandling.ShowMsgBox);
        }
    }
}
