using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Constants : TableBase
	{
		public Constants(IDbConnection conDb) : base(conDb)
		{
			Init("tblConstants");
		}

		public Constants(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblConstants");
		}

		public object Nr { get { return G(); } set { S(value); } }
		public object ID { get { return G(); } set { S(value); } }
		public object Lettering { get { return G(); } set { S(value); } }
		public object Details { get { return G(); } set { S(value); } }

		public string TypeAccounting { get { return "ACCOUNTING"; } }
		public string TypeAddressHistory { get { return "ADDHISTTYPE"; } }
		public string TypeAdressClassification { get { return "ADRESSCLASSIFICATION"; } }
		public string TypeAdressContactClassification { get { return "ADRESSCONTACTCLASSIFICATION"; } }
		public string TypeAppelation { get { return "APPELATION"; } }
		public string TypeAppointmentClassification { get { return "APPOINTMENTCLASSIFICATION"; } }
		public string TypeArticleClassification { get { return "ARTICLECLASSIFICATION"; } }
		public string TypeAttentionTo { get { return "ATTENTIONTO"; } }
		public string TypeCarClassification { get { return "CARCLASSIFICATION"; } }
		public string TypeComplaintResult { get { return "COMPLAINTRESULT"; } }
		public string TypeComplaintState { get { return "COMPLAINTSTATE"; } }
		public string TypeComplaintType { get { return "COMPLAINTTYPE"; } }
		public string TypeCostCenter { get { return "COSTCENTER"; } }
		public string TypeDMSState { get { return "DMSSTATE"; } }
		public string TypeDeliveryTerms { get { return "DELIVERYTERMS"; } }
		public string TypeDepartment { get { return "DEPARTMENT"; } }
		public string TypeDocsDetailsPositionField { get { return "DOCSDETAILSPOSITIONFIELD"; } }
		public string TypeDocsInvoiceGroupField { get { return "DOCSINVOICEGROUPFIELD"; } }
		public string TypeDriverLog { get { return "DRIVERLOG"; } }
		public string TypeFormula { get { return "FORMULA"; } }
		public string TypeFreeAdressClassification { get { return "FREEADRESSCLASSIFICATION"; } }
		public string TypeFreeDocsSpecification { get { return "FREEDOCSSPECIFICATION"; } }
		public string TypeInstrument { get { return "INSTRUMENT"; } }
		public string TypeInstrumentStatus { get { return "INSTRUMENTSTATUS"; } }
		public string TypeKindOfWork { get { return "KINDOFWORK"; } }
		public string TypeMainObject { get { return "MAINOBJECT"; } }
		public string TypeMaterials { get { return "MATERIALS"; } }
		public string TypeMeasures { get { return "MEASURES"; } }
		public string TypeMeetingRooms { get { return "MEETINGROOMS"; } }
		public string TypeObject { get { return "OBJECT"; } }
		public string TypeOpenAIPrompt { get { return "OPENAIPROMPT"; } }
		public string TypePaymentTerms { get { return "PAYMENTTERMS"; } }
		public string TypePrivacyContract { get { return "PRIVACYCONTRACT"; } }
		public string TypePrivacyDataRecipient { get { return "PRIVACYDATARECIPIENT"; } }
		public string TypePrivacyDocumentation { get { return "PRIVACYDOCUMENTATION"; } }
		public string TypePrivacyPermission { get { return "PRIVACYPERMISSION"; } }
		public string TypePrivacyPersonGroups { get { return "PRIVACYPERSONGROUPS"; } }
		public string TypeRepresentative { get { return "REPRESENTATIVE"; } }
		public string TypeRoom { get { return "ROOM"; } }
		public string TypeRoomStatus { get { return "ROOMSTATUS"; } }
		public string TypeSalutation { get { return "SALUTATION"; } }
		public string TypeService { get { return "SERVICE"; } }
		public string TypeStockRooms { get { return "STOCK"; } }
		public string TypeTextBlock { get { return "TEXTBLOCK"; } }
		public string TypeWage { get { return "WAGE"; } }

		public bool Read(string type, object id, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "Grouping=@p0 AND Nr=@p1", type, DataHandler.CInt(id));
		}

		public DataTable GetDataTable(string type)
		{
			return GetTable("SELECT * FROM tblConstants WHERE Grouping=@p0 ORDER BY Lettering", type);
		}

		/// <summary>Constants of a type with Lettering and Nr renamed to the given column names.</summary>
		public DataTable GetDataTable(string type, string displayColumn, string valueColumn)
		{
			return GetTable("SELECT Nr AS `" + valueColumn + "`, Lettering AS `" + displayColumn + "` FROM tblConstants WHERE Grouping=@p0 ORDER BY Lettering", type);
		}

		public void FillListControl(string type, Control ctl)
		{
			FillListControl(type, ctl, null, false);
		}

		public void FillListControl(string type, Control ctl, string emptyItem, bool useItemsAdd)
		{
			ScreenHandler.ListControlFill(ctl, GetDataTable(type), "Lettering", "Nr", useItemsAdd, emptyItem);
		}

		/// <summary>Next free number of a type.</summary>
		public int GenerateID(string type)
		{
			int i, iMax = 0;
			foreach (DataRow row in GetDataTable(type).Rows)
				if (int.TryParse(DataHandler.CString(row["Nr"]), out i) && i > iMax) iMax = i;
			return iMax + 1;
		}

		/// <summary>Fills the salutation/attention-to formula: [Title] [Forename] [Surname].</summary>
		public static string ReplaceVarsContact(string text, string title, string forename, string surname)
		{
			return DataHandler.CString(text).Replace("[Title]", title).Replace("[Forename]", forename).Replace("[Surname]", surname).Replace("  ", " ").Trim();
		}

		/// <summary>Fills the payment terms: [Days] [DiscountDays] [Discount] [DueDate] [DiscountDate] [DiscountAmount].</summary>
		public static string ReplaceVarsPayment(string text, int days, int discountDays, float discount, DateTime docDate, double discountAmount)
		{
			return DataHandler.CString(text).Replace("[Days]", days.ToString()).Replace("[DiscountDays]", discountDays.ToString()).Replace("[Discount]", discount.ToString("0.##"))
				.Replace("[DueDate]", docDate.AddDays(days).ToShortDateString()).Replace("[DiscountDate]", docDate.AddDays(discountDays).ToShortDateString()).Replace("[DiscountAmount]", discountAmount.ToString("#,##0.00"));
		}
	}
}
