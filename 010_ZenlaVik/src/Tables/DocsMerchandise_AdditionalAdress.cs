/*
 * Reads and writes the extra addresses attached to a document in tblDocs_AdditionalAdress. Each
 * row is keyed by company, document type and document, and has an Adress helper built on demand
 * for looking up the linked address.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class DocsMerchandise_AdditionalAdress : TableBase
	{
		public DocsMerchandise_AdditionalAdress(IDbConnection conDb) : base(conDb)
		{
			Init("tblDocs_AdditionalAdress");
		}

		public DocsMerchandise_AdditionalAdress(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblDocs_AdditionalAdress");
		}

		public object IdAuto { get { return G(); } set { S(value); } }
		public object IdCompany { get { return G(); } set { S(value); } }
		public object IdDocType { get { return G(); } set { S(value); } }
		public object IdDoc { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object IdContact { get { return G(); } set { S(value); } }
		public object Role { get { return G(); } set { S(value); } }

		private Adress mAdress;
		/// <summary>
		/// Built on first use and then kept, on the same connection and transaction as this object,
		/// so its reads take part in the caller's transaction.
		/// </summary>
		public Adress Adress { get { return mAdress ?? (mAdress = new Adress(_conDb, mTransaction)); } }

		public DataTable GetDataTable(object idDoc, object idDocType, object idCompany)
		{
			return GetTable("SELECT * FROM tblDocs_AdditionalAdress WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc));
		}
	}
}
