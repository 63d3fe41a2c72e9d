using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class DocsMerchandise : TableBase
	{
		public DocsMerchandise(IDbConnection conDb) : base(conDb)
		{
			Init("tblDocs");
		}

		public DocsMerchandise(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblDocs");
		}

		public DocsMerchandise(IDbConnection conDb, bool useDistinctSums) : this(conDb, null, 0, 0, useDistinctSums)
		{
		}

		public DocsMerchandise(IDbConnection conDb, IDbTransaction transaction, bool useDistinctSums) : this(conDb, transaction, 0, 0, useDistinctSums)
		{
		}

		public DocsMerchandise(IDbConnection conDb, int idCompany, int idDocType, bool useDistinctSums) : this(conDb, null, idCompany, idDocType, useDistinctSums)
		{
		}

		public DocsMerchandise(IDbConnection conDb, IDbTransaction transaction, int idCompany, int idDocType, bool useDistinctSums) : base(conDb, transaction)
		{
			Init("tblDocs");
			miIdCompany = idCompany;
			miIdDocType = idDocType;
			IdDocType = idDocType;
			mbUseDistinctSums = useDistinctSums;
		}

		public int miIdCompany, miIdDocType;
		public bool mbUseNextDocId;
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
		// Number of the VAT codes of the positions.
		public object VATCount { get { return ((int[])IdVATs).Length; } }
		// The doc's VAT setting (tblVAT_Settings.ID) is stored in VAT1, as the head data dialog's combo writes it.
		public object VATSettings { get { return G("VAT1"); } set { S(value, "VAT1"); } }
		// The VAT codes (int[]) of the positions, ascending.
		public object IdVATs
		{
			get
			{
				DataTable dt = GetTable("SELECT DISTINCT P.IdVAT FROM tblDocs_Details P INNER JOIN tblVAT_Settings V ON V.ID=P.IdVAT WHERE P.IdCompany=@p0 AND P.IdDocType=@p1 AND P.IdDoc=@p2 ORDER BY P.IdVAT", Key());
				int[] a = new int[dt.Rows.Count];
				for (int i = 0; i < a.Length; i++) a[i] = DataHandler.CInt(dt.Rows[i][0]);
				return a;
			}
		}
		public object StreetTaxes { get { return G(); } set { S(value); } }
		public object Toll { get { return G(); } set { S(value); } }
		public object DocSumsDigits { get { return G(); } set { S(value); } }
		public object DocsShowRebatInPiecePrice { get { return G(); } set { S(value); } }
		public object DocsUseArticleDetails { get { return G(); } set { S(value); } }
		public object DocsUseGroups { get { return G(); } set { S(value); } }
		public object IndividualLineNumbers { get { return G(); } set { S(value); } }
		public object PositionAllowPageBreak { get { return G(); } set { S(value); } }
		public object UseDistinctSums { get { return G(); } set { S(value); } }
		public object CompletelyProcessed { get { return G(); } set { S(value); } }
		// No position is open any more: the convert list's open line (not an alternative 'L', Quantity > 0 and less delivered).
		public object IsCompletelyDelivered { get { return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblDocs_Details WHERE " + cKey + " AND PosType<>'L' AND Quantity>0 AND QuantityDelivered<Quantity", Key())) == 0; } set { S(value); } }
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
		// What the positions have delivered so far (their QuantityDelivered, which the conversions write); 0 before the first delivery.
		public object QuantityDelivered { get { return DataHandler.CDouble(Scalar(DetailSum("QuantityDelivered"), Key())); } set { S(value); } }
		public object QuantityProduction { get { return G(); } set { S(value); } }
		public object PurchasePriceArticle { get { return G(); } set { S(value); } }
		public object PurchasePriceArticleIndeed { get { return G(); } set { S(value); } }
		public object PurchasePriceSalary { get { return G(); } set { S(value); } }
		public object PurchasePriceSalaryIndeed { get { return G(); } set { S(value); } }
		public object SalesPriceArticle { get { return G(); } set { S(value); } }
		public object SalesPriceSalary { get { return G(); } set { S(value); } }
		// The doc's file: folder and template of its number range (tblDocs_Ids; {AppPath} stands for
		// the program folder, without a row {AppPath}\Docs\, as frmLetters reads it; no template:
		// "?", the user picks one), the form type of its doc type (tblDocs_Types.FormType, e.g.
		// "letter") and a name from its keys.
		public object TemplateName { get { string t = DataHandler.CString(Scalar("SELECT Template FROM tblDocs_Ids WHERE IdCompany=@p0 AND IdDocType=@p1", miIdCompany, ReadDocType)); return t == "" ? "?" : t; } }
		public object TemplateType { get { return DataHandler.CString(Scalar("SELECT FormType FROM tblDocs_Types WHERE ID=@p0", ReadDocType)); } }
		// the read doc's type; the object's own before a doc is read
		int ReadDocType { get { return DataHandler.CInt(IdDocType) == 0 ? miIdDocType : DataHandler.CInt(IdDocType); } }
		public object Filename { get { return DataHandler.FormatValue(DataHandler.CInt(IdCompany), "00") + "_" + DataHandler.CInt(IdDocType) + "_" + DataHandler.FormatValue(DataHandler.CInt(IdDoc), "00000000") + ".rtf"; } }
		public object DocPath
		{
			get
			{
				DataTable dt = GetTable("SELECT DocPath FROM tblDocs_Ids WHERE IdCompany=@p0 AND IdDocType=@p1", miIdCompany, ReadDocType);
				string p = dt.Rows.Count > 0 ? DataHandler.CString(dt.Rows[0][0]) : "{AppPath}\\Docs\\";
				return Routines.AddSlashToPath(p.Replace("{AppPath}", AppPath), true);
			}
		}
		public object PaymentBarcodePath { get { return G(); } set { S(value); } }
		public object RKSVBarcodePath { get { return G(); } set { S(value); } }
		public object StockUpdated { get { return G(); } set { S(value); } }
		public object WeightList { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }

		private DocsMerchandise_Details mDetails;
		public DocsMerchandise_Details Details { get { return mDetails ?? (mDetails = new DocsMerchandise_Details(_conDb, mTransaction) { Parent = this }); } }

		private DocsMerchandise_AdditionalAdress mAdditionAdresses;
		public DocsMerchandise_AdditionalAdress AdditionAdresses { get { return mAdditionAdresses ?? (mAdditionAdresses = new DocsMerchandise_AdditionalAdress(_conDb, mTransaction)); } }

		private DocsMerchandise_Recurrences mRecurrences;
		public DocsMerchandise_Recurrences Recurrences { get { return mRecurrences ?? (mRecurrences = new DocsMerchandise_Recurrences(_conDb, mTransaction) { Parent = this }); } }

		private Calculations mCalculation;
		public Calculations Calculation { get { return mCalculation ?? (mCalculation = new Calculations(_conDb, mTransaction) { Parent = this }); } }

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
			NetAmount = 0, TaxAmount = 2, SumIdVat = 2
		}

		/// <summary>Reads the doc of this object's company and doc type.</summary>
		public override bool Read(string idDoc, ExHandler.enuExHandling onEx)
		{
			return Read((object)idDoc, (object)onEx);
		}

		public bool Read(object idDoc, object idDocType, ExHandler.enuExHandling onEx)
		{
			return Read(idDoc, idDocType, miIdCompany, onEx);
		}

		public bool Read(object idDoc, object idDocType, object idCompany)
		{
			return Read(idDoc, idDocType, idCompany, ExHandler.enuExHandling.ExIgnore);
		}

		public bool Read(object idDoc, object idDocType, object idCompany, ExHandler.enuExHandling onEx)
		{
			if (ReadWhere(onEx, "IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc))) return (Recipient.ReadDoc(this) || true) && (!IsServiceOrder || ServiceOrder.ReadDoc(this) || true);
			// A doc that is not found leaves a usable record (an empty letter window shows it and its Aktivität goes on with it):
			// a field never filled takes its default, the date today (as ZallaFen reads an empty date).
			for (int i = 0; i < _arrFields.Length; i++)
				if (_arrFields[i].Val == null) _arrFields[i].Val = _arrFields[i].Fieldname == "DocDate" ? DataHandler.CDate(null) : _arrFields[i].DefaultVal;
			return false;
		}

		public override void Add()
		{
			base.Add();
			IdCompany = miIdCompany;
			IdDocType = miIdDocType;
			IdDoc = NextIdDoc(miIdCompany, miIdDocType);
			DocDate = DateTime.Today;
			UseDistinctSums = mbUseDistinctSums;
			Recipient.ReadDoc(this);
			if (IsServiceOrder) ServiceOrder.ReadDoc(this);
		}

		// A new doc takes the next number of its number range (tblDocs_Ids.NextDocId, Einstellungen >
		// Dokumente) or, when the type has numbers beyond it, the one after its last. A type whose
		// "Nummernkreis von" names another type numbers on in that type's range, shared by all its types.
		private int NextIdDoc(int idCompany, int idDocType)
		{
			int range = DataHandler.CInt(Scalar("SELECT UseNextDocIdFrom FROM tblDocs_Ids WHERE IdCompany=@p0 AND IdDocType=@p1", idCompany, idDocType));
			if (range <= 0) range = idDocType;
			return Math.Max(DataHandler.CInt(Scalar("SELECT MAX(IdDoc) FROM tblDocs WHERE IdCompany=@p0 AND (IdDocType=@p1 OR IdDocType IN (SELECT IdDocType FROM tblDocs_Ids WHERE IdCompany=@p0 AND UseNextDocIdFrom=@p1))", idCompany, range)) + 1,
				DataHandler.CInt(Scalar("SELECT NextDocId FROM tblDocs_Ids WHERE IdCompany=@p0 AND IdDocType=@p1", idCompany, range)));
		}

		// The recipient row (the head's address, as search, lists, conversion and vouchers read it
		// from there; mail addresses, shipment date) is saved with the doc.
		public override void Update()
		{
			base.Update();
			if (FieldExists("RecurrenceInfo") && DataHandler.CString(FieldValGet("RecurrenceInfo")) != "")
			{
				Recurrences.Transaction = mTransaction;
				Recurrences.Plan(DataHandler.CString(FieldValGet("RecurrenceInfo")));
			}
			if (mServiceOrder != null && IsServiceOrder)
			{
				if (mServiceOrder.EditMode == TableHandler.enuEditModes.EditModeNone) mServiceOrder.Edit();
				mServiceOrder.Transaction = mTransaction;
				mServiceOrder.IdCompany = IdCompany;
				mServiceOrder.IdDocType = IdDocType;
				mServiceOrder.IdDoc = IdDoc;
				mServiceOrder.Update();
			}
			if (mRecipient == null) return;
			if (mRecipient.EditMode == TableHandler.enuEditModes.EditModeNone) mRecipient.Edit();
			mRecipient.Transaction = mTransaction;
			mRecipient.IdCompany = IdCompany;
			mRecipient.IdDocType = IdDocType;
			mRecipient.IdDoc = IdDoc;
			HeadToRecipient();
			mRecipient.Update();
		}

		// The head's address fields go to the recipient row: on save, and while the row is new (the position dialog reads its country).
		private void HeadToRecipient()
		{
			foreach (string f in new[] { "IdAdress", "CompanyName1", "CompanyName2", "Street", "Zip", "City", "IdCountry" })
				if (FieldExists(f) && mRecipient.FieldExists(f)) mRecipient.FieldValSet(f, FieldValGet(f));
		}

		public override bool Delete(bool dialog)
		{
			object c = IdCompany, t = IdDocType, d = IdDoc;
			string file = DataHandler.CString(DocPath) + DataHandler.CString(Filename);
			if (!base.Delete(dialog)) return false;
			Details.DeleteAll(c, t, d);
			// The doc's recipient row and its vouchers (open items) go with it.
			foreach (string table in new[] { "tblDocs_Recipients", "tblVouchers" }) Exec("DELETE FROM " + table + " WHERE " + cKey, DataHandler.CInt(c), DataHandler.CInt(t), DataHandler.CInt(d));
			// So do its file (a letter's, a mail's text) and a mail's attachment rows: a new doc that takes its number again starts from its template.
			if (System.IO.File.Exists(file)) System.IO.File.Delete(file);
			Exec("DELETE FROM tblFileAttachments WHERE SourceTable=@p0 AND SourceField='ID' AND SourceId=@p1", Tablename, c + "|" + t + "|" + d);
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
			return DocText(DataHandler.CInt(IdDocType) == 0 ? miIdDocType : DataHandler.CInt(IdDocType));
		}

		public string DocText(int idDocType)
		{
			return DataHandler.CString(Scalar("SELECT DocText FROM tblDocs_Types WHERE ID=@p0", idDocType));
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

		/// <summary>ISOCountry (the print fields) is not stored: it is the Shortcut of the doc's country.</summary>
		public override object FieldValGet(string field)
		{
			return field == "ISOCountry" ? DataHandler.CString(Scalar("SELECT Shortcut FROM tblCountries WHERE ID=@p0", DataHandler.CString(base.FieldValGet("IdCountry")))) : base.FieldValGet(field);
		}

		/// <summary>Sum of the positions' net prices (pieces, price unit, discounts).</summary>
		public double CalcNetSum()
		{
			return DataHandler.CDouble(Scalar("SELECT SUM(" + cNetFormula + ") FROM tblDocs_Details P WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(IdDoc)));
		}

		public double SumNet()
		{
			return CalcNetSum();
		}

		public double SumInclVAT()
		{
			return CalcNetSum() + CalcVATSum(0, 0);
		}

		public void UpdateStatus(bool completelyProcessed)
		{
			Exec("UPDATE tblDocs SET CompletelyProcessed=@p3 WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(IdDoc), completelyProcessed);
			FieldValSet("CompletelyProcessed", completelyProcessed);
		}

		public bool Exists2(object idCompany, object idDocType, object idDoc)
		{
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblDocs WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType), DataHandler.CInt(idDoc))) > 0;
		}
	
		#region Keys, children
		private const string cKey = "IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2";
		private object[] Key(params object[] more)
		{
			object[] k = { DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(IdDoc) };
			object[] r = new object[3 + more.Length];
			k.CopyTo(r, 0);
			more.CopyTo(r, 3);
			return r;
		}

		public enum DocType
		{
			Email = 95, EmailIn = 96
		}

		private DocsMerchandise_Recipients mRecipient;
		/// <summary>The recipient row of the doc (tblDocs_Recipients), read with the doc.</summary>
		public DocsMerchandise_Recipients Recipient
		{
			get
			{
				if (mRecipient == null) mRecipient = new DocsMerchandise_Recipients(_conDb, mTransaction);
				else if (mRecipient.EditMode == TableHandler.enuEditModes.EditModeAdd) HeadToRecipient();
				return mRecipient;
			}
		}
		public DocsMerchandise_Recipients Recipients { get { return Recipient; } }

		// Service orders (20) and their templates (86) hold their service data (object, term, error
		// description ...) in tblDocs_Service, read and saved with the doc and shown on the service
		// order screen beside the head's fields.
		private bool IsServiceOrder { get { int t = DataHandler.CInt(IdDocType); return t == 20 || t == 86; } }

		public override void DisplayAtForm(Form frm)
		{
			if (!IsServiceOrder) { base.DisplayAtForm(frm); return; }
			ScreenHandler.DisplayParamStringAtForm(frm, ParamStringWithService());
		}

		public override void AcceptFromForm(Form frm)
		{
			if (!IsServiceOrder) { base.AcceptFromForm(frm); return; }
			ParamString ps = ParamStringWithService();
			ps = ScreenHandler.AcceptParamStringFromForm(frm, ps);
			ParamString = ps;
			ServiceOrder.ParamString = ps;
		}

		private ParamString ParamStringWithService()
		{
			ParamString ps = ParamString;
			ParamString psService = ServiceOrder.ParamString;
			foreach (string f in psService.Fieldnames)
				if (f != "IdCompany" && f != "IdDocType" && f != "IdDoc") ps.SetValue(f, psService.GetValue(f));
			// The term time is stored as a date and time; the screen's time field takes it as hours and minutes.
			if (DataHandler.IsDate(ServiceOrder.TermTime)) ps.SetValue("TermTime", DataHandler.CDate(ServiceOrder.TermTime).ToString("HH:mm"));
			return ps;
		}

		private DocsMerchandise_Service mServiceOrder;
		public DocsMerchandise_Service ServiceOrder { get { return mServiceOrder ?? (mServiceOrder = new DocsMerchandise_Service(_conDb, mTransaction, this)); } }

		private DocsMerchandise mPartInvoices;
		/// <summary>The part invoices: invoices whose source is this doc.</summary>
		public DocsMerchandise PartInvoices { get { return mPartInvoices ?? (mPartInvoices = new DocsMerchandise(_conDb, mTransaction, miIdCompany, 30, mbUseDistinctSums) { mSourceOf = this }); } }
		private DocsMerchandise mSourceOf;

		public DataTable Query(bool onlySource)
		{
			DocsMerchandise d = mSourceOf ?? this;
			return GetTable("SELECT * FROM tblDocs WHERE SourceIdCompany=@p0 AND SourceIdDocType=@p1 AND SourceIdDoc=@p2 ORDER BY IdDoc", d.Key());
		}

		public DataTable PartInvoicesTable(object useDistinctSums)
		{
			return PartInvoicesTable(useDistinctSums, ExHandler.enuExHandling.ExIgnore);
		}

		public DataTable PartInvoicesTable(object useDistinctSums, ExHandler.enuExHandling onEx)
		{
			try
			{
				string net = "(SELECT COALESCE(SUM(" + cNetFormula + "), 0) FROM tblDocs_Details P WHERE P.IdCompany=D.IdCompany AND P.IdDocType=D.IdDocType AND P.IdDoc=D.IdDoc)";
				string vat = "(SELECT COALESCE(SUM((" + cNetFormula + ") * " + cVatRateFormula + " / 100), 0) FROM tblDocs_Details P WHERE P.IdCompany=D.IdCompany AND P.IdDocType=D.IdDocType AND P.IdDoc=D.IdDoc)";
				return GetTable("SELECT D.*, " + net + " AS SumNet, " + net + " AS SumInclRebatExclVat, " + vat + " AS VatAmount, " + net + " + " + vat + " AS SumInclRebatInclVat, (SELECT MAX(" + cVatRateFormula + ") FROM tblDocs_Details P WHERE P.IdCompany=D.IdCompany AND P.IdDocType=D.IdDocType AND P.IdDoc=D.IdDoc) AS VatPercent FROM tblDocs D WHERE D.SourceIdCompany=@p0 AND D.SourceIdDocType=@p1 AND D.SourceIdDoc=@p2 AND D.IdDocType=30 ORDER BY D.IdDoc", Key());
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}
		#endregion

		#region Clerk
		private DataRow Clerk()
		{
			DataTable dt = GetTable("SELECT * FROM tblEmployees WHERE ID=@p0", DataHandler.CString(IdClerk));
			return dt.Rows.Count > 0 ? dt.Rows[0] : null;
		}

		private string ClerkVal(string field)
		{
			DataRow r = Clerk();
			return r == null || !r.Table.Columns.Contains(field) ? "" : DataHandler.CString(r[field]);
		}

		public string ClerkEmail { get { return ClerkVal("Email"); } }
		public string ClerkFullName { get { return (ClerkVal("Forename") + " " + ClerkVal("Surname")).Trim(); } }
		public string ClerkPhoneBusiness { get { return ClerkVal("PhoneBusiness"); } }
		public string ClerkShortcut { get { return ClerkVal("Shortcut"); } }
		public string ClerkSender { get { string e = ClerkEmail; return e == "" ? "" : ClerkFullName + " <" + e + ">"; } }
		#endregion

		#region Fields and texts
		public string AttachmentPath { get; set; }
		public string FileBaseName { get { return DocText() + "_" + IdDocFormatted(); } }
		public bool HasDateOfDelivery { get { int t = DataHandler.CInt(IdDocType); return t == 15 || t == 21 || t == 25 || t == 50; } }
		public bool HasFixDateOfDelivery { get { return HasDateOfDelivery && !Convert.IsDBNull(FieldValGet("DeliveryDate")) && DataHandler.CString(DeliveryDate) != ""; } }

		/// <summary>Fields of tblDocs only (no values of joined tables).</summary>
		public ParamString ParamStringDocsOnly { get { return ParamString; } }

		public ParamString ParamStringNoFreeFields
		{
			get
			{
				ParamString ps = new ParamString("");
				foreach (udtField f in _arrFields)
					if (!f.Fieldname.StartsWith("Free")) ps.SetValue(f.Fieldname, DataHandler.FormatValue(f.Val, f.TypeCode));
				return ps;
			}
		}

		public string DocSpecificationText()
		{
			return DocSpecificationText(DataHandler.CInt(IdDocSpecification));
		}

		public string DocSpecificationText(int idDocSpecification)
		{
			return DataHandler.CString(Scalar("SELECT Description FROM tblDocs_Specifications WHERE ID=@p0", idDocSpecification));
		}

		public int CIdDocSpecification2IdDocType(int idDocSpecification)
		{
			object o = Scalar("SELECT IdDocType FROM tblDocs_Specifications WHERE ID=@p0", idDocSpecification);
			return o == null || Convert.IsDBNull(o) ? idDocSpecification : DataHandler.CInt(o);
		}

		public void ClearDocSpecification()
		{
			Exec("UPDATE tblDocs SET IdDocSpecification=0 WHERE " + cKey, Key());
			FieldValSet("IdDocSpecification", 0);
		}

		public void FillComboSpecifications(int idDocType, Control ctl)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, Description FROM tblDocs_Specifications WHERE IdDocType=@p0 ORDER BY Description", idDocType), "Description", "ID", false, "");
		}

		/// <summary>Doc types a doc of this type can come from (lower types of the same side).</summary>
		public void FillComboSourceDocTypes(int idDocType, Control ctl)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, DocText FROM tblDocs_Types WHERE ID<@p0 AND ID>=@p1 ORDER BY ID", idDocType, IsPurchaseDoc(idDocType) ? 50 : 0), "DocText", "ID", false, "");
		}

		/// <summary>Doc types this doc is converted to next.</summary>
		public int[] TargetDocTypes
		{
			get
			{
				switch (DataHandler.CInt(IdDocType) == 0 ? miIdDocType : DataHandler.CInt(IdDocType))
				{
					case 10: return new[] { 15, 30 };
					case 15: return new[] { 25, 30, 21 };
					case 20: return new[] { 30 };
					case 21: return new[] { 23 };
					case 25: return new[] { 30 };
					case 52: return new[] { 50 };
					case 50: return new[] { 57, 59 };
					case 57: return new[] { 59 };
					default: return new[] { 30 };
				}
			}
		}

		public bool HasDocumentAssignedObject(int idCompany, int idDocType, int idDoc)
		{
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblDocs_Service WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 AND IdObject IS NOT NULL AND IdObject<>''", idCompany, idDocType, idDoc)) > 0;
		}

		public bool HasManufacturingOrders(string idDoc, string idCompany)
		{
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblDocs WHERE IdDocType=21 AND SourceIdDoc=@p0 AND SourceIdCompany=@p1", DataHandler.CInt(idDoc), DataHandler.CInt(idCompany))) > 0;
		}

		public bool ReadOutlookID(string idOutlook, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "IdOutlook=@p0", idOutlook);
		}

		public int PreviousIdDoc(DateTime docDate, ExHandler.enuExHandling onEx)
		{
			return DataHandler.CInt(Scalar("SELECT MAX(IdDoc) FROM tblDocs WHERE IdCompany=@p0 AND IdDocType=@p1 AND DocDate<@p2", DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), docDate));
		}

		public int PreviousIdDoc(string idDoc, ExHandler.enuExHandling onEx)
		{
			return DataHandler.CInt(Scalar("SELECT MAX(IdDoc) FROM tblDocs WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc<@p2", DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(idDoc)));
		}

		public DataTable DocsHistoryTable(ExHandler.enuExHandling onEx)
		{
			try
			{
				return GetTable("SELECT D.IdCompany, D.IdDocType, D.IdDoc, D.DocDate, T.DocText, D.Subject FROM tblDocs D LEFT JOIN tblDocs_Types T ON T.ID=D.IdDocType WHERE (D.SourceIdCompany=@p0 AND D.SourceIdDocType=@p1 AND D.SourceIdDoc=@p2) OR (D.IdCompany=@p0 AND D.IdDocType=@p1 AND D.IdDoc=@p2) OR (D.IdCompany=@p3 AND D.IdDocType=@p4 AND D.IdDoc=@p5) ORDER BY D.DocDate, D.IdDocType", DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(IdDoc), DataHandler.CInt(SourceIdCompany), DataHandler.CInt(SourceIdDocType), DataHandler.CInt(SourceIdDoc));
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}

		public void UpdateLastRecurrenceDate(DateTime date)
		{
			Exec("UPDATE tblDocs SET LastRecurrenceDate=@p3 WHERE " + cKey, Key(date));
			FieldValSet("LastRecurrenceDate", date);
		}
		#endregion

		#region Sums
		/// <summary>The VAT rate of the position P as the print takes it (AppSettings.GetVATfromIDs): the doc's VAT setting (VAT1) maps the
		/// position's VAT code n to the column VAT{VATSetting n} of the country: the recipient's, with a delivery address the delivery country
		/// unless the company's country is the doc's.</summary>
		public const string cVatRateFormula = "COALESCE((SELECT CASE CASE P.IdVAT WHEN 1 THEN S.VATSetting1 WHEN 2 THEN S.VATSetting2 WHEN 3 THEN S.VATSetting3 WHEN 4 THEN S.VATSetting4 WHEN 5 THEN S.VATSetting5 END" +
			" WHEN 1 THEN C.VAT1 WHEN 2 THEN C.VAT2 WHEN 3 THEN C.VAT3 WHEN 4 THEN C.VAT4 WHEN 5 THEN C.VAT5 END FROM tblDocs H INNER JOIN tblVAT_Settings S ON S.ID=H.VAT1" +
			" LEFT JOIN tblDocs_Recipients R ON R.IdCompany=H.IdCompany AND R.IdDocType=H.IdDocType AND R.IdDoc=H.IdDoc INNER JOIN tblCountries C ON C.Nr=CASE WHEN COALESCE(H.IdDeliveryAdress, '')<>''" +
			" AND NOT EXISTS (SELECT 1 FROM tblCompanies F WHERE F.ID=H.IdCompany AND COALESCE(F.IdCountry, '')+0=COALESCE(H.IdCountry, '')+0) THEN H.IdDeliveryCountry ELSE R.IdCountry END" +
			" WHERE H.IdCompany=P.IdCompany AND H.IdDocType=P.IdDocType AND H.IdDoc=P.IdDoc), 0)";

		/// <summary>The net of the position P as the screens sum it (cSumNetFormulaSimple): with DocsShowRebatInPiecePrice the cash register
		/// keeps the position's rebate positive on a piece price that already includes it (the document screens keep theirs negative, off the
		/// piece price), and the total rebate in the head only (the document screen copies it into the positions); it is taken off as
		/// Routines.CalcRebat does.</summary>
		private const string cNetFormula = "(SELECT Round(P.Quantity * Round(P.PiecePrice * (100 + CASE WHEN P.PlusMinusPercent > 0 AND H.DocsShowRebatInPiecePrice <> 0 THEN 0 ELSE P.PlusMinusPercent END) / 100, 3) / P.PriceUnit" +
			" * (100 + CASE WHEN P.AdditionalRebat = 0 THEN -ABS(H.AdditionalRebat) ELSE P.AdditionalRebat END) / 100, 3) FROM tblDocs H WHERE H.IdCompany=P.IdCompany AND H.IdDocType=P.IdDocType AND H.IdDoc=P.IdDoc)";

		private string DetailSum(string formula)
		{
			return "SELECT SUM(" + formula + ") FROM tblDocs_Details WHERE " + cKey;
		}

		/// <summary>Net sum, gross sum and VAT sum of the positions, rounded to the decimals (the callers read [1] as the gross, [2] as the VAT).</summary>
		public double[] Sums(int decimals)
		{
			double n = CalcNetSum(), net = (double)Math.Round((decimal)n, decimals, MidpointRounding.AwayFromZero), gross = (double)Math.Round((decimal)(n + CalcVATSum(0, 0)), decimals, MidpointRounding.AwayFromZero);
			return new[] { net, gross, Math.Round(gross - net, decimals) };
		}

		/// <summary>VAT of the positions with the VAT code (0: all).</summary>
		public double CalcVATSum(int digits, int idVat)
		{
			double d = DataHandler.CDouble(Scalar("SELECT SUM((" + cNetFormula + ") * " + cVatRateFormula + " / 100) FROM tblDocs_Details P WHERE P.IdCompany=@p0 AND P.IdDocType=@p1 AND P.IdDoc=@p2 AND (@p3=0 OR P.IdVAT=@p3)", Key(idVat)));
			return digits > 0 ? Math.Round(d, digits) : d;
		}

		public double CalcSalesPriceSalaryAssemblies(bool onlyOpen)
		{
			// SalesPriceSalary is the line's wage (Minutes * SalaryPerHour / 60), not a price per piece.
			return DataHandler.CDouble(Scalar(DetailSum("SalesPriceSalary") + " AND PosType='A'", Key()));
		}

		public ParamString GetSumCalculation()
		{
			double[] d = Sums(2);
			ParamString ps = new ParamString("");
			ps.SetValue("SumPosNet", d[0].ToString());
			ps.SetValue("SumPosVat", d[2].ToString());
			ps.SetValue("SumPosInclVat", d[1].ToString());
			return ps;
		}

		/// <summary>Docs with their recipient and sums (SumNet, and as the lists, search and key numbers read them:
		/// net SumPos_Final, VAT SumVat_Final, gross SumPosInclVat_FinalTTB, DocDate_Year/_Month); where and order are
		/// SQL of the caller on D (tblDocs) and R (tblDocs_Recipients).</summary>
		public string GetDocsExtendedQuery(string where, string orderBy, bool withAdress, bool useDistinctSums)
		{
			string net = "(SELECT COALESCE(SUM(" + cNetFormula + "), 0) FROM tblDocs_Details P WHERE P.IdCompany=D.IdCompany AND P.IdDocType=D.IdDocType AND P.IdDoc=D.IdDoc)";
			string vat = "(SELECT COALESCE(SUM((" + cNetFormula + ") * " + cVatRateFormula + " / 100), 0) FROM tblDocs_Details P WHERE P.IdCompany=D.IdCompany AND P.IdDocType=D.IdDocType AND P.IdDoc=D.IdDoc)";
			string sql = "SELECT D.*, R.CompanyName, R.Street AS RStreet, R.Zip AS RZip, R.City AS RCity, T.DocText, " + net + " AS SumNet, " + net + " AS SumPos_Final, " + vat + " AS SumVat_Final, " + net + " + " + vat + " AS SumPosInclVat_FinalTTB, YEAR(D.DocDate) AS DocDate_Year, MONTH(D.DocDate) AS DocDate_Month FROM (tblDocs D LEFT JOIN tblDocs_Recipients R ON R.IdCompany=D.IdCompany AND R.IdDocType=D.IdDocType AND R.IdDoc=D.IdDoc) LEFT JOIN tblDocs_Types T ON T.ID=D.IdDocType";
			if (!string.IsNullOrEmpty(where)) sql += " WHERE " + where;
			return sql + " ORDER BY " + (string.IsNullOrEmpty(orderBy) ? "D.IdDoc" : orderBy);
		}

		/// <summary>Ranking of the year's invoices and cash sales less its credit notes as the Today screen's grid reads it: ID, FullName, SumNet.</summary>
		private static string SumsByYear(string groupCol, string nameCol, string join, int year, string extra)
		{
			return "SELECT " + groupCol + " AS ID, MAX(" + nameCol + ") AS FullName, SUM(IF(H.IdDocType=35,-1,1)*" + cPosPriceFormula + ") AS SumNet FROM (tblDocs H INNER JOIN tblDocs_Details D ON D.IdCompany=H.IdCompany AND D.IdDocType=H.IdDocType AND D.IdDoc=H.IdDoc)" + join + " WHERE H.IdDocType IN (30,35,45) AND YEAR(H.DocDate)=" + year + extra + " GROUP BY " + groupCol + " ORDER BY SumNet DESC";
		}

		public static string GetSqlSumsByAdressAndYear(int year, DataHandler.SupportedDatabases db, bool distinct)
		{
			return SumsByYear("R.IdAdress", "R.CompanyName1", " INNER JOIN tblDocs_Recipients R ON R.IdCompany=H.IdCompany AND R.IdDocType=H.IdDocType AND R.IdDoc=H.IdDoc", year, "");
		}

		public static string GetSqlSumsByClerkAndYear(int year, DataHandler.SupportedDatabases db, bool distinct)
		{
			return SumsByYear("H.IdClerk", "E.Surname", " LEFT JOIN tblEmployees E ON E.ID=H.IdClerk", year, "");
		}

		public static string GetSqlSumsByRepresentativeAndYear(int year, DataHandler.SupportedDatabases db, bool distinct)
		{
			return SumsByYear("H.IdRepresentative", "K.Lettering", " LEFT JOIN tblConstants K ON K.Grouping='REPRES' AND K.Nr=H.IdRepresentative", year, "");
		}

		public static string GetSqlSumsByArticleAndYear(int year, DataHandler.SupportedDatabases db)
		{
			return SumsByYear("D.IdArticle", "D.DescriptionLine1", "", year, "");
		}

		public static string GetSqlSumsByArticleGroupAndYear(int year, DataHandler.SupportedDatabases db)
		{
			return SumsByYear("A.Grouping", "G.Lettering", " INNER JOIN tblArticles A ON A.ID=D.IdArticle LEFT JOIN tblArticles_Groups G ON G.ID=A.Grouping", year, "");
		}
		#endregion

		#region Copy, convert, book
		/// <summary>Copies the doc with its positions and recipient into a new doc of the type; returns its number.</summary>
		public int ConvertTo(int targetIdDocType)
		{
			return ConvertTo(targetIdDocType, true, false, false);
		}

		public int ConvertTo(int targetIdDocType, bool setSource, bool bookOut, bool bookAssemblies)
		{
			int c = DataHandler.CInt(IdCompany), t = DataHandler.CInt(IdDocType), d = DataHandler.CInt(IdDoc);
			int n = NextIdDoc(c, targetIdDocType);
			Duplicate();
			IdDocType = targetIdDocType;
			IdDoc = n;
			DocDate = DateTime.Today;
			if (setSource)
			{
				SourceIdCompany = c;
				SourceIdDocType = t;
				SourceIdDoc = d;
			}
			FieldValSet("CompletelyProcessed", false);
			FieldValSet("PrintoutOk", false);
			Update();
			foreach (string tb in new[] { "tblDocs_Details", "tblDocs_Recipients" })
				CopyRows(tb, c, t, d, targetIdDocType, n);
			if (!Read(n, targetIdDocType, c, ExHandler.enuExHandling.ExIgnore)) return 0;
			// A document whose goods are booked already (the paid invoice) hands its flag on and books them not again.
			if (bookOut && !DataHandler.CBoolean(StockUpdated)) BookStock();
			return n;
		}

		public int Copy()
		{
			// A letter's (a mail's) text is its file: the copy gets one of its own.
			string file = DataHandler.CString(DocPath) + DataHandler.CString(Filename);
			int n = ConvertTo(DataHandler.CInt(IdDocType), false, false, false);
			if (n != 0 && System.IO.File.Exists(file)) System.IO.File.Copy(file, DataHandler.CString(DocPath) + DataHandler.CString(Filename), true);
			return n;
		}

		private void CopyRows(string table, int c, int t, int d, int newType, int newDoc)
		{
			DataTable dt = GetTable("SELECT * FROM " + table + " WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", c, t, d);
			foreach (DataRow r in dt.Rows)
			{
				System.Collections.Generic.List<string> cols = new System.Collections.Generic.List<string>();
				System.Collections.Generic.List<object> vals = new System.Collections.Generic.List<object>();
				foreach (DataColumn col in dt.Columns)
				{
					if (col.ColumnName == "IdAuto") continue;
					cols.Add(col.ColumnName);
					vals.Add(col.ColumnName == "IdDocType" ? newType : col.ColumnName == "IdDoc" ? (object)newDoc : r[col]);
				}
				string[] ps = new string[cols.Count];
				for (int i = 0; i < ps.Length; i++) ps[i] = "@p" + i;
				Exec("INSERT INTO " + table + " (" + string.Join(",", cols) + ") VALUES (" + string.Join(",", ps) + ")", vals.ToArray());
			}
		}

		/// <summary>Als erledigt kennzeichnen (letters) and a sent mail: the doc is done (completely processed), its articles booked.</summary>
		public void BookOut()
		{
			BookStock();
			UpdateStatus(true);
		}

		/// <summary>Books the positions' articles out of the stock (purchase docs in) as article movements.</summary>
		private void BookStock()
		{
			// Purchase docs and credit advices (goods taken back) book stock in, the other sales docs out.
			int sign = IsPurchaseDoc() || DataHandler.CInt(IdDocType) == 35 ? 1 : -1;
			foreach (DataRow r in GetTable("SELECT IdArticle, Quantity, IdStockroom, DescriptionLine1, DescriptionLine2, Measure, PiecePrice, PlusMinusPercent, PlusMinusPercent2, PriceUnit FROM tblDocs_Details WHERE " + cKey + " AND IdArticle IS NOT NULL AND IdArticle<>''", Key()).Rows)
			{
				// The stock rooms' stock (tblArticles_Stock) is what the stock screens show: the position's room, else the article's.
				string room = DataHandler.CString(r["IdStockroom"]) != "" ? DataHandler.CString(r["IdStockroom"]) : DataHandler.CString(Scalar("SELECT IdStockRoom FROM tblArticles WHERE ID=@p0", r["IdArticle"]));
				Exec("INSERT INTO tblArticles_Movements (IdArticle, DateOfMovement, Quantity, IdCompany, IdDocType, IdDoc, IdAdress, IdClerk, IdAccount, AdditionalRebat, IsPurchase, IdStockRoom, DescriptionLine1, DescriptionLine2, Measure, PiecePrice, PlusMinusPercent, PlusMinusPercent2, PriceUnit) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18)", r["IdArticle"], DateTime.Now, sign * DataHandler.CDouble(r["Quantity"]), DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(IdDoc),
					IdAdress, IdClerk, IdAccount, DataHandler.CDouble(AdditionalRebat), IsPurchaseDoc(), room, r["DescriptionLine1"], r["DescriptionLine2"], r["Measure"], r["PiecePrice"], r["PlusMinusPercent"], r["PlusMinusPercent2"], r["PriceUnit"]);
				Exec("UPDATE tblArticles SET Stock=Stock+@p1 WHERE ID=@p0", r["IdArticle"], sign * DataHandler.CDouble(r["Quantity"]));
				if (Exec("UPDATE tblArticles_Stock SET Stock=Stock+@p3 WHERE IdCompany=@p0 AND IdArticle=@p1 AND IdStockRoom=@p2", DataHandler.CInt(IdCompany), r["IdArticle"], room, sign * DataHandler.CDouble(r["Quantity"])) == 0)
					Exec("INSERT INTO tblArticles_Stock (IdCompany, IdArticle, IdStockRoom, Stock) VALUES (@p0,@p1,@p2,@p3)", DataHandler.CInt(IdCompany), r["IdArticle"], room, sign * DataHandler.CDouble(r["Quantity"]));
			}
			Exec("UPDATE tblDocs SET StockUpdated=1 WHERE " + cKey, Key());
			StockUpdated = true;
		}

		public bool Process()
		{
			return Process(true, false, false, false);
		}

		/// <summary>Finishes the doc: stock booking (with assemblies) and vouchers; the callers set CompletelyProcessed themselves where a doc is done.</summary>
		public bool Process(bool blnAddToJournal, bool blnAddVouchers, bool sngSplitVouchers, bool NoZero, string DocTypePrefix = "", string sSalesAccountsPrefix = "")
		{
			try
			{
				// Stock moves with delivery notes, invoices, credit advices, cash sales, goods receipts and purchase invoices, when the first flag asks (credit advices: Docs_CorrectStockOnCreditAdvice).
				if (blnAddToJournal && !DataHandler.CBoolean(StockUpdated) && Array.IndexOf(new[] { 25, 30, 35, 45, 57, 59 }, DataHandler.CInt(IdDocType)) >= 0) BookStock();
				// Booked doc types (sales and purchase invoices, credit advices, cash sales) get their voucher.
				if (Array.IndexOf(new[] { 30, 35, 45, 50, 55, 59 }, DataHandler.CInt(IdDocType)) >= 0) GenerateVoucher(sngSplitVouchers);
				return true;
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, ExHandler.enuExHandling.MsgOut);
				return false;
			}
		}
		#endregion

		#region Vouchers
		/// <summary>The doc's voucher (open item) in place of the ones it had, as the cash book, journal and
		/// Fibu export read it: dated on the doc's day (a cash receipt's time stays off, so the day's cash book lists it), on the doc's account (IdAccountVAT1), gross, net and
		/// VAT rate (VAT1), due (DateForPayment) after the doc's payment days; split: one per VAT rate, else one of the sums with the first rate.
		/// The linked part invoices (PartInvoicesTable) are deducted.</summary>
		public void GenerateVoucher(bool split)
		{
			Exec("DELETE FROM tblVouchers WHERE " + cKey, Key());
			const string cParts = "(P.IdCompany, P.IdDocType, P.IdDoc) IN (SELECT IdCompany, IdDocType, IdDoc FROM tblDocs WHERE SourceIdCompany=@p0 AND SourceIdDocType=@p1 AND SourceIdDoc=@p2 AND IdDocType=30)";
			DataTable dt = GetTable("SELECT Rate, SUM(Net) AS Net FROM (SELECT " + cVatRateFormula + " AS Rate, " + cNetFormula + " AS Net FROM tblDocs_Details P WHERE P.IdCompany=@p0 AND P.IdDocType=@p1 AND P.IdDoc=@p2" +
				" UNION ALL SELECT " + cVatRateFormula + ", -(" + cNetFormula + ") FROM tblDocs_Details P WHERE " + cParts + ") X GROUP BY Rate ORDER BY 1 DESC", Key());
			DataRow part = GetTable("SELECT COALESCE(SUM(" + cNetFormula + "), 0) AS Net, COALESCE(SUM((" + cNetFormula + ") * " + cVatRateFormula + " / 100), 0) AS VAT FROM tblDocs_Details P WHERE " + cParts, Key()).Rows[0];
			double[] d = Sums(2);
			double partNet = Math.Round(DataHandler.CDouble(part["Net"]), 2), partGross = partNet + Math.Round(DataHandler.CDouble(part["VAT"]), 2);
			double rate = dt.Rows.Count > 0 ? DataHandler.CDouble(dt.Rows[0]["Rate"]) : 0;
			foreach (DataRow r in split ? dt.Select() : new DataRow[] { null })
			{
				double net = r == null ? Math.Round(d[0] - partNet, 2) : Math.Round(DataHandler.CDouble(r["Net"]), 2);
				double vat = r == null ? rate : DataHandler.CDouble(r["Rate"]);
				double gross = r == null ? Math.Round(d[1] - partGross, 2) : Math.Round(net * (100 + vat) / 100, 2);
				Exec("INSERT INTO tblVouchers (IdCompany, IdDocType, IdDoc, DateOfVoucher, IdAdress, IdAccountVAT1, GrossAmount, NetAmount, VAT1, PaymentDays, PaymentDiscount, PaymentDiscountDays, IdClerk, DateForPayment) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13)",
					Key(DataHandler.CDate(DocDate).Date, DataHandler.CString(Recipient.IdAdress), DataHandler.CString(IdAccount), gross, net, vat, DataHandler.CInt(PaymentDays), DataHandler.CDouble(PaymentDiscount), DataHandler.CInt(PaymentDiscountDays), DataHandler.CString(IdClerk), DataHandler.CDate(DocDate).Date.AddDays(DataHandler.CInt(PaymentDays))));
			}
			Exec("UPDATE tblDocs SET VoucherGenerated=1 WHERE " + cKey, Key());
		}

		public DataTable VouchersTable()
		{
			return GetTable("SELECT * FROM tblVouchers WHERE " + cKey, Key());
		}

		public int VouchersCount()
		{
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblVouchers WHERE " + cKey, Key()));
		}

		// The payment's account (cash, ATM, ...) is the counter account (IdAccountVAT2) of the doc's vouchers.
		public void UpdateVouchersAccounts(int idAccount)
		{
			Exec("UPDATE tblVouchers SET IdAccountVAT2=@p3 WHERE " + cKey, Key(idAccount.ToString()));
		}

		public void UpdateVouchersAccounts2(int idAccount)
		{
			Exec("UPDATE tblVouchers SET IdAccountVAT1=@p3 WHERE " + cKey, Key(idAccount.ToString()));
		}

		// The payment on the doc's vouchers: payment type as booking type (0 cash), paid today.
		public void UpdateVouchersRemark(int paymentType, string remark, double paymentAmount, double grossAmount)
		{
			Exec("UPDATE tblVouchers SET Remark=@p3, TypeOfBooking=@p4, AmountOfPayment=@p5, GrossAmount=@p6, DateOfPayment=@p7 WHERE " + cKey, Key(remark, paymentType, paymentAmount, grossAmount, DateTime.Now));
		}
		#endregion

		#region Serial numbers
		public int GetNumberOfArticlesSerialnumber(string idArticle)
		{
			return DataHandler.CInt(Scalar("SELECT SUM(Quantity) FROM tblDocs_Details WHERE " + cKey + " AND IdArticle=@p3", Key(idArticle)));
		}

		public int GetNumberOfBookedArticlesSerialnumber(string idArticle, string line)
		{
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblArticles_Serialnumbers WHERE IdCompany{0}=@p0 AND IdDocType{0}=@p1 AND IdDoc{0}=@p2 AND IdArticle=@p3 AND Line{0}=@p4".Replace("{0}", IsPurchaseDoc() ? "Purchase" : "Sale"), Key(idArticle, DataHandler.CInt(line))));
		}

		public string GetSerialnumbersAsString(string line)
		{
			System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
			foreach (DataRow r in GetTable("SELECT Serialnumber FROM tblArticles_Serialnumbers WHERE IdCompany{0}=@p0 AND IdDocType{0}=@p1 AND IdDoc{0}=@p2 AND Line{0}=@p3 ORDER BY Serialnumber".Replace("{0}", IsPurchaseDoc() ? "Purchase" : "Sale"), Key(DataHandler.CInt(line))).Rows)
				l.Add(DataHandler.CString(r[0]));
			return string.Join(", ", l);
		}
		#endregion
}
}
