/*
 * Maps the objects of one company and document type, both fixed at construction and applied to
 * every read, query and new row. Child helpers for detail lines, groups, the address and constants
 * are created lazily. The detail lines read their keys from this instance's current row.
 * MaxNumericId, Query and Read all stay within the same company and type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The objects (plants, buildings) of a company: tblObjects, key IdCompany + IdDocType + IdDoc.
	public partial class Objects : TableBase
	{
		/// <summary>
		/// Fixed scope for every query, and also written into each new row by Add.
		/// </summary>
		private readonly int miIdCompany, miIdDocType;

		/// <summary>
		/// Without an explicit doc type, 70 is used.
		/// </summary>
		public Objects(IDbConnection conDb, object idCompany) : this(conDb, null, idCompany, 70) { }
		public Objects(IDbConnection conDb, object idCompany, int idDocType) : this(conDb, null, idCompany, idDocType) { }
		public Objects(IDbConnection conDb, IDbTransaction transaction, object idCompany, int idDocType) : base(conDb, transaction)
		{
			Init("tblObjects");
			this.Keys("IdCompany", "IdDocType", "IdDoc");
			miIdCompany = DataHandler.CInt(idCompany);
			miIdDocType = idDocType;
		}

		private Objects_Details mclsDetails;
		private Objects_Groups mclsGroups;
		private Adress mclsAdress;
		private Constants mclsConstants;
		/// <summary>
		/// Details receives this instance, so its lines follow whichever object row is current
		/// here.
		/// </summary>
		public Objects_Details Details { get { return mclsDetails ?? (mclsDetails = new Objects_Details(_conDb, mTransaction, this)); } }
		public Objects_Groups Groups { get { return mclsGroups ?? (mclsGroups = new Objects_Groups(_conDb, mTransaction)); } }
		public Adress Adress { get { return mclsAdress ?? (mclsAdress = new Adress(_conDb)); } }
		/// <summary>
		/// Goes through the lazily built Adress helper.
		/// </summary>
		public Adress_Contacts Contacts { get { return Adress.Contacts; } }
		public Constants Constants { get { return mclsConstants ?? (mclsConstants = new Constants(_conDb)); } }

		public object IdCompany { get => G(); set => S(value); }
		public object IdDocType { get => G(); set => S(value); }
		public object IdDoc { get => G(); set => S(value); }
		public object IdAdress { get => G(); set => S(value); }
		public object ObjectNumber { get => G(); set => S(value); }
		public object ObjectName { get => G(); set => S(value); }
		public object CompanyName1 { get => G(); set => S(value); }
		public object Zip { get => G(); set => S(value); }
		public object City { get => G(); set => S(value); }
		public object LocationAdress1 { get => G(); set => S(value); }
		public object LocationAdress2 { get => G(); set => S(value); }
		public object LocationStreet { get => G(); set => S(value); }
		public object LocationZip { get => G(); set => S(value); }
		public object LocationCity { get => G(); set => S(value); }
		public object Remark { get => G(); set => S(value); }
		public object FreeTextField1 { get => G(); set => S(value); }
		public object FreeTextField2 { get => G(); set => S(value); }
		public object FreeTextField3 { get => G(); set => S(value); }
		public object FreeTextField4 { get => G(); set => S(value); }
		public object FreeTextField5 { get => G(); set => S(value); }
		/// <summary>
		/// Alias of IdDoc; reading or writing ID reads or changes IdDoc.
		/// </summary>
		public object ID { get { return IdDoc; } set { IdDoc = value; } }

		public override void Add()
		{
			base.Add();
			// Set after base.Add so the new row lands in this instance's company and type.
			IdCompany = miIdCompany;
			IdDocType = miIdDocType;
		}

		public override bool Read(string sID, ExHandler.enuExHandling iOnEx)
		{
			// sID is matched against IdDoc within the fixed company and type.
			return this.ReadRow(iOnEx, "SELECT * FROM tblObjects WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", miIdCompany, miIdDocType, sID);
		}


		public int MaxNumericId()
		{
			// Highest IdDoc in scope, for example 41 when objects 1 to 41 exist; the value is not
			// incremented here.
			return DataHandler.CInt(this.Scalar("SELECT MAX(IdDoc) FROM tblObjects WHERE IdCompany=@p0 AND IdDocType=@p1", miIdCompany, miIdDocType));
		}

		// Objects whose name or number contains the text.
		public DataTable Query(string text)
		{
			// The text is wrapped in % and bound once for both columns, so "12" finds "A-120"; %
			// or _ inside the text act as LIKE wildcards.
			return GetTable("SELECT *, IdDoc AS ID FROM tblObjects WHERE IdCompany=@p0 AND IdDocType=@p1 AND (ObjectName LIKE @p2 OR ObjectNumber LIKE @p2) ORDER BY IdDoc", miIdCompany, miIdDocType, "%" + text + "%");
		}

		public string DocText(int idDocType)
		{
			return DataHandler.CString(this.Scalar("SELECT DocText FROM tblDocs_Types WHERE ID=@p0", idDocType));
		}

		public string DisplayText(bool withName)
		{
			// IdDoc 5 named "Boiler" gives "Objekt 5 - Boiler", or "Objekt 5" without the name.
			return "Objekt " + DataHandler.CString(IdDoc) + (withName ? " - " + DataHandler.CString(ObjectName) : "");
		}
	}
}
