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

		public void FillListControl(string type, Control ctl, bool withEmptyItem)
		{
			FillListControl(type, ctl, withEmptyItem ? "" : null);
		}
	}
}
