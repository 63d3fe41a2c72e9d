/*
 * Public overload that reads and displays a calculation using the ShowMsgBox error mode.
 */
using ZallaFen;

namespace ZenlaVik
{
	public partial class frmCalc
	{
		public bool ReadAndDisplayRecord(int idCompany, string idDoc)
		{
			return ReadAndDisplayRecord(idCompany, idDoc, ExHandler.enuExHandling.ShowMsgBox);
		}
	}
}
