/*
 * Row class for tblAdress_History, activities logged against an address and employees, optionally
 * linked to a document through the ReferToId columns. Instruments and Rooms child objects are
 * created on first use with the same connection and transaction. Add assigns a fresh ID, Read2
 * finds a document's entry, and GetDataTable lists entries with optional filters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Adress_History : TableBase
	{
		public Adress_History(IDbConnection conDb) : base(conDb)
		{
			Init("tblAdress_History");
		}

		public Adress_History(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblAdress_History");
		}

		public object ID { get { return G(); } set { S(value); } }
		public object IdAdressContact { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object IdEmployee { get { return G(); } set { S(value); } }
		public object IdEmployee1 { get { return G(); } set { S(value); } }
		public object IdEmployee2 { get { return G(); } set { S(value); } }
		public object IdHistoryType { get { return G(); } set { S(value); } }
		public object IdInstrument { get { return G(); } set { S(value); } }
		public object IdRoom { get { return G(); } set { S(value); } }
		public object DateOfReport { get { return G(); } set { S(value); } }
		public object DateOfReportEnd { get { return G(); } set { S(value); } }
		public object Begins { get { return G(); } set { S(value); } }
		public object Ends { get { return G(); } set { S(value); } }
		public object Subject { get { return G(); } set { S(value); } }
		public object Report { get { return G(); } set { S(value); } }
		public object IsPlanned { get { return G(); } set { S(value); } }
		public object IsProcessed { get { return G(); } set { S(value); } }
		public object IsApproved { get { return G(); } set { S(value); } }
		public object IsCompletelyProcessed { get { return G(); } set { S(value); } }
		public object HasAddedEmployees { get { return G(); } set { S(value); } }
		public object HasFileAttachment { get { return G(); } set { S(value); } }
		public object ReferToIdCompany { get { return G(); } set { S(value); } }
		public object ReferToIdDocType { get { return G(); } set { S(value); } }
		public object ReferToIdDoc { get { return G(); } set { S(value); } }
		public object Export { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }

		private Instruments mInstruments;
		public Instruments Instruments { get { return mInstruments ?? (mInstruments = new Instruments(_conDb, mTransaction)); } }

		private Rooms mRooms;
		public Rooms Rooms { get { return mRooms ?? (mRooms = new Rooms(_conDb, mTransaction)); } }

		// A new activity gets the next free ID: the letter, mail and appointment screens add one
		// without setting it.
		public override void Add()
		{
			base.Add();
			// ID is set only after base.Add has run, so FreeId replaces any value base.Add may
			// have put into ID.
			ID = FreeId;
		}

		public bool Read2(object idCompany, object idDocType, object idDoc, ExHandler.enuExHandling onEx)
		{
			// Finds the activity linked to a document by company, doc type and doc number, each
			// converted to int first.
			return ReadWhere(onEx, "ReferToIdCompany=@p0 AND ReferToIdDocType=@p1 AND ReferToIdDoc=@p2", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc));
		}

		public DataTable GetDataTable(string idAdress, string idEmployee, bool onlyOpen, bool onlyPlanned, string orderBy)
		{
			// An empty or null idAdress or idEmployee turns off its filter through the @p='' test,
			// so passing "" for both lists every activity. orderBy is appended after a space
			// exactly as given, so it must be a complete clause such as ORDER BY DateOfReport
			// DESC, or empty.
			return GetTable("SELECT * FROM tblAdress_History WHERE (@p0='' OR IdAdress=@p0) AND (@p1='' OR IdEmployee=@p1)" + (onlyOpen ? " AND IsProcessed=0" : "") + (onlyPlanned ? " AND IsPlanned<>0" : "") + " " + orderBy, idAdress ?? "", idEmployee ?? "");
		}
	}
}
