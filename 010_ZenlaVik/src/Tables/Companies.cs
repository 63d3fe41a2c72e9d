/*
 * Maps the companies table with address and contact objects that are created on first use on the
 * same connection and transaction. It also searches companies by the start of their name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Companies : TableBase
	{
		public Companies(IDbConnection conDb) : base(conDb)
		{
			Init("tblCompanies");
		}

		public Companies(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblCompanies");
		}

		public object ID { get { return G(); } set { S(value); } }
		public object Nr { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object CompanyName1 { get { return G(); } set { S(value); } }
		public object CompanyName2 { get { return G(); } set { S(value); } }
		public object Street { get { return G(); } set { S(value); } }
		public object Zip { get { return G(); } set { S(value); } }
		public object City { get { return G(); } set { S(value); } }
		public object IdCountry { get { return G(); } set { S(value); } }
		public object Lettering { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }

		private Adress mAdress;
		/// <summary>
		/// Created on first use and reused afterwards, so repeated work through Adress or Contacts
		/// uses one object each.
		/// </summary>
		public Adress Adress { get { return mAdress ?? (mAdress = new Adress(_conDb, mTransaction)); } }

		private Adress_Contacts mContacts;
		public Adress_Contacts Contacts { get { return mContacts ?? (mContacts = new Adress_Contacts(_conDb, mTransaction)); } }

		// The company lists (cash box, stock transfer, privacy requests, ...) show the company name.
		protected override string ListDisplay
		{
			get { return "CompanyName1"; }
		}

		public DataTable Query(string companyName)
		{
			// Appends % for a prefix search: "Ab" matches every name that begins with Ab, and an
			// empty string lists all companies, ordered by ID.
			return GetTable("SELECT * FROM tblCompanies WHERE CompanyName1 LIKE @p0 ORDER BY ID", companyName + "%");
		}
	}
}
