/*
 * Builds small code-list DataTables with an integer "ID" column and a string "Text" column, and
 * binds them to a Windows Forms list control through ScreenHandler.ListControlFill. The caller
 * picks a list with KindOfTable, and FillListControl maps it to one of four private table
 * properties. Each property reads the instance's Version to choose which rows to add.
 * AddRowToTable reads Language to choose German or English text. Tables are rebuilt on every call,
 * so changing Language or Version before the next FillListControl call changes what the control
 * shows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen.SDSec;

namespace ZallaFen.Intrastat
{
	public class SDIntrastat
	{
		/// <summary>
		/// Defaults: the parameterless constructor keeps both, and the one-argument constructor
		/// keeps Version2.
		/// </summary>
		IntrastatLanguage iLanguage = IntrastatLanguage.German;
		IntrastatVersion iVersion = IntrastatVersion.Version2;

		/// <summary>
		/// Receives any exception raised while a control is filled, with custom handling, so
		/// FillListControl never throws to its caller.
		/// </summary>
		protected ZallaFen.ExHandler _clsExHandler = new ZallaFen.ExHandler();

		public static string sUnknownVatNumberNotRegistered = "QT999999999999";
		public static string sUnknownVatNumberPrivate = "QN999999999999";
		public static string sUnknownVatNumberOther = "QV999999999999";

		public SDIntrastat( IntrastatLanguage language, IntrastatVersion version )
		{
			 Language = language;
			 Version = version;
		}

		public SDIntrastat( IntrastatLanguage language )
		{
			Language = language;
		}

		public SDIntrastat()
		{
		}

		public IntrastatLanguage Language
		{
			get
			{
				return iLanguage;
			}

			set
			{
				iLanguage = value;
			}
		}

		public IntrastatVersion Version
		{
			get
			{
				return iVersion;
			}

			set
			{
				iVersion = value;
			}
		}

		/// <summary>
		/// Version1 yields codes 1 to 9 with separate German and English texts. Version2 yields
		/// two-digit codes (11, 12, 21 … 91, 99) with German text only, so English callers still
		/// see German labels. Any other version gives a table with columns but no rows. An
		/// exception during building returns null instead of a table.
		/// </summary>
		private DataTable KindOfBusiness
		{
			get
			{
				try
				{
					DataTable dtRecords = new DataTable("tblKindOfBusiness");

					// System.Type.GetType("System.Int32") resolves to the same type as
					// typeof(int), so "ID" stores whole numbers, and FillListControl uses it as
					// the value member.
					DataColumn dclID = new DataColumn("ID", System.Type.GetType("System.Int32"));
					dtRecords.Columns.Add(dclID);

					dclID = new DataColumn("Text", System.Type.GetType("System.String"));
					dtRecords.Columns.Add(dclID);

					switch (iVersion)
					{
						case IntrastatVersion.Version1:
							AddRowToTable(dtRecords, 1, "Geschäft mit Eigentumsübergang und Gegenleistung", "Business with passage of title and return");
							AddRowToTable(dtRecords, 2, "Rücksendung von Ware", "Return of commodity");
							AddRowToTable(dtRecords, 3, "Geschäft mit Eigentumsübergang ohne Gegenleistung", "Business with passage of title without return");
							AddRowToTable(dtRecords, 4, "Warensendung zur Lohnveredelung oder Reparatur", "Consignment of goods to the commission processing or repair");
							AddRowToTable(dtRecords, 5, "Warensendung nach Lohnveredelung oder Reparatur", "Consignment of goods after commission processing or repair");
							AddRowToTable(dtRecords, 6, "Geschäft ohne Eigentumsübergang", "Business without passage of title");
							AddRowToTable(dtRecords, 7, "Warensendung im Rahmen gemeinsamer Verteidigungsprogramme", "Consignment of goods in the context of common defense programs");
							AddRowToTable(dtRecords, 8, "Lieferung von Baumaterial und Ausrüstung", "Supply of building material and equipment");
							AddRowToTable(dtRecords, 9, "Andere Geschäfte", "Other business");
							break;
						case IntrastatVersion.Version2:
							AddRowToTable(dtRecords, 11, "Endgültiger Verkauf/Kauf, ausgenommen direkter Handel mit/durch private(n) Verbraucher(n)");
							AddRowToTable(dtRecords, 12, "Direkter Handel mit/durch private(n) Verbraucher(n) (einschließlich Fernverkauf)");
							AddRowToTable(dtRecords, 21, "Rücksendung von Waren");
							AddRowToTable(dtRecords, 22, "Ersatz für zurückgesandte Waren");
							AddRowToTable(dtRecords, 23, "Ersatz (z.B. wegen Garantie) für nicht zurückgesandte Waren");
							AddRowToTable(dtRecords, 31, "Beförderungen in/aus ein(em) Lager (ausgenommen Auslieferungs- und Konsignationslager)");
							AddRowToTable(dtRecords, 32, "Ansichts- oder Probesendungen (einschließlich Auslieferungs- und Konsignationslager)");
							AddRowToTable(dtRecords, 33, "Finanzierungsleasing");
							AddRowToTable(dtRecords, 34, "Geschäfte mit Eigentumsübertragung ohne finanzielle Gegenleistung");
							AddRowToTable(dtRecords, 41, "Waren, die voraussichtlich in den ursprünglichen Ausfuhrmitgliedstaat zurückgelangen");
							AddRowToTable(dtRecords, 42, "Waren, die voraussichtlich nicht in den ursprünglichen Ausfuhrmitgliedstaat zurückgelangen");
							AddRowToTable(dtRecords, 51, "Waren, die in den ursprünglichen Ausfuhrmitgliedstaat zurückgelangen");
							AddRowToTable(dtRecords, 52, "Waren, die nicht in den ursprünglichen Ausfuhrmitgliedstaat zurückgelangen");
							AddRowToTable(dtRecords, 71, "Überführung von Waren in den zollrechtlich freien Verkehr in einem Mitgliedstaat mit anschließender Ausfuhr in einen anderen Mitgliedstaat (für INTRASTAT in Österreich nicht melderelevant)");
							AddRowToTable(dtRecords, 72, "Verbringung von Waren aus einem Mitgliedstaat in einen anderen Mitgliedstaat zur Überführung der Waren in das Ausfuhrverfahren (für INTRASTAT in Österreich derzeit nicht melderelevant)");
							AddRowToTable(dtRecords, 80, "Geschäfte mit Lieferung von Baumaterial und technischen Ausrüstungen im Rahmen von Hoch- oder Tiefbauarbeiten als Teil eines Generalvertrags, bei denen keine einzelnen Waren in Rechnung gestellt werden, sondern eine einzige Rechnung über den Gesamtwert des Vertrags ausgestellt wird");
							AddRowToTable(dtRecords, 91, "Miete, Leihe und Operate Leasing über mehr als 24 Monate");
							AddRowToTable(dtRecords, 99, "Sonstige");
							break;
					}

					return dtRecords;
				}
				catch (Exception)
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Passes the German text as the English text too, so both languages show the same label.
		/// </summary>
		private void AddRowToTable(DataTable dtRecords, int iValue, string sTextGerman)
		{
			AddRowToTable(dtRecords, iValue, sTextGerman, sTextGerman);
		}

		private void AddRowToTable(DataTable dtRecords, int iValue, string sTextGerman, string sTextEnglish)
		{
			DataRow drRecord = dtRecords.NewRow();
			drRecord["ID"] = iValue;
			// Only IntrastatLanguage.English selects the English text; every other Language value
			// falls back to German.
			drRecord["Text"] = (Language == IntrastatLanguage.English ? sTextEnglish : sTextGerman);

			dtRecords.Rows.Add(drRecord);
		}

		/// <summary>
		/// Rows exist only for Version1 (codes 40000, 51004, 61215); under any other version the
		/// returned table has its two columns and no rows.
		/// </summary>
		private DataTable StatisticProcedureImport
		{
			get
			{
				try
				{
					DataTable dtRecords = new DataTable("tblStatisticProcedureImport");

					DataColumn dclID = new DataColumn("ID", System.Type.GetType("System.Int32"));
					dtRecords.Columns.Add(dclID);

					dclID = new DataColumn("Text", System.Type.GetType("System.String"));
					dtRecords.Columns.Add(dclID);

					if (iVersion == IntrastatVersion.Version1)
					{
						AddRowToTable(dtRecords, 40000, "Endgültiger Eingang", "Final entrance");
						AddRowToTable(dtRecords, 51004, "Vorübergehender Eingang zur wirtschaftlichen Lohnveredlung", "Temporary entrance to the economic wage refinement");
						AddRowToTable(dtRecords, 61215, "Wiedereingang nach wirtschaftlicher Lohnveredlung", "Reentrance after economic wage refinement");
					}

					return dtRecords;
				}
				catch (Exception)
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Same layout as the import list: three Version1 rows (10000, 22002, 31514), otherwise an
		/// empty table.
		/// </summary>
		private DataTable StatisticProcedureExport
		{
			get
			{
				try
				{
					DataTable dtRecords = new DataTable("tblStatisticProcedureExport");

					DataColumn dclID = new DataColumn("ID", System.Type.GetType("System.Int32"));
					dtRecords.Columns.Add(dclID);

					dclID = new DataColumn("Text", System.Type.GetType("System.String"));
					dtRecords.Columns.Add(dclID);

					if (iVersion == IntrastatVersion.Version1)
					{
						AddRowToTable(dtRecords, 10000, "Endgültige Versendung", "Final dispatching");
						AddRowToTable(dtRecords, 22002, "Vorübergehende Versendung zur wirtschaftlichen Lohnveredlung", "Temporary dispatching to the economic wage refinement");
						AddRowToTable(dtRecords, 31514, "Wiedereingang nach wirtschaftlicher Lohnveredlung", "Reentrance after economic wage refinement");
					}

					return dtRecords;
				}
				catch (Exception)
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Only Version1 has rows; the codes are 2, 3, 4, 5, 7, 8 and 9, not a continuous range, so
		/// a control shows exactly these seven values.
		/// </summary>
		private DataTable KindOfTransport
		{
			get
			{
				try
				{
					DataTable dtRecords = new DataTable("tblKindOfTransport");

					DataColumn dclID = new DataColumn("ID", System.Type.GetType("System.Int32"));
					dtRecords.Columns.Add(dclID);

					dclID = new DataColumn("Text", System.Type.GetType("System.String"));
					dtRecords.Columns.Add(dclID);

					if (iVersion == IntrastatVersion.Version1)
					{
						AddRowToTable(dtRecords, 2, "Eisenbahnverkehr", "Railway traffic");
						AddRowToTable(dtRecords, 3, "Strassenverkehr", "Traffic");
						AddRowToTable(dtRecords, 4, "Luftverkehr", "Air traffic");
						AddRowToTable(dtRecords, 5, "Postverkehr", "Postal traffic");
						AddRowToTable(dtRecords, 7, "Festinstallierte Transporteinrichtungen", "Fixedinstalled transport equipment");
						AddRowToTable(dtRecords, 8, "Binnenschiffsverkehr", "River boat traffic");
						AddRowToTable(dtRecords, 9, "Eigenantrieb", "Propulsion");
					}

					return dtRecords;
				}
				catch (Exception)
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Convenience overloads chain into the four-argument form, defaulting emptyItem to null
		/// and useItemsAdd to false.
		/// </summary>
		public void FillListControl(KindOfTable kind, Control ctlX)
		{
			FillListControl(kind, ctlX, false);
		}

		public void FillListControl(KindOfTable kind, Control ctlX, string emptyItem)
		{
			FillListControl(kind, ctlX, emptyItem, false);
		}

		public void FillListControl(KindOfTable kind, Control ctlX, bool useItemsAdd)
		{
			FillListControl(kind, ctlX, null, useItemsAdd);
		}

		public void FillListControl(KindOfTable kind, Control ctlX, string emptyItem, bool useItemsAdd)
		{
			try
			{
				// This empty, column-less table is only kept when kind matches none of the four
				// cases below.
				DataTable dtTable = new DataTable();

				switch (kind)
				{
					case KindOfTable.KindOfBusiness:
						dtTable = KindOfBusiness;
						break;
					case KindOfTable.StatisticProcedureImport:
						dtTable = StatisticProcedureImport;
						break;
					case KindOfTable.StatisticProcedureExport:
						dtTable = StatisticProcedureExport;
						break;
					case KindOfTable.KindOfTransport:
						dtTable = KindOfTransport;
						break;
				}

				// "Text" is passed as the display column and "ID" as the value column; emptyItem
				// and useItemsAdd are forwarded unchanged, so their effect is decided inside
				// ScreenHandler.
				ScreenHandler.ListControlFill(ctlX, dtTable, "Text", "ID", useItemsAdd, emptyItem);
			}
			catch (Exception ex)
			{
				// Catches failures from building or binding the table and reports them through the
				// shared handler, leaving the control in whatever state ListControlFill reached.
				_clsExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.custom);
			}
		}
	}
}
