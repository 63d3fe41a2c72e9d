/*
 * Row class for tblAdress, the address record with IsClient and IsSupplier flags. On top of it sit
 * read-only lookups: a name prefix search, client or supplier lists, a read by Outlook ID, the
 * next accounting number, and open amounts and yearly net sales from tblDocs. Related tables
 * (contacts, countries, constants, relations, privacy permissions) are child objects, each built
 * on first use. TermsOfDelivery and TermsOfPayment fall back to a tblConstants lookup when the
 * row's own text is empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Adress : TableBase
	{
		public Adress(IDbConnection conDb) : base(conDb)
		{
			Init("tblAdress");
		}

		public Adress(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblAdress");
		}

		public object ID { get { return G(); } set { S(value); } }
		public object AccountingNumber { get { return G(); } set { S(value); } }
		public object Appelation { get { return G(); } set { S(value); } }
		public object BIC { get { return G(); } set { S(value); } }
		public object BankName { get { return G(); } set { S(value); } }
		public object BankNumber { get { return G(); } set { S(value); } }
		public object EDIContactID { get { return G(); } set { S(value); } }
		public object TaxID { get { return G(); } set { S(value); } }
		public object UseAlternateSalesPrice { get { return G(); } set { S(value); } }
		public object YourIdForUs { get { return G(); } set { S(value); } }
		public object Matchcode { get { return G(); } set { S(value); } }
		public object Salutation { get { return G(); } set { S(value); } }
		public object Title { get { return G(); } set { S(value); } }
		public object CompanyName1 { get { return G(); } set { S(value); } }
		public object CompanyName2 { get { return G(); } set { S(value); } }
		public object Street { get { return G(); } set { S(value); } }
		public object Zip { get { return G(); } set { S(value); } }
		public object City { get { return G(); } set { S(value); } }
		public object Country { get { return G(); } set { S(value); } }
		public object IdCountry { get { return G(); } set { S(value); } }
		public object Phone { get { return G(); } set { S(value); } }
		public object Phone2 { get { return G(); } set { S(value); } }
		public object CellPhone { get { return G(); } set { S(value); } }
		public object Fax { get { return G(); } set { S(value); } }
		public object Email { get { return G(); } set { S(value); } }
		public object Homepage { get { return G(); } set { S(value); } }
		public object IBAN { get { return G(); } set { S(value); } }
		public object IdAccount { get { return G(); } set { S(value); } }
		public object IdAccounting { get { return G(); } set { S(value); } }
		public object IdOutlook { get { return G(); } set { S(value); } }
		public object IdPriceList { get { return G(); } set { S(value); } }
		public object IdRepresentative { get { return G(); } set { S(value); } }
		public object IdTermsOfDelivery { get { return G(); } set { S(value); } }
		public object IdTermsOfPayment { get { return G(); } set { S(value); } }
		public object IdTermsOfPaymentInvoice { get { return G(); } set { S(value); } }
		// The address screen stores the number of the chosen terms (IdTermsOf...): without a text of its
		// own, the address gives the text of those terms from their list (Lieferbedingungen, Zahlungsbedingungen).
		public object TermsOfDelivery { get { return DataHandler.CString(G()) != "" ? G() : Scalar("SELECT Lettering FROM tblConstants WHERE Grouping=@p0 AND Nr=@p1", "DELIVERY", IdTermsOfDelivery); } set { S(value); } }
		/// <summary>
		/// Payment terms use the same fallback, looked up under the PAYMENT group with
		/// IdTermsOfPayment; IdTermsOfPaymentInvoice plays no part. Reading never writes the
		/// looked-up text into the row; only the setter stores a value.
		/// </summary>
		public object TermsOfPayment { get { return DataHandler.CString(G()) != "" ? G() : Scalar("SELECT Lettering FROM tblConstants WHERE Grouping=@p0 AND Nr=@p1", "PAYMENT", IdTermsOfPayment); } set { S(value); } }
		public object IdVAT { get { return G(); } set { S(value); } }
		public object IsClient { get { return G(); } set { S(value); } }
		public object IsSupplier { get { return G(); } set { S(value); } }
		public object IsObstructed { get { return G(); } set { S(value); } }
		public object AdressRebat { get { return G(); } set { S(value); } }
		public object PaymentDays { get { return G(); } set { S(value); } }
		public object PaymentDiscount { get { return G(); } set { S(value); } }
		public object PaymentDiscountDays { get { return G(); } set { S(value); } }
		public object DatanormPraefix { get { return G(); } set { S(value); } }
		public object FreeTextField1 { get { return G(); } set { S(value); } }
		public object FreeTextField2 { get { return G(); } set { S(value); } }
		public object FreeTextField3 { get { return G(); } set { S(value); } }
		public object FreeTextField4 { get { return G(); } set { S(value); } }
		public object FreeTextField5 { get { return G(); } set { S(value); } }
		public object AssignedDirectory { get { return G(); } set { S(value); } }
		public object Latitude { get { return G(); } set { S(value); } }
		public object Longitude { get { return G(); } set { S(value); } }
		public object Notice { get { return G(); } set { S(value); } }
		public object NoticeInternal { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }

		private Adress_Contacts mContacts;
		/// <summary>
		/// Each child object is created on first access with this object's connection and current
		/// transaction, then reused. Related reads therefore share one connection and transaction.
		/// </summary>
		public Adress_Contacts Contacts { get { return mContacts ?? (mContacts = new Adress_Contacts(_conDb, mTransaction)); } }

		private Countries mCountries;
		public Countries Countries { get { return mCountries ?? (mCountries = new Countries(_conDb, mTransaction)); } }

		private Constants mConstants;
		public Constants Constants { get { return mConstants ?? (mConstants = new Constants(_conDb, mTransaction)); } }

		private Relations mRelations;
		public Relations Relations { get { return mRelations ?? (mRelations = new Relations(_conDb, mTransaction)); } }

		private Privacy_Permissions mPrivacy_Permission;
		public Privacy_Permissions Privacy_Permission { get { return mPrivacy_Permission ?? (mPrivacy_Permission = new Privacy_Permissions(_conDb, mTransaction)); } }

		protected override string ListDisplay
		{
			get { return "CompanyName1"; }
		}

		/// <summary>Adresses whose company name starts with the text.</summary>
		public DataTable Query(string companyName)
		{
			// The text is used as a LIKE prefix: "Mü" matches Müller and Münch, and % or _ typed
			// by the user also act as wildcards. A null name yields the pattern "%", so every
			// address is returned.
			return GetTable("SELECT * FROM tblAdress WHERE CompanyName1 LIKE @p0 ORDER BY CompanyName1", companyName + "%");
		}

		public DataTable Query(bool onlyClients, bool onlySuppliers)
		{
			// onlyClients takes precedence: with both flags true only clients come back, and with
			// both false every address is listed.
			return GetTable("SELECT * FROM tblAdress" + (onlyClients ? " WHERE IsClient<>0" : onlySuppliers ? " WHERE IsSupplier<>0" : "") + " ORDER BY CompanyName1");
		}

		public bool ReadOutlookID(string idOutlook, ExHandler.enuExHandling onEx)
		{
			// The bool result and the handling of errors come from ReadWhere, according to onEx.
			return ReadWhere(onEx, "IdOutlook=@p0", idOutlook);
		}

		/// <summary>The miscellaneous adress (no fixed customer) has the key 99999.</summary>
		public bool IsMiscellaneousAdress()
		{
			return DataHandler.CString(ID) == "99999";
		}

		public int NextFreeIdAccounting()
		{
			// The highest IdAccounting plus one: with 10001 to 10057 in use, the result is 10058.
			return DataHandler.CInt(Scalar("SELECT MAX(IdAccounting) FROM tblAdress")) + 1;
		}

		public double OpenAmountOfPayment(string idAdress)
		{
			// Sums SumInclVAT minus AmountOfPayment over the address's docs of types 30, 35 and 45
			// that are not completely processed. Example: docs of 119.00 and 238.00, with 100.00
			// paid on the first, give 257.00. An overpaid doc lowers the total.
			return DataHandler.CDouble(Scalar("SELECT SUM(SumInclVAT - AmountOfPayment) FROM tblDocs WHERE IdAdress=@p0 AND IdDocType IN (30,35,45) AND CompletelyProcessed=0", idAdress));
		}

		public double SalesFromDocs(string idAdress, int year)
		{
			// Net sales of the same doc types in one calendar year of DocDate. Processing state is
			// not filtered, so open and completed docs both count.
			return DataHandler.CDouble(Scalar("SELECT SUM(SumNet) FROM tblDocs WHERE IdAdress=@p0 AND IdDocType IN (30,35,45) AND YEAR(DocDate)=@p1", idAdress, year));
		}
	}
}
