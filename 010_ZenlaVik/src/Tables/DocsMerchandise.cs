using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class DocsMerchandise : TableBase
	{
		public DocsMerchandise(IDbConnection conDb) : base(conDb)
		{
			Init("tblDocsMerchandise");
		}

		public DocsMerchandise(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblDocsMerchandise");
		}

		public DocsMerchandise(IDbConnection conDb, int idCompany, int idDocType, bool useDistinctSums) : this(conDb, null, idCompany, idDocType, useDistinctSums)
		{
		}

		public DocsMerchandise(IDbConnection conDb, IDbTransaction transaction, int idCompany, int idDocType, bool useDistinctSums) : base(conDb, transaction)
		{
			Init("tblDocsMerchandise");
			miIdCompany = idCompany;
			miIdDocType = idDocType;
			mbUseDistinctSums = useDistinctSums;
		}

		private int miIdCompany, miIdDocType;
		private bool mbUseDistinctSums;
		public string AppPath { get; set; }

		public object IdCompany { get { return G(); } set { S(value); } }
		public object IdDocType { get { return G(); } set { S(value); } }
		public object IdDoc { get { return G(); } set { S(value); } }
		public object DocDate { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object IdContact { get { return G(); } set { S(value); } }
		public object IdDeliveryAdress { get { return G(); } set { S(value); } }
		public object IdCountry { get { return G(); } set { S(value); } }
		public object IdDeliveryCountry { get { return G(); } set { S(value); } }
		public object IdClerk { get { return G(); } set { S(value); } }
		public object IdRepresentative { get { return G(); } set { S(value); } }
		public object IdAccount { get { return G(); } set { S(value); } }
		public object IdCashBox { get { return G(); } set { S(value); } }
		public object IdPriceList { get { return G(); } set { S(value); } }
		public object IdOutlook { get { return G(); } set { S(value); } }
		public object IdSpecificationBook { get { return G(); } set { S(value); } }
		public object IdDocSpecification { get { return G(); } set { S(value); } }
		public object IdFreeDocSpecification { get { return G(); } set { S(value); } }
		public object Salutation { get { return G(); } set { S(value); } }
		public object AttentionTo { get { return G(); } set { S(value); } }
		public object CompanyName1 { get { return G(); } set { S(value); } }
		public object CompanyName2 { get { return G(); } set { S(value); } }
		public object Street { get { return G(); } set { S(value); } }
		public object Zip { get { return G(); } set { S(value); } }
		public object City { get { return G(); } set { S(value); } }
		public object DeliveryAdress1 { get { return G(); } set { S(value); } }
		public object DeliveryAdress2 { get { return G(); } set { S(value); } }
		public object DeliveryStreet { get { return G(); } set { S(value); } }
		public object DeliveryZip { get { return G(); } set { S(value); } }
		public object DeliveryCity { get { return G(); } set { S(value); } }
		public object HasDifferentlyDeliveryAdress { get { return G(); } set { S(value); } }
		public object Subject { get { return G(); } set { S(value); } }
		public object Ordertext { get { return G(); } set { S(value); } }
		public object StartText { get { return G(); } set { S(value); } }
		public object EndText { get { return G(); } set { S(value); } }
		public object DescriptionLine1 { get { return G(); } set { S(value); } }
		public object DescriptionLine2 { get { return G(); } set { S(value); } }
		public object DateOfOrder { get { return G(); } set { S(value); } }
		public object DateOfDelivery { get { return G(); } set { S(value); } }
		public object DeliveryDate { get { return G(); } set { S(value); } }
		public object DeliveryTimeInDays { get { return G(); } set { S(value); } }
		public object DeliveryWeek { get { return G(); } set { S(value); } }
		public object DeliveryYear { get { return G(); } set { S(value); } }
		public object TermsOfDelivery { get { return G(); } set { S(value); } }
		public object TermsOfPayment { get { return G(); } set { S(value); } }
		public object PaymentDays { get { return G(); } set { S(value); } }
		public object PaymentDiscount { get { return G(); } set { S(value); } }
		public object PaymentDiscountDays { get { return G(); } set { S(value); } }
		public object PaymentBonus { get { return G(); } set { S(value); } }
		public object AmountOfPayment { get { return G(); } set { S(value); } }
		public object AdditionalRebat { get { return G(); } set { S(value); } }
		public object CurrencyRate { get { return G(); } set { S(value); } }
		public object PriceFormula { get { return G(); } set { S(value); } }
		public object CalcSurchargePercent { get { return G(); } set { S(value); } }
		public object CalcNetPlusSurcharge { get { return G(); } set { S(value); } }
		public object SumNetRemaining { get { return G(); } set { S(value); } }
		public object VATCount { get { return G(); } set { S(value); } }
		public object VATSettings { get { return G(); } set { S(value); } }
		public object IdVATs { get { return G(); } set { S(value); } }
		public object StreetTaxes { get { return G(); } set { S(value); } }
		public object Toll { get { return G(); } set { S(value); } }
		public object DocSumsDigits { get { return G(); } set { S(value); } }
		public object DocsShowRebatInPiecePrice { get { return G(); } set { S(value); } }
		public object DocsUseArticleDetails { get { return G(); } set { S(value); } }
		public object IndividualLineNumbers { get { return G(); } set { S(value); } }
		public object PositionAllowPageBreak { get { return G(); } set { S(value); } }
		public object UseDistinctSums { get { return G(); } set { S(value); } }
		public object CompletelyProcessed { get { return G(); } set { S(value); } }
		public object IsCompletelyDelivered { get { return G(); } set { S(value); } }
		public object HasInvoice { get { return G(); } set { S(value); } }
		public object PrintoutOk { get { return G(); } set { S(value); } }
		public object SentAsMail { get { return G(); } set { S(value); } }
		public object XMLExported { get { return G(); } set { S(value); } }
		public object VoucherGenerated { get { return G(); } set { S(value); } }
		public object JWSResult { get { return G(); } set { S(value); } }
		public object FreeStatus1 { get { return G(); } set { S(value); } }
		public object FreeStatus2 { get { return G(); } set { S(value); } }
		public object FreeStatus3 { get { return G(); } set { S(value); } }
		public object SourceIdCompany { get { return G(); } set { S(value); } }
		public object SourceIdDocType { get { return G(); } set { S(value); } }
		public object SourceIdDoc { get { return G(); } set { S(value); } }
		public object NoOfPartInvoices { get { return G(); } set { S(value); } }
		public object PartInvoiceSumFromPayments { get { return G(); } set { S(value); } }
		public object HoursExpected { get { return G(); } set { S(value); } }
		public object HoursIndeed { get { return G(); } set { S(value); } }
		public object ManufactoryIndeed { get { return G(); } set { S(value); } }
		public object QuantityDelivered { get { return G(); } set { S(value); } }
		public object QuantityProduction { get { return G(); } set { S(value); } }
		public object PurchasePriceArticle { get { return G(); } set { S(value); } }
		public object PurchasePriceArticleIndeed { get { return G(); } set { S(value); } }
		public object PurchasePriceSalary { get { return G(); } set { S(value); } }
		public object PurchasePriceSalaryIndeed { get { return G(); } set { S(value); } }
		public object SalesPriceArticle { get { return G(); } set { S(value); } }
		public object SalesPriceSalary { get { return G(); } set { S(value); } }
		public object TemplateName { get { return G(); } set { S(value); } }
		public object TemplateType { get { return G(); } set { S(value); } }
		public object Filename { get { return G(); } set { S(value); } }
		public object DocPath { get { return G(); } set { S(value); } }
		public object PaymentBarcodePath { get { return G(); } set { S(value); } }
		public object RKSVBarcodePath { get { return G(); } set { S(value); } }
		public object StockUpdated { get { return G(); } set { S(value); } }
		public object WeightList { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }

		private DocsMerchandise_Details mDetails;
		public DocsMerchandise_Details Details { get { return mDetails ?? (mDetails = new DocsMerchandise_Details(_conDb, mTransaction)); } }

		private DocsMerchandise_AdditionalAdress mAdditionAdresses;
		public DocsMerchandise_AdditionalAdress AdditionAdresses { get { return mAdditionAdresses ?? (mAdditionAdresses = new DocsMerchandise_AdditionalAdress(_conDb, mTransaction)); } }

		private DocsMerchandise_Recurrences mRecurrences;
		public DocsMerchandise_Recurrences Recurrences { get { return mRecurrences ?? (mRecurrences = new DocsMerchandise_Recurrences(_conDb, mTransaction)); } }

		private Calculations mCalculation;
		public Calculations Calculation { get { return mCalculation ?? (mCalculation = new Calculations(_conDb, mTransaction)); } }

		private Articles mArticles;
		public Articles Articles { get { return mArticles ?? (mArticles = new Articles(_conDb, mTransaction)); } }

		private Accounts mAccounts;
		public Accounts Accounts { get { return mAccounts ?? (mAccounts = new Accounts(_conDb, mTransaction)); } }

		private Companies mCompanies;
		public Companies Companies { get { return mCompanies ?? (mCompanies = new Companies(_conDb, mTransaction)); } }

		private Constants mConstants;
		public Constants Constants { get { return mConstants ?? (mConstants = new Constants(_conDb, mTransaction)); } }

		private DocsIds mDocsIds;
		public DocsIds DocsIds { get { return mDocsIds ?? (mDocsIds = new DocsIds(_conDb, mTransaction)); } }

		private Employees mEmployees;
		public Employees Employees { get { return mEmployees ?? (mEmployees = new Employees(_conDb, mTransaction)); } }

		private FileAttachments mFileAttachments;
		public FileAttachments FileAttachments { get { return mFileAttachments ?? (mFileAttachments = new FileAttachments(_conDb, mTransaction)); } }

		public enum enuSums
		{
			NetAmount, TaxAmount, SumIdVat
		}

		/// <summary>Reads the doc of this object's company and doc type.</summary>
		public override bool Read(string idDoc, ExHandler.enuExHandling onEx)
		{
			return Read(miIdCompany, miIdDocType, idDoc, onEx);
		}

		public bool Read(object idCompany, object idDocType, object idDoc, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc));
		}

		public override void Add()
		{
			base.Add();
			IdCompany = miIdCompany;
			IdDocType = miIdDocType;
			IdDoc = DataHandler.CInt(Scalar("SELECT MAX(IdDoc) FROM tblDocsMerchandise WHERE IdCompany=@p0 AND IdDocType=@p1", miIdCompany, miIdDocType)) + 1;
			DocDate = DateTime.Today;
			UseDistinctSums = mbUseDistinctSums;
		}

		public override bool Delete(bool dialog)
		{
			object c = IdCompany, t = IdDocType, d = IdDoc;
			if (!base.Delete(dialog)) return false;
			Details.DeleteAll(c, t, d);
			return true;
		}

		public static bool IsPurchaseDoc(int idDocType)
		{
			return idDocType >= 50 && idDocType < 70;
		}

		public bool IsPurchaseDoc()
		{
			return IsPurchaseDoc(DataHandler.CInt(IdDocType));
		}

		public string DocText()
		{
			return DocText(DataHandler.CInt(IdDocType));
		}

		public string DocText(int idDocType)
		{
			return DataHandler.CString(Scalar("SELECT DocText FROM tblDocsTypes WHERE ID=@p0", idDocType));
		}

		public string IdDocFormatted()
		{
			return IdDocFormatted(IdCompany, IdDoc);
		}

		public string IdDocFormatted(object idCompany, object idDoc)
		{
			return DataHandler.CInt(idCompany).ToString("00") + "-" + DataHandler.CInt(idDoc).ToString("000000");
		}

		public string DisplayText(bool withCompany)
		{
			return DocText() + " " + IdDocFormatted() + (withCompany ? " " + DataHandler.CString(CompanyName1) : "");
		}

		public object AdressFieldValGet(string field)
		{
			return FieldValGet(field);
		}

		/// <summary>Sum of the positions' net prices (pieces, price unit, discounts).</summary>
		public double CalcNetSum()
		{
			return DataHandler.CDouble(Scalar("SELECT SUM(" + cSumNetFormulaSimple + ") FROM tblDocsMerchandise_Details WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(IdDoc)));
		}

		public double SumNet()
		{
			return DataHandler.CDouble(FieldValGet("SumNet"));
		}

		public double SumInclVAT()
		{
			return DataHandler.CDouble(FieldValGet("SumInclVAT"));
		}

		public void UpdateStatus(bool completelyProcessed)
		{
			Exec("UPDATE tblDocsMerchandise SET CompletelyProcessed=@p3 WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(IdDoc), completelyProcessed);
			FieldValSet("CompletelyProcessed", completelyProcessed);
		}

		public bool Exists2(object idCompany, object idDocType, object idDoc)
		{
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblDocsMerchandise WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc))) > 0;
		}
	}
}
