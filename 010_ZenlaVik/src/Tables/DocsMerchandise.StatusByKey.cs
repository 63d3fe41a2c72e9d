using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class DocsMerchandise
	{
		/// <summary>Sets one status flag (e.g. SentAsMail) of another doc, given by its key, in the table.</summary>
		public void UpdateStatus(int idCompany, int idDocType, int idDoc, string field, bool value)
		{
			if (!FieldExists(field)) return;
			Exec("UPDATE tblDocs SET " + field + "=@p3 WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", idCompany, idDocType, idDoc, value);
		}
	}
}
