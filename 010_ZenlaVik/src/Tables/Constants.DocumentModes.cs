using System.Windows.Forms;

namespace ZenlaVik.Tables
{
	public partial class Constants
	{
		// Doc specifications by their ID in tblDocs_Specifications.
		public enum DocumentModes
		{
			None = 0, PartInvoice = 3010, AdvanceInvoice = 3011, CancellationInvoice = 3014
		}

		// The lists of free-text fields (terms of payment and delivery, meeting rooms): the chosen
		// entry's text is the value stored, as the documents print it.
		public void FillListControl(string type, Control ctl, bool withEmptyItem)
		{
			ZallaFen.ScreenHandler.ListControlFill(ctl, GetDataTable(type), "Lettering", "Lettering", false, withEmptyItem ? "" : null);
		}
	}
}
