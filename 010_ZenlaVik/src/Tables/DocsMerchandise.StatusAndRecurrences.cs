using System;
using System.Collections.Generic;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Members of DocsMerchandise that the document screens (convert, collect, payments, order details) use.
	public partial class DocsMerchandise
	{
		public void Add(string idAdress)
		{
			Add();
			IdAdress = idAdress;
			Recipient.IdAdress = idAdress;
			// The head and the recipient take the address's name and place, and the head its tax type (VAT1), as
			// the head data screen takes them on choosing the address.
			if (Recipient.Adress.Read(idAdress, ExHandler.enuExHandling.ExIgnore))
			{
				foreach (string f in new[] { "CompanyName1", "CompanyName2", "Street", "Zip", "City", "IdCountry" }) { FieldValSet(f, Recipient.Adress.FieldValGet(f)); Recipient.FieldValSet(f, Recipient.Adress.FieldValGet(f)); }
				VATSettings = Recipient.Adress.FieldValGet("IdVAT");
			}
		}

		public double SumNet(int decimals)
		{
			return Math.Round(SumNet(), decimals);
		}

		/// <summary>Sets one status flag (CompletelyProcessed, StockUpdated, PrintoutOk ...) of the doc in the table and in the fields.</summary>
		public void UpdateStatus(string field, bool value)
		{
			if (!FieldExists(field)) return;
			Exec("UPDATE tblDocs SET " + field + "=@p3 WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(IdDoc), value);
			FieldValSet(field, value);
		}
	}

	public partial class DocsMerchandise_Recurrences
	{
		public TableBase Parent;

		private object[] ParentKey(params object[] more)
		{
			object[] r = new object[3 + more.Length];
			r[0] = DataHandler.CInt(Parent.FieldValGet("IdCompany"));
			r[1] = DataHandler.CInt(Parent.FieldValGet("IdDocType"));
			r[2] = DataHandler.CInt(Parent.FieldValGet("IdDoc"));
			more.CopyTo(r, 3);
			return r;
		}

		/// <summary>The planned recurrences of the parent doc; onlyOpen: those not generated yet.</summary>
		public DataTable Query(bool onlyOpen)
		{
			return GetTable("SELECT * FROM tblDocs_Recurrences WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2" + (onlyOpen ? " AND (RecurrenceIdDoc IS NULL OR RecurrenceIdDoc=0)" : "") + " ORDER BY PlanedDate", ParentKey());
		}

		public int CountOpen()
		{
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblDocs_Recurrences WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 AND (RecurrenceIdDoc IS NULL OR RecurrenceIdDoc=0)", ParentKey()));
		}

		/// <summary>Plans the dates of the series as recurrences of the parent doc: dates already planned stay, open ones no longer in the series go.</summary>
		public void Plan(string seriesInfo)
		{
			List<DateTime> dates = CalvoLia.RecurrenceHelper.GetRecurrenceValues(seriesInfo).Values;
			foreach (DataRow r in Query(false).Rows)
				if (!dates.Remove(DataHandler.CDate(r["PlanedDate"])) && DataHandler.CInt(r["RecurrenceIdDoc"]) == 0)
					Exec("DELETE FROM tblDocs_Recurrences WHERE IdAuto=@p0", r["IdAuto"]);
			foreach (DateTime d in dates)
				Exec("INSERT INTO tblDocs_Recurrences (IdCompany, IdDocType, IdDoc, PlanedDate) VALUES (@p0, @p1, @p2, @p3)", ParentKey(d));
		}

		/// <summary>Marks the planned recurrences firstIdAuto..lastIdAuto of the parent doc as generated into the target doc.</summary>
		public void UpdateRecurrences(int targetIdDoc, int targetIdDocType, int idCompany, int firstIdAuto, int lastIdAuto)
		{
			Exec("UPDATE tblDocs_Recurrences SET RecurrenceIdCompany=@p3, RecurrenceIdDocType=@p4, RecurrenceIdDoc=@p5, GeneratedOn=@p6 WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 AND IdAuto BETWEEN @p7 AND @p8",
				ParentKey(idCompany, targetIdDocType, targetIdDoc, DateTime.Now, firstIdAuto, lastIdAuto));
		}
	}
}
