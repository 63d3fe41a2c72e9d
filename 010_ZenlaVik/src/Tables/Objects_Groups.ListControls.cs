/*
 * Thin overloads and a check that extend other table classes. The object group list fillers
 * forward with no preselected value. The error code list is filtered by grouping and error type.
 * The document check turns a missing document into a handled exception.
 */
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// List forms the object details screen calls.
	public partial class Objects_Groups
	{
		public void FillListControlOnlyMain(Control ctl)
		{
			FillListControlOnlyMain(ctl, null);
		}

		public void FillListControlOnlySub(Control ctl)
		{
			// The cast binds the call to the (Control, string) overload rather than the one that
			// takes a main group.
			FillListControlOnlySub(ctl, (string)null);
		}
	}

	public partial class Error_Codes
	{
		public void FillListControl(string grouping, string errorType, Control ctl, string emptyItem)
		{
			// Rows must match both filters and are ordered by ID; Description is the shown text
			// and ID is the value.
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, Description FROM tblError_Codes WHERE Grouping=@p0 AND ErrorType=@p1 ORDER BY ID", grouping, errorType), "Description", "ID", false, emptyItem);
		}
	}

	// The referred document check of the booking and log book screens.
	public partial class DocsMerchandise
	{
		public bool Exists2(object idCompany, object idDocType, object idDoc, ExHandler.enuExHandling onEx)
		{
			if (Exists2(idCompany, idDocType, idDoc)) return true;
			// Reached only when the record is absent: the message names the key as company/doc
			// type/doc, the handler acts as onEx says, and false is returned afterwards.
			_clsExHandler.HandleException(new System.Exception("Dokument " + DataHandler.CString(idCompany) + "/" + DataHandler.CString(idDocType) + "/" + DataHandler.CString(idDoc) + " existiert nicht."), onEx);
			return false;
		}
	}
}
