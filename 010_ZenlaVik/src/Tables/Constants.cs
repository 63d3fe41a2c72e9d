/*
 * Keeps small lookup lists in one table, tblConstants, where the Grouping column names the list
 * and Nr numbers its entries. The Type properties supply the grouping codes, and the read, table,
 * list-fill and ID methods all take such a code. Two static helpers fill text templates by
 * replacing fixed placeholders: one for the contact formula and one for the payment terms.
 */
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

		/// <summary>
		/// Nr is the entry's number within its grouping; Read matches it against
		/// DataHandler.CInt(id).
		/// </summary>
		public object Nr { get { return G(); } set { S(value); } }
		public object ID { get { return G(); } set { S(value); } }
		public object Lettering { get { return G(); } set { S(value); } }
		public object Details { get { return G(); } set { S(value); } }

		/// <summary>
		/// Each property returns a Grouping code stored in tblConstants. Passing these instead of
		/// literals keeps the codes in one place.
		/// </summary>
		public string TypeAccounting { get { return "ACCOUNTING"; } }
		public string TypeAddressHistory { get { return "ADDHISTTYPE"; } }
		public string TypeAdressClassification { get { return "ADRCLASS"; } }
		public string TypeAdressContactClassification { get { return "ADRCONTACTCLASS"; } }
		public string TypeAppelation { get { return "APPELATION"; } }
		public string TypeAppointmentClassification { get { return "APPCLASS"; } }
		public string TypeArticleClassification { get { return "ARTCLASS"; } }
		public string TypeAttentionTo { get { return "ATT"; } }
		public string TypeCarClassification { get { return "CARTYPE"; } }
		public string TypeComplaintResult { get { return "COMPRESULT"; } }
		public string TypeComplaintState { get { return "COMPSTATE"; } }
		public string TypeComplaintType { get { return "COMPTYPE"; } }
		public string TypeCostCenter { get { return "COSTCENTER"; } }
		public string TypeDMSState { get { return "DMSSTATE"; } }
		public string TypeDeliveryTerms { get { return "DELIVERY"; } }
		public string TypeDepartment { get { return "DEPART"; } }
		public string TypeDocsDetailsPositionField { get { return "DOCSDETFLD"; } }
		public string TypeDocsInvoiceGroupField { get { return "DOCSINGFLD"; } }
		public string TypeDriverLog { get { return "DRIVER"; } }
		public string TypeFormula { get { return "FORMULA"; } }
		public string TypeFreeAdressClassification { get { return "ADRFREECLASS"; } }
		public string TypeFreeDocsSpecification { get { return "FREEDOCSPEC"; } }
		public string TypeInstrument { get { return "INSTRUMENT"; } }
		public string TypeInstrumentStatus { get { return "INSTATUS"; } }
		public string TypeKindOfWork { get { return "WORK"; } }
		public string TypeMainObject { get { return "MOBJECTTYPE"; } }
		public string TypeMaterials { get { return "MATERIALS"; } }
		public string TypeMeasures { get { return "MEASURE"; } }
		public string TypeMeetingRooms { get { return "MEETINGROOMS"; } }
		public string TypeObject { get { return "OBJECTTYPE"; } }
		public string TypeOpenAIPrompt { get { return "OPENAIPROMPT"; } }
		public string TypePaymentTerms { get { return "PAYMENT"; } }
		public string TypePrivacyContract { get { return "PRIVCONTRACT"; } }
		public string TypePrivacyDataRecipient { get { return "PRIVDATARCP"; } }
		public string TypePrivacyDocumentation { get { return "PRIVDOC"; } }
		public string TypePrivacyPermission { get { return "PRIVPERM"; } }
		public string TypePrivacyPersonGroups { get { return "PRIVPERSONGRP"; } }
		public string TypeRepresentative { get { return "REPRES"; } }
		public string TypeRoom { get { return "ROOM"; } }
		public string TypeRoomStatus { get { return "ROOMSTATUS"; } }
		public string TypeSalutation { get { return "SALUT"; } }
		public string TypeService { get { return "SERVICE"; } }
		public string TypeStockRooms { get { return "STOCK"; } }
		public string TypeTextBlock { get { return "TEXTBLOCK"; } }
		public string TypeWage { get { return "WAGETYPE"; } }

		public bool Read(string type, object id, ExHandler.enuExHandling onEx)
		{
			// A constant is identified by its grouping and number together, so the same Nr can
			// appear in different groupings.
			return ReadWhere(onEx, "Grouping=@p0 AND Nr=@p1", type, DataHandler.CInt(id));
		}

		public DataTable GetDataTable(string type)
		{
			// Lettering also as Description: frmStockTransfer shows the stock rooms under that name.
			return GetTable("SELECT *, Lettering AS Description FROM tblConstants WHERE Grouping=@p0 ORDER BY Lettering", type);
		}

		/// <summary>Constants of a type with Lettering and Nr renamed to the given column names.</summary>
		public DataTable GetDataTable(string type, string displayColumn, string valueColumn)
		{
			// The given names become column aliases in backticks, so a caller can bind the result
			// to the column names its control expects.
			return GetTable("SELECT Nr AS `" + valueColumn + "`, Lettering AS `" + displayColumn + "` FROM tblConstants WHERE Grouping=@p0 ORDER BY Lettering", type);
		}

		public void FillListControl(string type, Control ctl)
		{
			FillListControl(type, ctl, null, false);
		}

		public void FillListControl(string type, Control ctl, string emptyItem, bool useItemsAdd)
		{
			// Measures are stored by their text (e.g. an article's Measure "Stk"), the other kinds by their number.
			ScreenHandler.ListControlFill(ctl, GetDataTable(type), "Lettering", type == TypeMeasures ? "Lettering" : "Nr", useItemsAdd, emptyItem);
		}

		/// <summary>Next free number of a type.</summary>
		public int GenerateID(string type)
		{
			// Nr is parsed row by row, and values that are not numbers are skipped. The maximum
			// has to be searched because the table comes sorted by Lettering, not by Nr. Numbers
			// 1, 3 and 7 give 8, and an empty grouping gives 1.
			int i, iMax = 0;
			foreach (DataRow row in GetDataTable(type).Rows)
				if (int.TryParse(DataHandler.CString(row["Nr"]), out i) && i > iMax) iMax = i;
			return iMax + 1;
		}

		/// <summary>Fills the salutation/attention-to formula: {Titel+Name} {Vorname} {Name} {Titel}.</summary>
		public static string ReplaceVarsContact(string text, string title, string forename, string surname)
		{
			// {Titel+Name} is trimmed as a pair, so with title "Dr." and surname "N" it gives "Dr.
			// N", and with an empty title just "N". Double spaces left by empty parts are reduced,
			// and the ends are trimmed.
			return DataHandler.CString(text).Replace("{Titel+Name}", (title + " " + surname).Trim()).Replace("{Titel}", title).Replace("{Vorname}", forename).Replace("{Name}", surname).Replace("  ", " ").Trim();
		}

		/// <summary>Fills the payment terms: {Nettotage} {Skontotage} {Skonto%} {Nettoziel} {Skontoziel} {Skontowert}
		/// {Skontozahlungswert}. discountAmount is the signed discount of the callers' CalcRebat.</summary>
		public static string ReplaceVarsPayment(string text, int days, int discountDays, float discount, DateTime docDate, double discountAmount)
		{
			// amount is the discount without its sign, and payAmount is the sum paid when the
			// discount is taken: amount*100/discount gives the gross the discount came from, and
			// the discount is then subtracted. With 2% and a discount of -5.00 that is 5*100/2 - 5
			// = 245.00; at 0%, payAmount is 0 and nothing is divided.
			double amount = Math.Abs(discountAmount), payAmount = discount != 0 ? amount * 100 / discount - amount : 0;
			// The dates are the document date plus the net days or discount days, in the short
			// date format of the current culture. The amounts use the culture's group and decimal
			// separators.
			return DataHandler.CString(text).Replace("{Nettotage}", days.ToString()).Replace("{Skontotage}", discountDays.ToString()).Replace("{Skonto%}", discount.ToString("0.##"))
				.Replace("{Nettoziel}", docDate.AddDays(days).ToShortDateString()).Replace("{Skontoziel}", docDate.AddDays(discountDays).ToShortDateString())
				.Replace("{Skontowert}", amount.ToString("#,##0.00")).Replace("{Skontozahlungswert}", payAmount.ToString("#,##0.00"));
		}
	}
}
