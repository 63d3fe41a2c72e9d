using System;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The mail screens walk the docs of their company and doc type by number (frmEMails: last,
	// next, previous); the recipient row (sender, recipient) is read with each doc.
	public partial class DocsMerchandise
	{
		public new bool MoveLast(ExHandler.enuExHandling onEx) { return MoveTo("MAX", "", 0, onEx); }
		public new bool MoveNext(object idDoc) { return MoveTo("MIN", " AND IdDoc>@p2", idDoc, ExHandler.enuExHandling.Standard); }
		public new bool MovePrevious(object idDoc) { return MoveTo("MAX", " AND IdDoc<@p2", idDoc, ExHandler.enuExHandling.Standard); }

		private bool MoveTo(string aggregate, string condition, object idDoc, ExHandler.enuExHandling onEx)
		{
			try
			{
				object id = Scalar("SELECT " + aggregate + "(IdDoc) FROM tblDocs WHERE IdCompany=@p0 AND IdDocType=@p1" + condition, miIdCompany, miIdDocType, DataHandler.CInt(idDoc));
				if (DataHandler.CInt(id) == 0) _clsExHandler.ThrowException(ExHandler.enuMsgNoPs.RecordNavigationOnLimit);
				return Read(id, miIdDocType, miIdCompany, onEx);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return false;
			}
		}
	}
}
