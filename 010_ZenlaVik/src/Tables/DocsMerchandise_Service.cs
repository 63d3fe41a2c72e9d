using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The service order data of a doc (tblDocs_Service: object, term, employee, kind of service).
	public class DocsMerchandise_Service : TableBase
	{
		private readonly DocsMerchandise mDoc;

		public DocsMerchandise_Service(IDbConnection conDb, IDbTransaction transaction, DocsMerchandise doc) : base(conDb, transaction)
		{
			mDoc = doc;
			Init("tblDocs_Service");
			this.Keys("IdCompany", "IdDocType", "IdDoc");
		}

		public object IdCompany { get { return G(); } set { S(value); } }
		public object IdDocType { get { return G(); } set { S(value); } }
		public object IdDoc { get { return G(); } set { S(value); } }
		public object IdLine { get { return G(); } set { S(value); } }
		public object IdObject { get { return G(); } set { S(value); } }
		public object IdEmployee { get { return G(); } set { S(value); } }
		public object TermDate { get { return G(); } set { S(value); } }
		public object TermTime { get { return G(); } set { S(value); } }
		public object KindOfService { get { return G(); } set { S(value); } }
		public object Description { get { return G(); } set { S(value); } }
		public object Accounting { get { return G(); } set { S(value); } }

		public string EmployeeSurAndForename
		{
			get { return Employees.Read(DataHandler.CString(IdEmployee)) ? (DataHandler.CString(Employees.Surname) + " " + DataHandler.CString(Employees.Forename)).Trim() : ""; }
		}

		private Objects mObjects;
		public Objects Objects { get { return mObjects ?? (mObjects = new Objects(_conDb, mTransaction, mDoc.IdCompany, 70)); } }

		private Employees mEmployees;
		public Employees Employees { get { return mEmployees ?? (mEmployees = new Employees(_conDb, mTransaction)); } }

		/// <summary>Reads the service row of the doc; a doc without one gets a new row in add mode (as its recipient).</summary>
		public bool ReadDoc(DocsMerchandise doc)
		{
			if (Read(DataHandler.CString(doc.IdDoc), ExHandler.enuExHandling.ExIgnore)) return true;
			Add();
			IdCompany = doc.IdCompany;
			IdDocType = doc.IdDocType;
			IdDoc = doc.IdDoc;
			IdLine = 0;
			return false;
		}

		/// <summary>Reads the first service line of the doc number (company and type of the doc).</summary>
		public override bool Read(string idDoc, ExHandler.enuExHandling onEx)
		{
			return this.ReadRow(onEx, "SELECT * FROM tblDocs_Service WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 ORDER BY IdLine", DataHandler.CInt(mDoc.IdCompany), DataHandler.CInt(mDoc.IdDocType), DataHandler.CInt(idDoc));
		}
	}
}
