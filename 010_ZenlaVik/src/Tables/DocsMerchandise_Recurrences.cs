/*
 * Tracks recurring generation of documents in tblDocs_Recurrences: each row plans a date for a
 * template document, and RecurrenceIdDoc links to the document generated from it. CountOpen counts
 * plans that are due and not yet generated, and Query finds the rows that produced a given
 * document.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class DocsMerchandise_Recurrences : TableBase
	{
		public DocsMerchandise_Recurrences(IDbConnection conDb) : base(conDb)
		{
			Init("tblDocs_Recurrences");
		}

		public DocsMerchandise_Recurrences(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblDocs_Recurrences");
		}

		public object IdAuto { get { return G(); } set { S(value); } }
		public object RecurrenceIdCompany { get { return G(); } set { S(value); } }
		public object RecurrenceIdDocType { get { return G(); } set { S(value); } }
		public object RecurrenceIdDoc { get { return G(); } set { S(value); } }
		public object NextDate { get { return G(); } set { S(value); } }
		public object GeneratedOn { get { return G(); } set { S(value); } }
		public object GeneratedIdClerk { get { return G(); } set { S(value); } }
		public object IsActive { get { return G(); } set { S(value); } }

		/// <summary>Number of recurrences of the (template) doc types planned up to the date and not generated yet.</summary>
		public int CountOpen(int[] idDocTypes, object idCompany, DateTime until)
		{
			// The type ids are joined into one string, so {30, 35} binds as "30,35", and the MySQL
			// function FIND_IN_SET matches IdDocType against it. An empty array matches nothing. A
			// row counts as open while RecurrenceIdDoc is NULL or 0.
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblDocs_Recurrences WHERE IdCompany=@p0 AND PlanedDate<=@p1 AND FIND_IN_SET(IdDocType, @p2) AND (RecurrenceIdDoc IS NULL OR RecurrenceIdDoc=0)", DataHandler.CInt(idCompany), until, string.Join(",", idDocTypes)));
		}

		public DataTable Query(object idCompany, object idDocType, object idDoc)
		{
			// Filters on the Recurrence* columns, the generated document's keys, not on the
			// planning columns that CountOpen uses.
			return GetTable("SELECT * FROM tblDocs_Recurrences WHERE RecurrenceIdCompany=@p0 AND RecurrenceIdDocType=@p1 AND RecurrenceIdDoc=@p2", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc));
		}
	}
}
