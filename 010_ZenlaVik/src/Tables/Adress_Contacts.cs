/*
 * Row class for tblAdress_Contacts, the people attached to an address, identified by IdAdress and
 * IdContact. Besides the column properties it offers a read by that key pair, a table per
 * employee, and a fill of a list control with full names. Its address getters take street, zip,
 * city and country from the parent tblAdress row when UseCompanyAdress is set, and from the
 * contact's own fields otherwise.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Adress_Contacts : TableBase
	{
		public Adress_Contacts(IDbConnection conDb) : base(conDb)
		{
			Init("tblAdress_Contacts");
		}

		public Adress_Contacts(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblAdress_Contacts");
		}

		public object IdAuto { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object IdContact { get { return G(); } set { S(value); } }
		public object IdEmployee { get { return G(); } set { S(value); } }
		public object Salutation { get { return G(); } set { S(value); } }
		public object Title { get { return G(); } set { S(value); } }
		public object Forename { get { return G(); } set { S(value); } }
		public object Surname { get { return G(); } set { S(value); } }
		public object Role { get { return G(); } set { S(value); } }
		public object AttentionTo { get { return G(); } set { S(value); } }
		public object CompanyName1 { get { return G(); } set { S(value); } }
		public object CompanyName2 { get { return G(); } set { S(value); } }
		public object Street { get { return G(); } set { S(value); } }
		public object Zip { get { return G(); } set { S(value); } }
		public object City { get { return G(); } set { S(value); } }
		public object IdCountry { get { return G(); } set { S(value); } }
		public object PhoneBusiness { get { return G(); } set { S(value); } }
		public object PhonePrivat { get { return G(); } set { S(value); } }
		public object CellPhoneBusiness { get { return G(); } set { S(value); } }
		public object CellPhonePrivat { get { return G(); } set { S(value); } }
		public object FaxBusiness { get { return G(); } set { S(value); } }
		public object EmailBusiness { get { return G(); } set { S(value); } }
		public object EmailPrivat { get { return G(); } set { S(value); } }
		public object Birthday { get { return G(); } set { S(value); } }
		public object IdOutlook { get { return G(); } set { S(value); } }
		public object UseCompanyAdress { get { return G(); } set { S(value); } }
		public object Export { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }

		private Countries mCountries;
		public Countries Countries { get { return mCountries ?? (mCountries = new Countries(_conDb, mTransaction)); } }

		public bool Read(object idAdress, object idContact, ExHandler.enuExHandling onEx)
		{
			// The keys are converted before the query, the address ID to text and the contact
			// number to int, so callers may pass either form.
			return ReadWhere(onEx, "IdAdress=@p0 AND IdContact=@p1", DataHandler.CString(idAdress), DataHandler.CInt(idContact));
		}

		public DataTable GetDataTable(string idEmployee, string onlyExport)
		{
			// Only the exact string "1" restricts the list to exported contacts; null, "0" or
			// "true" return all of the employee's contacts.
			return GetTable("SELECT * FROM tblAdress_Contacts WHERE IdEmployee=@p0" + (onlyExport == "1" ? " AND Export<>0" : "") + " ORDER BY Surname, Forename", idEmployee);
		}

		public void FillListControlForeAndSurename(string idAdress, Control ctl, string emptyItem)
		{
			// Each item shows Forename and Surname joined by a space, with a missing part as empty
			// text, so a contact with only a surname shows a leading space. The item's value is
			// IdAuto, and the list is sorted by Surname only.
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT IdAuto, CONCAT(COALESCE(Forename,''), ' ', COALESCE(Surname,'')) AS Name FROM tblAdress_Contacts WHERE IdAdress=@p0 ORDER BY Surname", idAdress), "Name", "IdAuto", false, emptyItem);
		}

		private object FromAdress(string field)
		{
			// With UseCompanyAdress set, the value is read fresh from the parent address row on
			// each call. Otherwise it comes from this contact's own field. field is placed into
			// the SQL text as it stands, so only column names like those used by the getters below
			// belong here.
			return DataHandler.CBoolean(UseCompanyAdress) ? Scalar("SELECT " + field + " FROM tblAdress WHERE ID=@p0", DataHandler.CString(IdAdress)) : FieldValGet(field);
		}

		public object GetStreet() { return FromAdress("Street"); }
		public object GetZip() { return FromAdress("Zip"); }
		public object GetCity() { return FromAdress("City"); }
		public object GetCountry() { return FromAdress("IdCountry"); }
	}
}
