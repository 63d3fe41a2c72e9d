/*
 * Holds the single recipient row of a document in tblDocs_Recipients, with a composite key of
 * company, document type and document, plus an Adress helper on the same connection and
 * transaction. ReadDoc either loads the row or opens a new one in add mode with the key filled in,
 * so callers can save in both cases. UpdateShipmentDatas writes the shipment date straight to the
 * database and mirrors it into the loaded row.
 */
using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The recipient of a doc (tblDocs_Recipients, key IdCompany, IdDocType, IdDoc) with its address.
	public class DocsMerchandise_Recipients : TableBase
	{
		/// <summary>
		/// Passes a null transaction to the second constructor, so the table setup lives in one
		/// place.
		/// </summary>
		public DocsMerchandise_Recipients(IDbConnection conDb) : this(conDb, null)
		{
		}

		public DocsMerchandise_Recipients(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblDocs_Recipients");
			// Declared after Init, so the three columns form the row's key in the base class.
			this.Keys("IdCompany", "IdDocType", "IdDoc");
		}

		public object IdCompany { get { return G(); } set { S(value); } }
		public object CompanyName1 { get { return G(); } set { S(value); } }
		public object CompanyName2 { get { return G(); } set { S(value); } }
		public object IdDocType { get { return G(); } set { S(value); } }
		public object IdDoc { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object IdContact { get { return G(); } set { S(value); } }
		public object IdCountry { get { return G(); } set { S(value); } }
		public object CompanyName { get { return G(); } set { S(value); } }
		public object Street { get { return G(); } set { S(value); } }
		public object Zip { get { return G(); } set { S(value); } }
		public object City { get { return G(); } set { S(value); } }
		public object Email { get { return G(); } set { S(value); } }
		public object EmailFrom { get { return G(); } set { S(value); } }
		public object EmailCC { get { return G(); } set { S(value); } }
		public object EmailBC { get { return G(); } set { S(value); } }
		public object ContactPhone { get { return G(); } set { S(value); } }
		public object LastDateOfShipment { get { return G(); } set { S(value); } }

		private Adress mAdress;
		public Adress Adress { get { return mAdress ?? (mAdress = new Adress(_conDb, mTransaction)); } }

		/// <summary>Reads the recipient of the doc; a doc without one gets a new row in add mode.</summary>
		public bool ReadDoc(DocsMerchandise doc)
		{
			if (Read(doc.IdCompany, doc.IdDocType, doc.IdDoc)) return true;
			// The false result tells the caller the row is new, unsaved and still in add mode,
			// with only its key set.
			Add();
			IdCompany = doc.IdCompany;
			IdDocType = doc.IdDocType;
			IdDoc = doc.IdDoc;
			return false;
		}

		public bool Read(object idCompany, object idDocType, object idDoc)
		{
			return this.ReadRow(ExHandler.enuExHandling.ExIgnore, "SELECT * FROM tblDocs_Recipients WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc));
		}

		/// <summary>Marks the recipient as sent: the shipment type and date.</summary>
		public void UpdateShipmentDatas(string shipmentType, DateTime date)
		{
			// The shipment type is set only on the loaded row and only if that column exists. The
			// Exec below writes only LastDateOfShipment.
			if (FieldExists("ShipmentType")) FieldValSet("ShipmentType", shipmentType);
			// The date is the fourth argument and so binds as @p3, after the three keys of the
			// loaded row, which must be read or filled before this call.
			Exec("UPDATE tblDocs_Recipients SET LastDateOfShipment=@p3 WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(IdDoc), date);
			FieldValSet("LastDateOfShipment", date);
		}
	}
}
