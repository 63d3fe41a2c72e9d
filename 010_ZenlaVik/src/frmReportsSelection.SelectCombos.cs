/*
 * Configures the report selection form for the report type held in msTemplateType.
 * SetupSelectCombos first gives all six SDSelect filter rows one database type. One switch case
 * per report type then builds fresh ArrayLists of SelectItem entries, each holding a field name or
 * SQL fragment, a caption, and optionally a type code, a lookup table and a flag. It binds these
 * lists as data sources and sets each row's default field, value and comparator. The same case
 * also shows, moves or relabels buttons, the category group and several combos, and reuses
 * cmbPriceFormulas and pchkDoPersons for other purposes. Everything is read from msTemplateType
 * and mclsAppSettings, so both must be set before the method runs.
 */
namespace ZenlaVik
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using ZallaFen;
	using ZallaFen.Controls;
	using static ZallaFen.DataTypes;
	using ZenlaVik.Tables;
	using static ZallaFen.DataHandler;

	public partial class frmReportsSelection : XtraForm
	{
		#region private

		#region SetupSelectCombos
		/// <summary>
		/// Configures the six filter rows (psel1 to psel6), the sort list and the category and
		/// document-type combos for the report type held in msTemplateType. Each case builds its
		/// own lists, so a filter a case does not fill keeps only what the designer or an earlier
		/// state left.
		/// </summary>
		private void SetupSelectCombos()
		{
			// All six filter rows take the database type of the first one, so they produce
			// conditions in the same database dialect.
			psel1.DatabaseType = mclsAppSettings.DatabaseType;
			// The other five rows copy the value from psel1 rather than from the settings, so
			// psel1 must be assigned first. Changing only that first assignment changes the
			// dialect of all six rows at once.
			psel2.DatabaseType = psel1.DatabaseType;
			psel3.DatabaseType = psel1.DatabaseType;
			psel4.DatabaseType = psel1.DatabaseType;
			psel5.DatabaseType = psel1.DatabaseType;
			psel6.DatabaseType = psel1.DatabaseType;
			// New lists are created on every call, so a repeated call never adds items to lists
			// that are still bound from an earlier run. Each list is bound to exactly one control
			// and is never shared between two of them.
			var arrSel1 = new ArrayList();
			var arrSel2 = new ArrayList();
			var arrSel3 = new ArrayList();
			var arrSel4 = new ArrayList();
			var arrSel5 = new ArrayList();
			var arrSel6 = new ArrayList();
			var arrSort = new ArrayList();
			// Sort items bind by field name and show their caption, so each sort entry's field
			// name must be a valid ORDER BY term.
			lstSort.ValueMember = "Fieldname";
			// Both members are set once, before the switch, so each case only has to bind its own
			// list. If the type matches no case, these members are still set but the sort list
			// gets no new data source.
			lstSort.DisplayMember = "Caption";

			// The match ignores case, so "Adress" and "ADRESS" both select the address case. A
			// type with no matching case leaves every filter row without a data source.
			switch (msTemplateType.ToLower())
			{
				#region Adressen

				// The address case builds the richest setup: six filled rows, the category group
				// with three combos, the optional privacy combo, label printing and the persons
				// checkbox.
				case "adress":

					// Most filter lists start with an empty item, which leaves the filter row
					// unused by default.
					arrSel1.Add(new SelectItem("", ""));
					// This item passes only a field name and a caption, with no type code. The
					// search term item below passes NVarChar through CSDType2Int.
					arrSel1.Add(new SelectItem("ID", "Adress-Nr."));
					// CSDType2Int turns an enuSDTypeCodes member into the integer form that the
					// SelectItem constructor takes. Every typed item in this method goes through
					// the same conversion.
					arrSel1.Add(new SelectItem("Matchcode", "Suchbegriff", CSDType2Int(enuSDTypeCodes.NVarChar)));
					// The two company-name captions are read from mclsAppSettings.IniValues, so
					// the wording shown can differ between installations. The field names
					// A.CompanyName1 and A.CompanyName2 stay fixed.
					arrSel1.Add(new SelectItem("A.CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1));
					arrSel1.Add(new SelectItem("A.CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2));
					arrSel1.Add(new SelectItem("A.Notice", "Langtext"));
					arrSel1.Add(new SelectItem("A.NoticeInternal", "Langtext intern"));
					arrSel1.Add(new SelectItem("A.DisplayMessage", "Hinweistext"));
					// DefaultItem below holds the field name ID, which has to match the field name
					// of one item in this bound list. Otherwise the default points at no entry.
					psel1.DataSource = arrSel1;
					// The default range on the address number starts at an empty string and ends
					// at a string of Zs. With BetweenInclusive, this lets every record through
					// until the user narrows the range.
					psel1.DefaultItem = "ID";
					psel1.DefaultValue = "";
					psel1.DefaultValueTo = "ZZZZZZZZZZZZZZZ";
					psel1.DefaultComparator = SDSelect.enuComparators.BetweenInclusive;

					arrSel2.Add(new SelectItem("", ""));
					// All three flags carry the Boolean type code and have no table prefix, unlike
					// the A.-qualified text columns of the first row.
					arrSel2.Add(new SelectItem("IsClient", "IstKunde", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel2.Add(new SelectItem("IsSupplier", "IstLieferant", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel2.Add(new SelectItem("IsObstructed", "IstGesperrt", CSDType2Int(enuSDTypeCodes.Boolean)));
					psel2.DataSource = arrSel2;
					psel2.DefaultItem = "";

					arrSel3.Add(new SelectItem("", ""));
					// The country item carries a fourth argument, a lookup table from
					// mclsAppSettings.Countries.GarreVikTable. It is called without arguments
					// here.
					arrSel3.Add(new SelectItem("A.IdCountry", "Land", CSDType2Int(enuSDTypeCodes.SmallInt), mclsAppSettings.Countries.GarreVikTable()));
					psel3.DataSource = arrSel3;
					psel3.DefaultItem = "";

					arrSel4.Add(new SelectItem("", ""));
					arrSel4.Add(new SelectItem("A.LastUpdated", "Änderungsdatum", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					// Each user field passes a table from mclsAppSettings.Employees.GarreVikTable,
					// built from a caption, the field name and Shortcut. The two date fields next
					// to them pass no table.
					arrSel4.Add(new SelectItem("A.LastUser", "Änderungsbenutzer", CSDType2Int(enuSDTypeCodes.NVarChar), mclsAppSettings.Employees.GarreVikTable("Änderungsbenutzer", "LastUser", "Shortcut")));
					arrSel4.Add(new SelectItem("A.DateCreated", "Anlagedatum", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					arrSel4.Add(new SelectItem("A.UserCreated", "Anlagebenutzer", CSDType2Int(enuSDTypeCodes.NVarChar), mclsAppSettings.Employees.GarreVikTable("Anlagebenutzer", "UserCreated", "Shortcut")));
					psel4.DataSource = arrSel4;
					psel4.DefaultItem = "";

					arrSel5.Add(new SelectItem("", ""));
					// The two ZIP fields differ only in their prefix, A. or C. They let the user
					// filter by the address postcode or by the contact person's postcode.
					arrSel5.Add(new SelectItem("A.ZIP", "Postleitzahl Adresse"));
					arrSel5.Add(new SelectItem("C.ZIP", "Postleitzahl Ansprechpartner"));
					psel5.DataSource = arrSel5;
					psel5.DefaultItem = "";

					arrSel6.Add(new SelectItem("", ""));
					// The configured representative description is used twice: as the item caption
					// and as the caption argument of GetDataTable. This way the row and its lookup
					// table show the same wording.
					arrSel6.Add(new SelectItem("IdRepresentative", mclsAppSettings.IniValues.Adress_Represenative_Description, CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("REPRES", mclsAppSettings.IniValues.Adress_Represenative_Description, "IdRepresentative")));
					// The five free text fields take their captions from five separate settings
					// values, one per field. The field names A.FreeTextField1 to A.FreeTextField5
					// do not change.
					arrSel6.Add(new SelectItem("A.FreeTextField1", mclsAppSettings.IniValues.AdressFreeTextField1));
					arrSel6.Add(new SelectItem("A.FreeTextField2", mclsAppSettings.IniValues.AdressFreeTextField2));
					arrSel6.Add(new SelectItem("A.FreeTextField3", mclsAppSettings.IniValues.AdressFreeTextField3));
					arrSel6.Add(new SelectItem("A.FreeTextField4", mclsAppSettings.IniValues.AdressFreeTextField4));
					arrSel6.Add(new SelectItem("A.FreeTextField5", mclsAppSettings.IniValues.AdressFreeTextField5));
					psel6.DataSource = arrSel6;
					psel6.DefaultItem = "";
					// The caption is cut to 5 characters and followed by a dot, so a long
					// configured description fits on the group header.
					groupControlCategories.Text = StringUtilities.Truncate(mclsAppSettings.IniValues.Adress_TabDescriptionCategory, 5) + ".";

					// The three category combos use the same setup. Each value gets its own
					// prefix, and FormatString pads the numbers to four digits; for example, 7 is
					// formatted as 0007.
					cmbTypes.DataBaseType = mclsAppSettings.mDatabaseType;
					// Each category combo reads its choices from one constants group in
					// mclsAppSettings.Constants. Its ValuePraefix repeats that group name followed
					// by an underscore, for example ADRCLASS and ADRCLASS_.
					cmbTypes.DataSource = mclsAppSettings.Constants.GetDataTable("ADRCLASS");
					cmbTypes.TypeCode = (int)enuSDTypeCodes.VarChar;
					cmbTypes.ValuePraefix = "ADRCLASS_";
					cmbTypes.FormatString = "{0:0000}";

					// The free-category combo follows the same pattern with ADRFREECLASS. Because
					// the prefixes differ, a value from this combo never equals a value from
					// cmbTypes.
					cmbFreeTypes.DataBaseType = mclsAppSettings.mDatabaseType;
					cmbFreeTypes.DataSource = mclsAppSettings.Constants.GetDataTable("ADRFREECLASS");
					cmbFreeTypes.TypeCode = (int)enuSDTypeCodes.VarChar;
					cmbFreeTypes.ValuePraefix = "ADRFREECLASS_";
					cmbFreeTypes.FormatString = "{0:0000}";

					// The contact category combo is set up only in this case. The document and
					// sales cases configure cmbTypes and cmbFreeTypes but leave this combo as it
					// is.
					cmbContactTypes.DataBaseType = mclsAppSettings.mDatabaseType;
					cmbContactTypes.DataSource = mclsAppSettings.Constants.GetDataTable("ADRCONTACTCLASS");
					cmbContactTypes.TypeCode = (int)enuSDTypeCodes.VarChar;
					cmbContactTypes.ValuePraefix = "ADRCONTACTCLASS_";
					cmbContactTypes.FormatString = "{0:0000}";

					// The group is lined up with the left edge of the first filter row but is not
					// moved vertically, unlike in the document and sales cases, which also change
					// Top, Width and Anchor.
					groupControlCategories.Left = psel1.Left;
					groupControlCategories.Visible = true;
					// This method only ever switches these two controls on. A case that does not
					// mention them leaves them in whatever state they already had.
					btnLabelsPrint.Visible = true;
					pchkDoPersons.Visible = true;

					//Datenschutzklauseln
					if (mclsAppSettings.IsPrivacyModulInstalled)
					{
						// The privacy label and combo are made visible only when the module is
						// installed. If it is not, nothing here changes them.
						lblPrivacy.Visible = true;
						cmbPrivacy.Visible = true;
						// ValueMember is set to PrivacyId before the data source is bound. The
						// table is requested with Lettering and PrivacyId, and the combo is typed
						// SmallInt.
						cmbPrivacy.ValueMember = "PrivacyId";
						cmbPrivacy.DataBaseType = mclsAppSettings.mDatabaseType;
						cmbPrivacy.DataSource = mclsAppSettings.Constants.GetDataTable("PRIVPERM", "Lettering", "PrivacyId");
						cmbPrivacy.TypeCode = (int)enuSDTypeCodes.SmallInt;
					}

					// The sort list has no leading empty item, unlike the filter rows, so every
					// entry is a real field name.
					arrSort.Add(new SelectItem("ID", "ID"));
					arrSort.Add(new SelectItem("Matchcode", "Suchbegriff", CSDType2Int(enuSDTypeCodes.NVarChar)));
					arrSort.Add(new SelectItem("A.Zip", "Postleitzahl"));
					arrSort.Add(new SelectItem("A.CompanyName1", "Firmenname 1"));
					lstSort.DataSource = arrSort;
					// The two record buttons are only ever made visible in this method, never
					// hidden. This case and most others switch them on.
					btnSelection.Visible = true;
					btnShowRecords.Visible = true;

					break;

				#endregion
				#region Artikel

				// The article case opens the first row on the same ID range from an empty string
				// to Zs as the address case. It also adds long and short description fields.
				case "article":

					arrSel1.Add(new SelectItem("", ""));
					arrSel1.Add(new SelectItem("ID", "Artikel-Nr."));
					arrSel1.Add(new SelectItem("Matchcode", "Suchbegriff", CSDType2Int(enuSDTypeCodes.NVarChar)));
					arrSel1.Add(new SelectItem("DescriptionLine1", "Kurztext 1"));
					arrSel1.Add(new SelectItem("DescriptionLine2", "Kurztext 2"));
					arrSel1.Add(new SelectItem("DescriptionDetails", "Langtext"));
					psel1.DataSource = arrSel1;
					psel1.DefaultItem = "ID";
					psel1.DefaultValue = "";
					psel1.DefaultValueTo = "ZZZZZZZZZZZZZZZ";
					psel1.DefaultComparator = SDSelect.enuComparators.BetweenInclusive;

					arrSel2.Add(new SelectItem("", ""));
					// The extra true argument on an item is passed on to SelectItem. It is also
					// set on the list-backed items further down.
					arrSel2.Add(new SelectItem("IdCategory", "Kategorie", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("ARTCLASS", "Kategorie", "IdCategory"), true));
					// The EAN items use a shorter constructor: a field name, a caption and the
					// true flag, with no type code and no lookup table.
					arrSel2.Add(new SelectItem("EAN", "EAN", true));
					arrSel2.Add(new SelectItem("EAN2", "EAN alternativ", true));
					// The default supplier number passes only a field name and a caption, like the
					// plain text fields of the first row.
					arrSel2.Add(new SelectItem("IdSupplier1", "Standardlieferant"));
					psel2.DataSource = arrSel2;
					psel2.DefaultItem = "";

					arrSel3.Add(new SelectItem("", ""));
					// Every item of this row is a Boolean flag on the article record.
					arrSel3.Add(new SelectItem("IsObstructed", "IstGesperrt", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel3.Add(new SelectItem("MerchandiseArticle", "Handel / Kassa", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel3.Add(new SelectItem("IsSerialnumberable", "Mit Seriennummern", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel3.Add(new SelectItem("HasAssembly", "Mit Stückliste", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel3.Add(new SelectItem("HasStock", "Mit Lagerbestand", CSDType2Int(enuSDTypeCodes.Boolean)));
					psel3.DataSource = arrSel3;
					psel3.DefaultItem = "";

					// The same article group source fills both the main group list and the
					// sub-group list. The boolean chooses between main groups and sub-groups.
					var daoArticleGroups = new Articles_Groups(mclsAppSettings.Connection);
					arrSel4.Add(new SelectItem("", ""));
					arrSel4.Add(new SelectItem("Grouping", "Warengruppe", CSDType2Int(enuSDTypeCodes.VarChar),
						daoArticleGroups.GarreVikTable(false, "Warengruppe", "Grouping"), true));
					psel4.DataSource = arrSel4;
					psel4.DefaultItem = "";

					arrSel5.Add(new SelectItem("", ""));
					arrSel5.Add(new SelectItem("GroupingSub", "Unterwarengruppe", CSDType2Int(enuSDTypeCodes.VarChar),
						daoArticleGroups.GarreVikTable(true, "Unterwarengruppe", "GroupingSub"), true));
					psel5.DataSource = arrSel5;
					psel5.DefaultItem = "";

					// One RebatGroups object serves both rebate items. The only difference between
					// the two GetRecords calls, besides caption and field name, is the first
					// argument, TypePurchase or TypeSales.
					var daoRebatGroups = new RebatGroups(mclsAppSettings.Connection);
					arrSel6.Add(new SelectItem("", ""));
					arrSel6.Add(new SelectItem("PurchaseRebatGroup", "Einkaufsrabattgruppe", CSDType2Int(enuSDTypeCodes.VarChar),
						daoRebatGroups.GetRecords(daoRebatGroups.TypePurchase, "Einkaufsrabattgruppe", "PurchaseRebatGroup"), true));
					arrSel6.Add(new SelectItem("SalesRebatGroup", "Verkaufsrabattgruppe", CSDType2Int(enuSDTypeCodes.VarChar),
						daoRebatGroups.GetRecords(daoRebatGroups.TypeSales, "Verkaufsrabattgruppe", "SalesRebatGroup"), true));
					psel6.DataSource = arrSel6;
					psel6.DefaultItem = "";

					// The article sort entries are plain field names without a table prefix.
					arrSort.Add(new SelectItem("ID", "ID"));
					arrSort.Add(new SelectItem("Matchcode", "Suchbegriff"));
					arrSort.Add(new SelectItem("DescriptionLine1", "Kurztext 1"));
					arrSort.Add(new SelectItem("EAN", "EAN"));
					arrSort.Add(new SelectItem("Grouping", "Warengruppe"));
					arrSort.Add(new SelectItem("IdSupplier1", "Standardlieferant"));
					lstSort.DataSource = arrSort;

					// Fills the price formula list and then preselects the sales price entry by
					// its caption.
					mclsAppSettings.FillListPriceFormulas(cmbPriceFormulas);
					ScreenHandler.ComboLocate(cmbPriceFormulas, "Verkaufspreis");

					btnLabelsPrint.Visible = true;
					// The price formula label and combo are made visible only here and in the two
					// statistics cases. There, the combo is refilled with criteria instead.
					lblPriceFormula.Visible = true;
					// In this case, the person checkbox is reused with a different caption as the
					// option to output supplier numbers.
					pchkDoPersons.Text = "Artikel - Lieferantennummern ausgeben";
					// The new caption stays on the checkbox after this case, because nothing in
					// this method sets the text back.
					pchkDoPersons.Visible = true;
					cmbPriceFormulas.Visible = true;
					btnSelection.Visible = true;
					btnShowRecords.Visible = true;
					break;

				#endregion
				#region Geräte

				// The instruments case sets DefaultValue on every row it fills. Each row therefore
				// starts with an empty value, even if an earlier setup left one.
				case "instruments":

					arrSel1.Add(new SelectItem("", ""));
					arrSel1.Add(new SelectItem("ID", "Geräte-Nr."));
					arrSel1.Add(new SelectItem("DescriptionLine1", "Kurztext 1"));
					arrSel1.Add(new SelectItem("DescriptionLine2", "Kurztext 2"));
					psel1.DataSource = arrSel1;
					psel1.DefaultItem = "ID";
					psel1.DefaultValue = "";
					psel1.DefaultValueTo = "ZZZZZZZZZZZZZZZ";
					psel1.DefaultComparator = SDSelect.enuComparators.BetweenInclusive;

					arrSel2.Add(new SelectItem("", ""));
					// Both date items are typed SmallDateTime. With the GreaterEqual default
					// below, the user only has to enter a start date.
					arrSel2.Add(new SelectItem("DateOfBuying", "Kaufdatum", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					arrSel2.Add(new SelectItem("GuaranteeUntil", "Garantie bis", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					psel2.DataSource = arrSel2;
					psel2.DefaultItem = "";
					psel2.DefaultValue = "";
					// Date filters in this case default to greater-or-equal instead of a range.
					psel2.DefaultComparator = SDSelect.enuComparators.GreaterEqual;

					arrSel3.Add(new SelectItem("", ""));
					// Producer, supplier and supplier number are all typed VarChar, so the
					// Contains default set below applies to a text match on each of them.
					arrSel3.Add(new SelectItem("Producer", "Produzent", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel3.Add(new SelectItem("Supplier", "Lieferant", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel3.Add(new SelectItem("IdSupplier", "Lieferant-Nr.", CSDType2Int(enuSDTypeCodes.VarChar)));
					psel3.DataSource = arrSel3;
					psel3.DefaultItem = "";
					psel3.DefaultValue = "";
					// Text filters in this case default to a contains match.
					psel3.DefaultComparator = SDSelect.enuComparators.Contains;

					arrSel4.Add(new SelectItem("", ""));
					// Every item of this row is typed VarChar, including the five free fields with
					// fixed captions, which is why a single Contains default fits the whole row.
					arrSel4.Add(new SelectItem("Type", "Type", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel4.Add(new SelectItem("SerialNumber", "Seriennummer", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel4.Add(new SelectItem("FreeTextField1", "freies Feld 1", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel4.Add(new SelectItem("FreeTextField2", "freies Feld 2", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel4.Add(new SelectItem("FreeTextField3", "freies Feld 3", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel4.Add(new SelectItem("FreeTextField4", "freies Feld 4", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel4.Add(new SelectItem("FreeTextField5", "freies Feld 5", CSDType2Int(enuSDTypeCodes.VarChar)));
					psel4.DataSource = arrSel4;
					psel4.DefaultItem = "";
					psel4.DefaultValue = "";
					psel4.DefaultComparator = SDSelect.enuComparators.Contains;

					arrSel5.Add(new SelectItem("", ""));
					// The instrument type item is the only lookup in this case. It reads the
					// INSTRUMENT constants group and passes the extra true flag.
					arrSel5.Add(new SelectItem("IdInstrumentType", "Gerätetyp", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("INSTRUMENT", "Gerätetyp", "IdInstrumentType"), true));
					psel5.DataSource = arrSel5;
					psel5.DefaultItem = "";
					psel5.DefaultValue = "";

					// Row six gets only the empty item, so no field can be chosen in it for this
					// report.
					arrSel6.Add(new SelectItem("", ""));
					psel6.DataSource = arrSel6;
					psel6.DefaultItem = "";
					psel6.DefaultValue = "";

					// Label printing is switched on for instruments as well. This setting does not
					// affect the filter rows around it.
					btnLabelsPrint.Visible = true;

					// Unlike the address and article sort lists, several sort entries here carry
					// type codes: SmallDateTime for the dates and VarChar for the producer and
					// supplier fields.
					arrSort.Add(new SelectItem("ID", "ID"));
					arrSort.Add(new SelectItem("DescriptionLine1", "Kurztext 1"));
					arrSort.Add(new SelectItem("DateOfBuying", "Kaufdatum", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					arrSort.Add(new SelectItem("GuaranteeUntil", "Garantie bis", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					arrSort.Add(new SelectItem("Producer", "Produzent", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSort.Add(new SelectItem("Supplier", "Lieferant", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSort.Add(new SelectItem("IdSupplier", "Lieferant-Nr.", CSDType2Int(enuSDTypeCodes.VarChar)));
					lstSort.DataSource = arrSort;

					break;

				#endregion
				#region Räume

				// The room ID is qualified as R.ID in the filter, the default and the sort list.
				// The DefaultItem string must be written exactly like the item's field name to
				// match it.
				case "rooms":

					arrSel1.Add(new SelectItem("", ""));
					arrSel1.Add(new SelectItem("R.ID", "Raum-Nr."));
					arrSel1.Add(new SelectItem("DescriptionLine1", "Kurztext 1"));
					arrSel1.Add(new SelectItem("DescriptionLine2", "Kurztext 2"));
					arrSel1.Add(new SelectItem("IdAdress", "Standort ID"));
					psel1.DataSource = arrSel1;
					psel1.DefaultItem = "R.ID";
					psel1.DefaultValue = "";
					psel1.DefaultValueTo = "ZZZZZZZZZZZZZZZ";
					psel1.DefaultComparator = SDSelect.enuComparators.BetweenInclusive;

					arrSel2.Add(new SelectItem("", ""));
					// The three measures are typed Real, a floating-point type, so values with
					// fractions such as 12.5 square metres fit. GreaterEqual is the row's default.
					arrSel2.Add(new SelectItem("SquareMeters", "Quadratmeter Fläche", CSDType2Int(enuSDTypeCodes.Real)));
					arrSel2.Add(new SelectItem("WallSquareMeters", "Quadratmeter Wand", CSDType2Int(enuSDTypeCodes.Real)));
					arrSel2.Add(new SelectItem("SetupTimeInMinutes", "Rüstzeit", CSDType2Int(enuSDTypeCodes.Real)));
					psel2.DataSource = arrSel2;
					psel2.DefaultItem = "";
					psel2.DefaultValue = "";
					psel2.DefaultComparator = SDSelect.enuComparators.GreaterEqual;

					btnLabelsPrint.Visible = true;

					arrSel3.Add(new SelectItem("", ""));
					// The room type lookup reads the ROOM constants group and passes the extra
					// true flag, like the instrument type.
					arrSel3.Add(new SelectItem("IdRoomType", "Raumart", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("ROOM", "Raumart", "IdRoomType"), true));
					psel3.DataSource = arrSel3;
					psel3.DefaultItem = "";
					psel3.DefaultValue = "";

					arrSel4.Add(new SelectItem("", ""));
					// Room free fields use fixed captions and the VarChar type, together with the
					// Contains default set after them.
					arrSel4.Add(new SelectItem("FreeTextField1", "freies Feld 1", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel4.Add(new SelectItem("FreeTextField2", "freies Feld 2", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel4.Add(new SelectItem("FreeTextField3", "freies Feld 3", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel4.Add(new SelectItem("FreeTextField4", "freies Feld 4", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel4.Add(new SelectItem("FreeTextField5", "freies Feld 5", CSDType2Int(enuSDTypeCodes.VarChar)));
					psel4.DataSource = arrSel4;
					psel4.DefaultItem = "";
					psel4.DefaultValue = "";
					psel4.DefaultComparator = SDSelect.enuComparators.Contains;

					// Rows five and six get only the empty item, so for rooms they offer no field.
					arrSel5.Add(new SelectItem("", ""));
					psel5.DataSource = arrSel5;
					psel5.DefaultItem = "";
					psel5.DefaultValue = "";

					arrSel6.Add(new SelectItem("", ""));
					psel6.DataSource = arrSel6;
					psel6.DefaultItem = "";
					psel6.DefaultValue = "";

					// The sort entry shows the caption ID but sorts by the qualified R.ID.
					arrSort.Add(new SelectItem("R.ID", "ID"));
					arrSort.Add(new SelectItem("DescriptionLine1", "Kurztext 1"));
					arrSort.Add(new SelectItem("SquareMeters", "Quadratmeter Fläche", CSDType2Int(enuSDTypeCodes.Real)));
					arrSort.Add(new SelectItem("WallSquareMeters", "Quadratmeter Wand", CSDType2Int(enuSDTypeCodes.Real)));
					arrSort.Add(new SelectItem("SetupTimeInMinutes", "Rüstzeit", CSDType2Int(enuSDTypeCodes.Real)));
					lstSort.DataSource = arrSort;

					break;

				#endregion
				#region Inventur

				// The inventory case filters articles by stock. Its second row holds SQL
				// subqueries instead of column names.
				case "inventory":

					// Unlike the other cases, this list has no leading empty item. The first
					// selectable field is the article number, which is also the default.
					arrSel1.Add(new SelectItem("ID", "Artikel-Nr."));
					arrSel1.Add(new SelectItem("Matchcode", "Suchbegriff", CSDType2Int(enuSDTypeCodes.NVarChar)));
					arrSel1.Add(new SelectItem("DescriptionLine1", "Kurztext 1"));
					arrSel1.Add(new SelectItem("DescriptionLine2", "Kurztext 2"));
					psel1.DataSource = arrSel1;
					psel1.DefaultItem = "ID";
					psel1.DefaultValue = "";
					psel1.DefaultValueTo = "ZZZZZZZZZZZZZZZ";
					psel1.DefaultComparator = SDSelect.enuComparators.BetweenInclusive;

					// Both strings start empty and are filled in two steps: first the company
					// number as text, then the SQL suffix built from it.
					string stockCompany = "";
					string companyQry = "";
					// The stock subqueries are limited to the current company only when the
					// setting to use all companies is off. For example, with IdCompany 2,
					// companyQry becomes " AND IdCompany=2".
					if (!mclsAppSettings.IniValues.Program_StockUseAllCompanies)
					{
						// ToString gives the plain decimal number, so the suffix contains no
						// quotes or separators. For example, company 12 gives " AND IdCompany=12".
						stockCompany = mclsAppSettings.IdCompany.ToString();
					}

					// An empty stockCompany leaves companyQry empty, so both stock subqueries then
					// sum over every company.
					if (stockCompany != "")
					{
						companyQry = " AND IdCompany=" + stockCompany;
					}

					arrSel2.Add(new SelectItem("", ""));
					// This item's field name is a whole correlated subquery, not a column. The
					// filter compares against the summed inventory stock of the article in A.ID.
					// With companyQry set, the sum covers one company only; otherwise it adds up
					// the stock of all companies.
					string sqlInventoryStock = "(SELECT SUM(InventoryStock) FROM tblArticles_Stock WHERE IdArticle=A.ID" + companyQry + ")";
					arrSel2.Add(new SelectItem(sqlInventoryStock, "Inventurbestand", CSDType2Int(enuSDTypeCodes.SmallInt)));
					var sqlStock = "(SELECT SUM(Stock) FROM tblArticles_Stock WHERE IdArticle=A.ID" + companyQry + ")";
					// This subquery differs from the inventory one only in summing Stock instead
					// of InventoryStock. Both use the same companyQry, so they always cover the
					// same companies.
					arrSel2.Add(new SelectItem(sqlStock, "Lagerbestand", CSDType2Int(enuSDTypeCodes.SmallInt)));
					psel2.DataSource = arrSel2;
					// DefaultItem must be exactly the same string as the field name of the stock
					// item above. Reusing sqlStock keeps the two in step; rebuilding the text
					// separately could leave the default pointing at no item.
					psel2.DefaultItem = sqlStock;
					// Together with GreaterEqual below, the default filter keeps only articles
					// whose summed stock is zero or more.
					psel2.DefaultValue = "0";
					psel2.DefaultComparator = SDSelect.enuComparators.GreaterEqual;

					arrSel3.Add(new SelectItem("", ""));
					// The stock room lookup reads the STOCK constants group. The three flags after
					// it repeat article flags from the article case.
					arrSel3.Add(new SelectItem("IdStockRoom", "Lagerplatz", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("STOCK", "Lagerplatz", "IdStockRoom")));
					arrSel3.Add(new SelectItem("IsObstructed", "IstGesperrt", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel3.Add(new SelectItem("MerchandiseArticle", "Handel / Kassa", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel3.Add(new SelectItem("IsSerialnumberable", "Mit Seriennummern", CSDType2Int(enuSDTypeCodes.Boolean)));

					psel3.DataSource = arrSel3;
					psel3.DefaultItem = "";

					arrSel4.Add(new SelectItem("", ""));
					// Only the default supplier number is offered here, with no type code and no
					// lookup.
					arrSel4.Add(new SelectItem("IdSupplier1", "ID Standardlieferant"));
					psel4.DataSource = arrSel4;
					psel4.DefaultItem = "";
					psel4.DefaultValue = "";

					arrSel5.Add(new SelectItem("", ""));
					// HasIdCompany is passed both as the item's field name and to
					// Companies.GarreVikTable, so the filter and its lookup refer to the same
					// name.
					arrSel5.Add(new SelectItem("HasIdCompany", "Mandant", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Companies.GarreVikTable("Mandant", "HasIdCompany")));
					psel5.DataSource = arrSel5;
					psel5.DefaultItem = "";
					psel5.DefaultValue = "";

					arrSel6.Add(new SelectItem("", ""));
					psel6.DataSource = arrSel6;
					psel6.DefaultItem = "";
					psel6.DefaultValue = "";
					// The sort list offers EAN, even though no filter row in this case does.
					arrSort.Add(new SelectItem("ID", "ID"));
					arrSort.Add(new SelectItem("Matchcode", "Suchbegriff"));
					arrSort.Add(new SelectItem("DescriptionLine1", "Kurztext 1"));
					arrSort.Add(new SelectItem("EAN", "EAN"));
					lstSort.DataSource = arrSort;

					break;

				#endregion
				#region Belegauswertung

				// Three report types share this setup. The checks on msTemplateType below add or
				// swap the items that differ between them.
				case "analysis":

				case "detail_analysis":

				case "doc_printing":

					// Only the plain analysis offers the extra export template, and only when an
					// export path is configured. It is also the only one that shows the document
					// print button.
					if (msTemplateType.ToLower() == "analysis")
					{
						// The extra template is added only when the configured export path is not
						// empty. The entry added is whatever sAEGItemName holds.
						if (mclsAppSettings.IniValues.PathForAEGExport != "")
						{
							lstTemplates.Items.Add(sAEGItemName);
						}
						btnPrintDocs.Visible = true;
					}

					// One DocsTypes object supplies both the document specification lookup and the
					// visible source document types for the first row.
					var daoDocType = new DocsTypes(mclsAppSettings.Connection);
					arrSel1.Add(new SelectItem("", ""));
					arrSel1.Add(new SelectItem("D.IdCompany", "Mandant", CSDType2Int(enuSDTypeCodes.SmallInt), mclsAppSettings.Companies.GarreVikTable("Mandant", "IdCompany")));
					// The document number is typed SmallInt and has no lookup. The company,
					// specification and source-type items each carry one.
					arrSel1.Add(new SelectItem("D.IdDoc", "Belegnummer", CSDType2Int(enuSDTypeCodes.SmallInt)));
					arrSel1.Add(new SelectItem("D.IdDocSpecification", "Belegspezifikation", CSDType2Int(enuSDTypeCodes.SmallInt), daoDocType.GetDocSpecifications("IdDocSpecification", "Belegspezifikation")));
					arrSel1.Add(new SelectItem("D.SourceIdDocType", "Quellbelegstyp", CSDType2Int(enuSDTypeCodes.SmallInt), daoDocType.GetVisibleDocTypes("SourceIdDocType", "Quellbelegstyp")));
					psel1.DataSource = arrSel1;
					// The document reports start with no default field in the first row, so no
					// filter is preset there. The master-data cases preset the ID range instead.
					psel1.DefaultItem = "";
					psel1.DefaultValue = "";

					arrSel2.Add(new SelectItem("", ""));
					// The document date uses SmallDateTime, while the other dates in this row use
					// DateTime.
					arrSel2.Add(new SelectItem("D.DocDate", "Belegdatum", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					// In the detail analysis, the delivery date filter uses the line's deviating
					// delivery date when there is one, and falls back to the document's delivery
					// date otherwise. IsNullCondition builds that fallback for the current
					// database type.
					if (msTemplateType.ToLower() == "detail_analysis")
					{
						arrSel2.Add(new SelectItem(IsNullCondition("P.DeviantDeliveryDate", "D.DeliveryDate", mclsAppSettings.mDatabaseType), "Lieferdatum", CSDType2Int(enuSDTypeCodes.DateTime)));
					}
					else
					{
						arrSel2.Add(new SelectItem("D.DeliveryDate", "Lieferdatum", CSDType2Int(enuSDTypeCodes.DateTime)));
					}
					// Last change, order date and assembly date are offered for all three document
					// types. The assembly date uses the S. prefix instead of D.
					arrSel2.Add(new SelectItem("D.LastUpdated", "Letzte Änderung", CSDType2Int(enuSDTypeCodes.DateTime)));
					arrSel2.Add(new SelectItem("D.DateOfOrder", "Bestelldatum", CSDType2Int(enuSDTypeCodes.DateTime)));
					arrSel2.Add(new SelectItem("S.TermDate", "Montagedatum", CSDType2Int(enuSDTypeCodes.DateTime)));
					psel2.DataSource = arrSel2;
					psel2.DefaultItem = "";

					arrSel3.Add(new SelectItem("", ""));
					// All seven status items, including the three free statuses, are Boolean flags
					// on the document.
					arrSel3.Add(new SelectItem("D.CompletelyProcessed", "Erledigt", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel3.Add(new SelectItem("D.VoucherGenerated", "Rechnung erstellt", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel3.Add(new SelectItem("D.XMLExported", "Exportiert", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel3.Add(new SelectItem("D.PrintoutOk", "Gedruckt", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel3.Add(new SelectItem("D.FreeStatus1", "freier Status 1", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel3.Add(new SelectItem("D.FreeStatus2", "freier Status 2", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel3.Add(new SelectItem("D.FreeStatus3", "freier Status 3", CSDType2Int(enuSDTypeCodes.Boolean)));
					psel3.DataSource = arrSel3;
					psel3.DefaultItem = "";

					arrSel4.Add(new SelectItem("", ""));
					// The representative item is built as in the address case, with the configured
					// description as both caption and lookup caption.
					arrSel4.Add(new SelectItem("IdRepresentative", mclsAppSettings.IniValues.Adress_Represenative_Description, CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("REPRES", mclsAppSettings.IniValues.Adress_Represenative_Description, "IdRepresentative")));
					// The R. fields give the address number and the company names, and the
					// company-name captions again come from the settings.
					arrSel4.Add(new SelectItem("R.IdAdress", "Adressnummer", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel4.Add(new SelectItem("R.CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1));
					arrSel4.Add(new SelectItem("R.CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2));
					// The clerk lookup is built with the caption Benutzer and the field IdClerk.
					// The country item uses the argument-free Countries.GarreVikTable, as in the
					// address case.
					arrSel4.Add(new SelectItem("IdClerk", "Benutzer", CSDType2Int(enuSDTypeCodes.VarChar), mclsAppSettings.Employees.GarreVikTable("Benutzer", "IdClerk")));
					arrSel4.Add(new SelectItem("IdCountry", "Land", CSDType2Int(enuSDTypeCodes.SmallInt), mclsAppSettings.Countries.GarreVikTable()));
					psel4.DataSource = arrSel4;
					psel4.DefaultItem = "";

					// The content of row five depends on the type. detail_analysis gets article
					// fields, analysis gets the subject and address free fields, and doc_printing
					// gets only the empty item.
					arrSel5.Add(new SelectItem("", ""));
					if (msTemplateType.ToLower() == "detail_analysis")
					{
						// The P. article fields, including five free text fields captioned from
						// the article settings, are offered only in the detail analysis.
						arrSel5.Add(new SelectItem("P.IdArticle", "Artikelnummer", CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSel5.Add(new SelectItem("HasAssembly", "Mit Stückliste", CSDType2Int(enuSDTypeCodes.Boolean)));
						arrSel5.Add(new SelectItem("HasStock", "Mit Lagerbestand", CSDType2Int(enuSDTypeCodes.Boolean)));
						arrSel5.Add(new SelectItem("IdSupplier1", "Standardlieferant"));
						arrSel5.Add(new SelectItem("P.DescriptionLine1", "Kurztext 1", CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSel5.Add(new SelectItem("P.DescriptionLine2", "Kurztext 2", CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSel5.Add(new SelectItem("P.DescriptionDetails", "Langtext", CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSel5.Add(new SelectItem("P.FreeTextField1", mclsAppSettings.IniValues.ArticleFreeTextField1, CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSel5.Add(new SelectItem("P.FreeTextField2", mclsAppSettings.IniValues.ArticleFreeTextField2, CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSel5.Add(new SelectItem("P.FreeTextField3", mclsAppSettings.IniValues.ArticleFreeTextField3, CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSel5.Add(new SelectItem("P.FreeTextField4", mclsAppSettings.IniValues.ArticleFreeTextField4, CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSel5.Add(new SelectItem("P.FreeTextField5", mclsAppSettings.IniValues.ArticleFreeTextField5, CSDType2Int(enuSDTypeCodes.VarChar)));
					}
					if (msTemplateType.ToLower() == "analysis")
					{
						// The plain analysis offers the document subject and the five address free
						// fields, captioned from the address settings.
						arrSel5.Add(new SelectItem("D.Subject", "Betreff", CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSel5.Add(new SelectItem("R.FreeTextField1", mclsAppSettings.IniValues.AdressFreeTextField1, CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSel5.Add(new SelectItem("R.FreeTextField2", mclsAppSettings.IniValues.AdressFreeTextField2, CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSel5.Add(new SelectItem("R.FreeTextField3", mclsAppSettings.IniValues.AdressFreeTextField3, CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSel5.Add(new SelectItem("R.FreeTextField4", mclsAppSettings.IniValues.AdressFreeTextField4, CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSel5.Add(new SelectItem("R.FreeTextField5", mclsAppSettings.IniValues.AdressFreeTextField5, CSDType2Int(enuSDTypeCodes.VarChar)));
					}
					psel5.DataSource = arrSel5;
					psel5.DefaultItem = "";

					// The free document specification is offered for all three types. The items
					// added after it depend on the type.
					arrSel6.Add(new SelectItem("", ""));
					arrSel6.Add(new SelectItem("IdFreeDocSpecification", "Spezifikation", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("FREEDOCSPEC", "Spezifikation", "IdFreeDocSpecification")));

					if (msTemplateType.ToLower() == "detail_analysis")
					{
						// A separate Articles_Groups object is created only when the detail
						// analysis needs the main group and sub-group lookups.
						var daoArtGrp = new Articles_Groups(mclsAppSettings.Connection);
						arrSel6.Add(new SelectItem("Grouping", "Warengruppe", CSDType2Int(enuSDTypeCodes.VarChar),
							daoArtGrp.GarreVikTable(false, "Warengruppe", "Grouping"), true));
						arrSel6.Add(new SelectItem("GroupingSub", "Unterwarengruppe", CSDType2Int(enuSDTypeCodes.VarChar),
							daoArtGrp.GarreVikTable(true, "Unterwarengruppe", "GroupingSub"), true));
						arrSel6.Add(new SelectItem("IdCategory", "Kategorie", CSDType2Int(enuSDTypeCodes.SmallInt),
							mclsAppSettings.Constants.GetDataTable("ARTCLASS", "Kategorie", "IdCategory"), true));
						// D.SourceIdDoc is added in both branches, so only doc_printing lacks the
						// source document number.
						arrSel6.Add(new SelectItem("D.SourceIdDoc", "Quellbeleg Nummer", CSDType2Int(enuSDTypeCodes.SmallInt)));
					}
					if (msTemplateType.ToLower() == "analysis")
					{
						arrSel6.Add(new SelectItem("D.SourceIdDoc", "Quellbeleg Nummer", CSDType2Int(enuSDTypeCodes.SmallInt)));
					}
					psel6.DataSource = arrSel6;
					psel6.DefaultItem = "";

					groupControlCategories.Text = StringUtilities.Truncate(mclsAppSettings.IniValues.Adress_TabDescriptionCategory, 5) + ".";

					// cmbTypes is set up as in the address case, except that its DataField is
					// changed below. cmbContactTypes is left as it is for these types.
					cmbTypes.DataBaseType = mclsAppSettings.mDatabaseType;
					cmbTypes.DataSource = mclsAppSettings.Constants.GetDataTable("ADRCLASS");
					cmbTypes.TypeCode = (int)enuSDTypeCodes.VarChar;
					// The categories are matched against R2.TargetId here instead of the default
					// field.
					cmbTypes.DataField = "R2.TargetId"; // wegen IdApdress bei PersonAddress
					cmbTypes.ValuePraefix = "ADRCLASS_";
					cmbTypes.FormatString = "{0:0000}";

					// The free-category combo keeps its default field here, because only cmbTypes
					// gets a DataField.
					cmbFreeTypes.DataBaseType = mclsAppSettings.mDatabaseType;
					cmbFreeTypes.DataSource = mclsAppSettings.Constants.GetDataTable("ADRFREECLASS");
					cmbFreeTypes.TypeCode = (int)enuSDTypeCodes.VarChar;
					cmbFreeTypes.ValuePraefix = "ADRFREECLASS_";
					cmbFreeTypes.FormatString = "{0:0000}";

					// The category group is moved below the record buttons and lined up with the
					// document-type combo. Its bottom-left anchor keeps it in place when the form
					// is resized.
					groupControlCategories.Top = btnShowRecords.Top;
					// The group takes the width and left edge of cmbDocTypes, so the two line up
					// in one column.
					groupControlCategories.Width = cmbDocTypes.Width;
					groupControlCategories.Left = cmbDocTypes.Left;
					groupControlCategories.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
					groupControlCategories.Visible = true;

					// The document sort list always offers document number, document date and
					// address number. The detail analysis adds three more entries.
					arrSort.Add(new SelectItem("D.IdDoc", "Belegnummer", CSDType2Int(enuSDTypeCodes.SmallInt)));
					arrSort.Add(new SelectItem("D.DocDate", "Belegdatum", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					arrSort.Add(new SelectItem("R.IdAdress", "Adressnummer", CSDType2Int(enuSDTypeCodes.VarChar)));
					if (msTemplateType.ToLower() == "detail_analysis")
					{
						arrSort.Add(new SelectItem("P.IdArticle", "Artikelnummer", CSDType2Int(enuSDTypeCodes.VarChar)));
						// The field name here lists two columns, so this one entry sorts by
						// address and then by document date.
						arrSort.Add(new SelectItem("R.IdAdress, D.DocDate", "Kunde und Datum", CSDType2Int(enuSDTypeCodes.VarChar)));
						arrSort.Add(new SelectItem("P.IdVAT", "ID Steuerart", CSDType2Int(enuSDTypeCodes.TinyInt)));
					}
					lstSort.DataSource = arrSort;

					lblDocType.Visible = true;
					// The document-type label and combo are made visible only for these three
					// report types.
					cmbDocTypes.Visible = true;
					// The label and the combo move down by the same 20 pixels so they stay level.
					lblDocType.Top = lblDocType.Top + 20;
					cmbDocTypes.Top = cmbDocTypes.Top + 20;

					#region cmbDocTypes

					// The table of document-type choices pairs each translated caption with a
					// ready-made WHERE fragment on D.IdDocType. The combo's value is that
					// fragment.
					DataTable dataTable = new DataTable("DocTypes");
					DataColumn dataColumn;
					dataColumn = new DataColumn();
					// Both columns are plain string columns: Caption holds the translated text,
					// and Sql holds the fragment unchanged.
					dataColumn.DataType = System.Type.GetType("System.String");
					dataColumn.ColumnName = "Caption";
					dataTable.Columns.Add(dataColumn);
					dataColumn = new DataColumn();
					dataColumn.DataType = System.Type.GetType("System.String");
					dataColumn.ColumnName = "Sql";
					dataTable.Columns.Add(dataColumn);
					DataRow dataRow;
					dataRow = dataTable.NewRow();
					// Only captions go through mclsAppSettings.Translate. The Sql text is never
					// translated, so the fragment is the same in every language.
					dataRow["Caption"] = mclsAppSettings.Translate("Alle");
					// An empty fragment stands for "Alle", that is, no restriction on the document
					// type.
					dataRow["Sql"] = "";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Angebot");
					// Each Sql value is a complete condition on its own, using the D. prefix for
					// the document.
					dataRow["Sql"] = "D.IdDocType=10";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Auftrag");
					dataRow["Sql"] = "D.IdDocType=15";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Kundendienstauftrag");
					dataRow["Sql"] = "D.IdDocType=20";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Barverkauf");
					dataRow["Sql"] = "D.IdDocType=45";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Lieferschein");
					dataRow["Sql"] = "D.IdDocType=25";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Rechnung");
					dataRow["Sql"] = "D.IdDocType=30";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Rechnung (Kundendienst)");
					// This row narrows invoices further, to one document specification.
					dataRow["Sql"] = "D.IdDocType=30 AND D.IdDocSpecification=3001";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Gutschrift");
					dataRow["Sql"] = "D.IdDocType=35";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Fertigungsauftrag");
					dataRow["Sql"] = "D.IdDocType=21";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Bestellung");
					dataRow["Sql"] = "D.IdDocType=50";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("EK Lieferschein");
					dataRow["Sql"] = "D.IdDocType=57";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("EK Rechnung");
					dataRow["Sql"] = "D.IdDocType=59";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Rechnung und Gutschrift");
					// Rows that combine several types use IN. For example, "Rechnung und
					// Gutschrift" yields D.IdDocType IN (30, 35), which covers the types of the
					// single rows "Rechnung" and "Gutschrift" together.
					dataRow["Sql"] = "D.IdDocType IN (30, 35)";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Rechnung und Barverkauf");
					dataRow["Sql"] = "D.IdDocType IN (30, 45)";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Rechnung, Gutschrift und Barverkauf");
					dataRow["Sql"] = "D.IdDocType IN (30, 35, 45)";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Barverkauf und Gutschrift (Bar)");
					// This condition is wrapped in brackets because it contains OR. Without them,
					// it could not be joined safely with AND to the other filters.
					dataRow["Sql"] = "(D.IdDocType=45 OR (D.IdDocType=35 AND D.SourceIdDocType=45))";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Vorlage Auftrag");
					dataRow["Sql"] = "D.IdDocType=85";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Vorlage Kundendienstauftrag");
					dataRow["Sql"] = "D.IdDocType=86";
					dataTable.Rows.Add(dataRow);
					dataRow = dataTable.NewRow();
					dataRow["Caption"] = mclsAppSettings.Translate("Vorlage Rechnung");
					dataRow["Sql"] = "D.IdDocType=87";
					dataTable.Rows.Add(dataRow);

					// DisplayMember and ValueMember name the two columns created above. A renamed
					// column would have to be renamed here as well.
					cmbDocTypes.DisplayMember = "Caption";
					cmbDocTypes.ValueMember = "Sql";
					cmbDocTypes.DataSource = dataTable;
					// The first row is selected, so the report starts with no document-type
					// restriction.
					cmbDocTypes.SelectedIndex = 0;

					#endregion

					// The document cases also switch on both record buttons.
					btnSelection.Visible = true;
					btnShowRecords.Visible = true;

					break;

				#endregion
				#region Handelsstatistik

				case "sales":

					// Period 1 defaults to the whole calendar month 13 months back, and period 2
					// to the same month one year later. For example, if today is 15 March of year
					// N, period 1 runs from 1 February to 28 or 29 February of N-1, and period 2
					// covers February of N.
					DateTime earlierDate = DateTime.Today.AddMonths(-13);
					// The first row has no leading empty item, so a field is always selected for
					// period 1. The second row has one.
					arrSel1.Add(new SelectItem("DateOfMovement", "Zeitraum 1", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					psel1.DataSource = arrSel1;
					psel1.DefaultItem = "DateOfMovement";
					psel1.DefaultComparator = SDSelect.enuComparators.BetweenInclusive;
					// The first and last day are built from the year and month only, so the day of
					// today plays no part. DaysInMonth gives the right last day for February in
					// leap years.
					psel1.DefaultValue = new DateTime(earlierDate.Year, earlierDate.Month, 1).ToShortDateString();
					// The values are stored as short-date strings, so they follow the current
					// culture's date format.
					psel1.DefaultValueTo = new DateTime(earlierDate.Year, earlierDate.Month, DateTime.DaysInMonth(earlierDate.Year, earlierDate.Month)).ToShortDateString();

					// Only the local copy moves forward a year here. Period 1 already holds its
					// text values, so this shift does not change it.
					earlierDate = earlierDate.AddYears(1);

					arrSel2.Add(new SelectItem("", ""));
					arrSel2.Add(new SelectItem("DateOfMovement", "Zeitraum 2", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					psel2.DataSource = arrSel2;
					psel2.DefaultItem = "DateOfMovement";
					psel2.DefaultComparator = SDSelect.enuComparators.BetweenInclusive;
					// The same first-day and last-day pattern as for period 1 is applied here to
					// the date moved forward by one year.
					psel2.DefaultValue = new DateTime(earlierDate.Year, earlierDate.Month, 1).ToShortDateString();
					psel2.DefaultValueTo = new DateTime(earlierDate.Year, earlierDate.Month, DateTime.DaysInMonth(earlierDate.Year, earlierDate.Month)).ToShortDateString();

					arrSel3.Add(new SelectItem("", ""));
					// The address ID is typed VarChar, while the country is SmallInt with the
					// argument-free country lookup.
					arrSel3.Add(new SelectItem("IdAdress", "Adressen-ID", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel3.Add(new SelectItem("IdCountry", "Land", CSDType2Int(enuSDTypeCodes.SmallInt), mclsAppSettings.Countries.GarreVikTable()));
					psel3.DataSource = arrSel3;
					psel3.DefaultItem = "";
					psel3.DefaultValue = "";

					arrSel4.Add(new SelectItem("", ""));
					// In the statistics cases, the representative caption is the fixed text
					// Vertreter, not the configured description used in the address and document
					// cases.
					arrSel4.Add(new SelectItem("IdRepresentative", "Vertreter", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("REPRES", "Vertreter", "IdRepresentative")));
					arrSel4.Add(new SelectItem("IdCompany", "Mandant", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Companies.GarreVikTable("Mandant", "IdCompany")));
					arrSel4.Add(new SelectItem("IdClerk", "Benutzer", CSDType2Int(enuSDTypeCodes.VarChar), mclsAppSettings.Employees.GarreVikTable("Benutzer", "IdClerk")));
					psel4.DataSource = arrSel4;
					psel4.DefaultItem = "";
					psel4.DefaultValue = "";

					arrSel5.Add(new SelectItem("", ""));
					// The purchase flag is the only item in row five for the sales statistics.
					arrSel5.Add(new SelectItem("IsPurchase", "Einkaufsumsatz", CSDType2Int(enuSDTypeCodes.Boolean)));
					psel5.DataSource = arrSel5;
					psel5.DefaultItem = "";
					psel5.DefaultValue = "";

					arrSel6.Add(new SelectItem("", ""));
					psel6.DataSource = arrSel6;
					psel6.DefaultItem = "";
					psel6.DefaultValue = "";

					groupControlCategories.Text = StringUtilities.Truncate(mclsAppSettings.IniValues.Adress_TabDescriptionCategory, 5) + ".";

					// The category combos are set up as in the address case, with the default
					// DataField.
					cmbTypes.DataBaseType = mclsAppSettings.mDatabaseType;
					cmbTypes.DataSource = mclsAppSettings.Constants.GetDataTable("ADRCLASS");
					cmbTypes.TypeCode = (int)enuSDTypeCodes.VarChar;
					cmbTypes.ValuePraefix = "ADRCLASS_";
					cmbTypes.FormatString = "{0:0000}";

					cmbFreeTypes.DataBaseType = mclsAppSettings.mDatabaseType;
					cmbFreeTypes.DataSource = mclsAppSettings.Constants.GetDataTable("ADRFREECLASS");
					cmbFreeTypes.TypeCode = (int)enuSDTypeCodes.VarChar;
					cmbFreeTypes.ValuePraefix = "ADRFREECLASS_";
					cmbFreeTypes.FormatString = "{0:0000}";

					// The group sits 50 pixels lower than in the document cases, where its Top
					// equals that of btnShowRecords.
					groupControlCategories.Top = btnShowRecords.Top + 50;
					groupControlCategories.Width = cmbDocTypes.Width;
					groupControlCategories.Left = cmbDocTypes.Left;
					groupControlCategories.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
					groupControlCategories.Visible = true;

					arrSort.Add(new SelectItem("IdAdress", "Adressen-ID"));
					// The sort entries mix the bare IdAdress with A.-qualified address columns.
					arrSort.Add(new SelectItem("A.Matchcode", "Suchbegriff", CSDType2Int(enuSDTypeCodes.NVarChar)));
					arrSort.Add(new SelectItem("A.Zip", "Postleitzahl"));
					arrSort.Add(new SelectItem("A.CompanyName1", "Firmenname 1"));
					lstSort.DataSource = arrSort;

					// In the sales and article statistics, this combo is reused as the criteria
					// selector, so its price-formula items are cleared first. The numbers 1 to 11
					// are the item values that the report reads. The display text is only a
					// caption.
					cmbPriceFormulas.Properties.Items.Clear();
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Artikelbewegungen", 1));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Rechnungen", 2));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Aufträgen", 3));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Angeboten", 4));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Gutschriften", 5));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Rechnungen und Gutschriften", 6));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Rechnungen und Barverkäufen", 7));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Rechnungen, Gutschriften und Barverkäufen", 8));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Barverkäufen", 9));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Barverkäufen und Gutschriften (Bar)", 10));
					// Only the sales statistics have the eleventh criterion. The article
					// statistics stop at 10.
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Zahlungseingängen", 11));
					// The entry is found by its caption text. If this text or the matching item
					// text changes, the two must stay identical.
					ScreenHandler.ComboLocate(cmbPriceFormulas, "nach Rechnungen, Gutschriften und Barverkäufen");
					// The label text is replaced with Kriterien:, and this method never sets it
					// back.
					lblPriceFormula.Text = "Kriterien:";
					lblPriceFormula.Visible = true;
					cmbPriceFormulas.Visible = true;
					btnSelection.Visible = true;
					btnShowRecords.Visible = true;

					break;

				#endregion
				#region Artikelstatistik

				case "sales_articles":
					// This uses the same 13-month-back default as the sales case. See the example
					// there: period 1 is that month a year earlier, and period 2 is the month one
					// year later.
					DateTime earlierDateArticles = DateTime.Today.AddMonths(-13);
					// The date type code is held in one local variable, so both periods are sure
					// to use the same SmallDateTime code.
					enuSDTypeCodes datetimeCode = enuSDTypeCodes.SmallDateTime;
					arrSel1.Add(new SelectItem("DateOfMovement", "Zeitraum 1", CSDType2Int(datetimeCode)));
					psel1.DataSource = arrSel1;
					psel1.DefaultItem = "DateOfMovement";
					psel1.DefaultComparator = SDSelect.enuComparators.BetweenInclusive;
					psel1.DefaultValue = new DateTime(earlierDateArticles.Year, earlierDateArticles.Month, 1).ToShortDateString();
					psel1.DefaultValueTo = new DateTime(earlierDateArticles.Year, earlierDateArticles.Month, DateTime.DaysInMonth(earlierDateArticles.Year, earlierDateArticles.Month)).ToShortDateString();

					// Shifting by one year puts period 2 in the same calendar month as period 1,
					// one year later, for a year-on-year comparison.
					earlierDateArticles = earlierDateArticles.AddYears(1);

					arrSel2.Add(new SelectItem("", ""));
					arrSel2.Add(new SelectItem("DateOfMovement", "Zeitraum 2", CSDType2Int(datetimeCode)));
					psel2.DataSource = arrSel2;
					psel2.DefaultItem = "DateOfMovement";
					psel2.DefaultComparator = SDSelect.enuComparators.BetweenInclusive;
					psel2.DefaultValue = new DateTime(earlierDateArticles.Year, earlierDateArticles.Month, 1).ToShortDateString();
					psel2.DefaultValueTo = new DateTime(earlierDateArticles.Year, earlierDateArticles.Month, DateTime.DaysInMonth(earlierDateArticles.Year, earlierDateArticles.Month)).ToShortDateString();

					// One Articles_Groups object feeds the main group item in row three and the
					// sub-group item in row four.
					var articleGroups = new Articles_Groups(mclsAppSettings.Connection);

					arrSel3.Add(new SelectItem("", ""));
					arrSel3.Add(new SelectItem("IdArticle", "Artikel-ID", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel3.Add(new SelectItem("Grouping", "Warengruppe", CSDType2Int(enuSDTypeCodes.VarChar),
						articleGroups.GarreVikTable(false, "Warengruppe", "Grouping")));
					arrSel3.Add(new SelectItem("IdSupplier1", "Standardlieferant"));
					// The country of origin calls Countries.GarreVikTable with its own caption and
					// field name, unlike the argument-free call used for IdCountry elsewhere.
					arrSel3.Add(new SelectItem("IdCountryOfOrigin", "Ursprungsland", CSDType2Int(enuSDTypeCodes.SmallInt), mclsAppSettings.Countries.GarreVikTable("Ursprungsland", "IdCountryOfOrigin")));
					psel3.DataSource = arrSel3;
					psel3.DefaultItem = "";
					psel3.DefaultValue = "";

					arrSel4.Add(new SelectItem("", ""));
					arrSel4.Add(new SelectItem("IdRepresentative", "Vertreter", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("REPRES", "Vertreter", "IdRepresentative")));
					arrSel4.Add(new SelectItem("IdCompany", "Mandant", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Companies.GarreVikTable("Mandant", "IdCompany")));
					arrSel4.Add(new SelectItem("IdClerk", "Benutzer", CSDType2Int(enuSDTypeCodes.VarChar), mclsAppSettings.Employees.GarreVikTable("Benutzer", "IdClerk")));
					// Only the sub-group item carries the extra true flag. The main group item in
					// row three passes none.
					arrSel4.Add(new SelectItem("GroupingSub", "Unterwarengruppe", CSDType2Int(enuSDTypeCodes.VarChar),
						articleGroups.GarreVikTable(true, "Unterwarengruppe", "GroupingSub"), true));
					psel4.DataSource = arrSel4;
					psel4.DefaultItem = "";
					psel4.DefaultValue = "";

					// A DocsTypes object is created here on the shared Connection, before row five
					// is filled.
					var daoDocTypesatistic = new DocsTypes(mclsAppSettings.Connection);
					arrSel5.Add(new SelectItem("", ""));
					arrSel5.Add(new SelectItem("IsPurchase", "Einkaufsumsatz", CSDType2Int(enuSDTypeCodes.Boolean)));
					psel5.DataSource = arrSel5;
					psel5.DefaultItem = "";
					psel5.DefaultValue = "";

					arrSel6.Add(new SelectItem("", ""));
					// The category item reads the ARTCLASS constants group with the extra true
					// flag, as in the article case.
					arrSel6.Add(new SelectItem("IdCategory", "Kategorie", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("ARTCLASS", "Kategorie", "IdCategory"), true));
					psel6.DataSource = arrSel6;
					psel6.DefaultItem = "";
					psel6.DefaultValue = "";

					arrSort.Add(new SelectItem("IdArticle", "Artikel-ID"));
					arrSort.Add(new SelectItem("Matchcode", "Suchbegriff"));
					arrSort.Add(new SelectItem("DescriptionLine1", "Kurztext 1"));
					arrSort.Add(new SelectItem("EAN", "EAN"));
					arrSort.Add(new SelectItem("Grouping", "Warengruppe"));
					lstSort.DataSource = arrSort;

					// This list is the same as the sales criteria list without the last entry, so
					// the numbers 1 to 10 must keep their meaning in both.
					cmbPriceFormulas.Properties.Items.Clear();
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Artikelbewegungen", 1));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Rechnungen", 2));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Aufträgen", 3));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Angeboten", 4));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Gutschriften", 5));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Rechnungen und Gutschriften", 6));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Rechnungen und Barverkäufen", 7));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Rechnungen, Gutschriften und Barverkäufen", 8));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Barverkäufen", 9));
					cmbPriceFormulas.Properties.Items.Add(new SDComboBoxItem("nach Barverkäufen und Gutschriften (Bar)", 10));
					// The default criterion is found by the same caption as in the sales case. It
					// is the entry with value 8 in both lists.
					ScreenHandler.ComboLocate(cmbPriceFormulas, "nach Rechnungen, Gutschriften und Barverkäufen");
					lblPriceFormula.Text = "Kriterien:";
					lblPriceFormula.Visible = true;
					cmbPriceFormulas.Visible = true;
					btnSelection.Visible = true;
					btnShowRecords.Visible = true;

					break;

				#endregion
				#region Terminart

				// The appointment case fills only the first two filter rows and a single sort
				// entry.
				case "appointment":

					arrSel1.Add(new SelectItem("", ""));
					// The employee lookup is built with Shortcut both as the field name and as the
					// third argument.
					arrSel1.Add(new SelectItem("Shortcut", "Mitarbeiter", CSDType2Int(enuSDTypeCodes.NVarChar),
						mclsAppSettings.Employees.GarreVikTable("Mitarbeiter", "Shortcut", "Shortcut")));
					psel1.DataSource = arrSel1;
					psel1.DefaultItem = "";
					psel1.DefaultComparator = SDSelect.enuComparators.Contains;
					psel1.DefaultValue = "";

					arrSel2.Add(new SelectItem("", ""));
					arrSel2.Add(new SelectItem("Begins", "Terminbeginn", CSDType2Int(enuSDTypeCodes.DateTime)));
					psel2.DataSource = arrSel2;
					psel2.DefaultItem = "";
					// Both rows here default to Contains, including the appointment start date
					// row.
					psel2.DefaultComparator = SDSelect.enuComparators.Contains;
					psel2.DefaultValue = "";

					arrSort.Add(new SelectItem("Begins", "Terminbeginn"));
					lstSort.DataSource = arrSort;

					break;

				#endregion
				#region Objekte

				case "objects":

					// The object report starts with no default field and an empty range, so no
					// filter applies until one is chosen.
					arrSel1.Add(new SelectItem("", ""));
					// The object report mixes O. fields from the object with D. fields for
					// producer, supplier and the other details.
					arrSel1.Add(new SelectItem("O.IdCompany", "Mandant", CSDType2Int(enuSDTypeCodes.SmallInt), mclsAppSettings.Companies.GarreVikTable("Mandant", "IdCompany")));
					arrSel1.Add(new SelectItem("O.IdDoc", "Objekt-ID", CSDType2Int(enuSDTypeCodes.SmallInt)));
					arrSel1.Add(new SelectItem("O.ObjectNumber", "Objektnummer", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel1.Add(new SelectItem("O.ObjectName", "Objektname", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel1.Add(new SelectItem("O.IdAdress", "Eigentümer ID"));
					arrSel1.Add(new SelectItem("D.IdProducer", "Produzent ID"));
					arrSel1.Add(new SelectItem("D.Producer", "Produzent"));
					arrSel1.Add(new SelectItem("D.IdSupplier", "Lieferant ID"));
					arrSel1.Add(new SelectItem("D.Supplier", "Lieferant"));
					psel1.DataSource = arrSel1;
					psel1.DefaultItem = "";
					psel1.DefaultValue = "";
					psel1.DefaultValueTo = "";
					// With an empty value and an empty upper bound, the BetweenInclusive default
					// has nothing to compare until the user enters a range.
					psel1.DefaultComparator = SDSelect.enuComparators.BetweenInclusive;

					arrSel2.Add(new SelectItem("", ""));
					// The maintenance month is compared as a small integer.
					arrSel2.Add(new SelectItem("MaintenanceMonth", "Wartungsmonat", CSDType2Int(enuSDTypeCodes.SmallInt)));
					psel2.DataSource = arrSel2;
					psel2.DefaultItem = "";

					arrSel3.Add(new SelectItem("", ""));
					// The four date captions come from the settings, and the same fields and
					// captions reappear in the sort list.
					arrSel3.Add(new SelectItem("LastMaintenance", mclsAppSettings.IniValues.ObjectDetails_LastMaintenance, CSDType2Int(enuSDTypeCodes.DateTime)));
					arrSel3.Add(new SelectItem("NextMaintenance", mclsAppSettings.IniValues.ObjectDetails_NextMaintenance, CSDType2Int(enuSDTypeCodes.DateTime)));

					arrSel3.Add(new SelectItem("DateOfPuttingIntoOperation", mclsAppSettings.IniValues.ObjectDetails_DateOfPuttingIntoOperation, CSDType2Int(enuSDTypeCodes.DateTime)));
					arrSel3.Add(new SelectItem("GuaranteeUntil", mclsAppSettings.IniValues.ObjectDetails_GuaranteeUntil, CSDType2Int(enuSDTypeCodes.DateTime)));
					psel3.DataSource = arrSel3;
					psel3.DefaultItem = "";

					arrSel4.Add(new SelectItem("", ""));
					// The two object-type items read different constants groups, MOBJECTTYPE and
					// OBJECTTYPE, and differ in type code: O.IdObjectType is SmallInt and
					// D.IdObjectType is VarChar.
					arrSel4.Add(new SelectItem("O.IdObjectType", "Objektart", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("MOBJECTTYPE", "Objektart", "IdObjectType"), true));
					arrSel4.Add(new SelectItem("D.IdObjectType", "Anlagenart", CSDType2Int(enuSDTypeCodes.VarChar),
						mclsAppSettings.Constants.GetDataTable("OBJECTTYPE", "Anlagenart", "IdObjectType"), true));
					psel4.DataSource = arrSel4;
					psel4.DefaultItem = "";

					var daoObjGrp = new Objects_Groups(mclsAppSettings.Connection);
					arrSel5.Add(new SelectItem("", ""));
					// The same group source is split by whether Grouping is empty. Empty gives the
					// main groups, and filled gives the sub-groups.
					arrSel5.Add(new SelectItem("D.IdObjectMainGroup", "Anlagengruppe", CSDType2Int(enuSDTypeCodes.VarChar),
						daoObjGrp.GetDataTable("WHERE Grouping IS Null", "Anlagengruppe", "IdObjectMainGroup", true), true));
					arrSel5.Add(new SelectItem("D.IdObjectSubGroup", "Anlagenuntergruppe", CSDType2Int(enuSDTypeCodes.VarChar),
						daoObjGrp.GetDataTable("WHERE Grouping IS NOT Null", "Anlagenuntergruppe", "IdObjectSubGroup", true), true));
					psel5.DataSource = arrSel5;
					psel5.DefaultItem = "";

					// These fixed texts stay as captions when no object type row supplies its own
					// names.
					string textField6 = "freies Feld 6";
					string textField7 = "freies Feld 7";
					//Auswahlfelder aus Anlagenart laden
					DataTable dt = mclsAppSettings.Constants.GetDataTable("OBJECTTYPE");
					// The captions for text fields 6 and 7 come from the first object type row
					// whose Details are not empty. Any later rows are never read, because both
					// paths inside end the loop.
					if (dt.Rows.Count > 0)
					{
						string settings = "";
						for (int i = 0; i < dt.Rows.Count; i++)
						{
							// A DBNull in Details becomes an empty string through ToString, so
							// such a row is skipped like one with empty Details.
							settings = dt.Rows[i]["Details"].ToString();
							if (!string.IsNullOrEmpty(settings))
							{
								// Only a non-empty result from GetXmlFieldName replaces the
								// default caption of field 6.
								string textFieldValue = GetXmlFieldName(settings, "TextField6");

								if (!string.IsNullOrEmpty(textFieldValue))
								{
									textField6 = textFieldValue;
								}
								textFieldValue = GetXmlFieldName(settings, "TextField7");
								// If the first filled row has no name for field 7, the default
								// caption stays. The name found for field 6 is still kept.
								if (string.IsNullOrEmpty(textFieldValue))
								{
									break;
								}
								// For example, if the first row with Details yields names for both
								// keys, both captions change and the loop stops at that row.
								textField7 = textFieldValue;
								break;
							}
						}
					}

					arrSel6.Add(new SelectItem("", ""));
					// The serial number caption comes from the settings, while text fields 6 and 7
					// get the captions found above. All three pass the extra true flag.
					arrSel6.Add(new SelectItem("D.SerialNumber", mclsAppSettings.IniValues.ObjectDetails_SerialNumber, true));
					arrSel6.Add(new SelectItem("D.Type", "Typ"));
					arrSel6.Add(new SelectItem("D.Description", "Bezeichnung"));
					arrSel6.Add(new SelectItem("D.TextField6", textField6, true));
					arrSel6.Add(new SelectItem("D.TextField7", textField7, true));
					psel6.DataSource = arrSel6;
					psel6.DefaultItem = "";

					// The object number sort entry is typed SmallInt, and the four date sorts are
					// typed DateTime.
					arrSort.Add(new SelectItem("O.IdDoc", "Objekt-Nr.", CSDType2Int(enuSDTypeCodes.SmallInt)));
					arrSort.Add(new SelectItem("O.IdAdress", "Eigentümer ID"));
					arrSort.Add(new SelectItem("A.CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSort.Add(new SelectItem("LastMaintenance", mclsAppSettings.IniValues.ObjectDetails_LastMaintenance, CSDType2Int(enuSDTypeCodes.DateTime)));
					arrSort.Add(new SelectItem("NextMaintenance", mclsAppSettings.IniValues.ObjectDetails_NextMaintenance, CSDType2Int(enuSDTypeCodes.DateTime)));
					arrSort.Add(new SelectItem("DateOfPuttingIntoOperation", mclsAppSettings.IniValues.ObjectDetails_DateOfPuttingIntoOperation, CSDType2Int(enuSDTypeCodes.DateTime)));
					arrSort.Add(new SelectItem("GuaranteeUntil", mclsAppSettings.IniValues.ObjectDetails_GuaranteeUntil, CSDType2Int(enuSDTypeCodes.DateTime)));
					lstSort.DataSource = arrSort;

					// The object case switches on both record buttons but leaves the category
					// group untouched.
					btnSelection.Visible = true;
					btnShowRecords.Visible = true;

					break;

				#endregion
				#region Datenschutzverfahrensverzeichnis

				// The privacy case fills five rows with record, address and description fields.
				// The category group is reused for data recipients.
				case "priv_type":

					arrSel1.Add(new SelectItem("", ""));
					// The record ID is typed SmallInt, and the company item carries the Companies
					// lookup.
					arrSel1.Add(new SelectItem("P.ID", "Verfahren ID", CSDType2Int(enuSDTypeCodes.SmallInt)));
					arrSel1.Add(new SelectItem("P.IdAdress", "Adressen ID"));
					arrSel1.Add(new SelectItem("P.IdCompany", "Mandant", CSDType2Int(enuSDTypeCodes.SmallInt), mclsAppSettings.Companies.GarreVikTable("Mandant", "IdCompany")));
					arrSel1.Add(new SelectItem("A.CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1));
					arrSel1.Add(new SelectItem("A.CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2));
					arrSel1.Add(new SelectItem("P.DescriptionLine1", "Beschreibung 1"));
					arrSel1.Add(new SelectItem("P.DescriptionLine2", "Beschreibung 2"));
					psel1.DataSource = arrSel1;
					psel1.DefaultItem = "";

					arrSel2.Add(new SelectItem("", ""));
					// Both items in row two are Boolean flags on the record.
					arrSel2.Add(new SelectItem("HasSensibleDatas", "besondere Kategorien", CSDType2Int(enuSDTypeCodes.Boolean)));
					arrSel2.Add(new SelectItem("IsTransmittedOutsideEU", "Datenübermittlung Drittland", CSDType2Int(enuSDTypeCodes.Boolean)));
					psel2.DataSource = arrSel2;
					psel2.DefaultItem = "";

					arrSel3.Add(new SelectItem("", ""));
					// The person group lookup reads the PRIVPERSONGRP constants group.
					arrSel3.Add(new SelectItem("IdPrivacyPerson", "Personengruppe", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("PRIVPERSONGRP", "Personengruppe", "IdPrivacyPerson")));
					psel3.DataSource = arrSel3;
					psel3.DefaultItem = "";

					arrSel4.Add(new SelectItem("", ""));
					arrSel4.Add(new SelectItem("P.LastUpdated", "Änderungsdatum", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					// The last-user item uses the same Employees lookup with Shortcut as in the
					// address case, here on the P. prefix.
					arrSel4.Add(new SelectItem("P.LastUser", "Änderungsbenutzer", CSDType2Int(enuSDTypeCodes.NVarChar), mclsAppSettings.Employees.GarreVikTable("Änderungsbenutzer", "LastUser", "Shortcut")));
					arrSel4.Add(new SelectItem("P.StartDate", "Datum Anfang", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					arrSel4.Add(new SelectItem("P.EndDate", "Datum Ende", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					psel4.DataSource = arrSel4;
					psel4.DefaultItem = "";

					arrSel5.Add(new SelectItem("", ""));
					// D.Fieldname is offered as a filter here and appears again in the sort list
					// under a different caption, Datenart.
					arrSel5.Add(new SelectItem("D.Fieldname", "Datenkategorie"));
					arrSel5.Add(new SelectItem("D.LegalBase", "Rechtsgrundlage"));
					arrSel5.Add(new SelectItem("D.Description", "Beschreibung"));
					arrSel5.Add(new SelectItem("P.InvolvedPersonsDescription", "Beschreibung betroffene Personen"));
					arrSel5.Add(new SelectItem("P.DeleteNotice", "Löschbeschreibung"));
					psel5.DataSource = arrSel5;
					psel5.DefaultItem = "";

					// Row six gets only the empty item, so no field can be chosen in it.
					arrSel6.Add(new SelectItem("", ""));
					psel6.DataSource = arrSel6;
					psel6.DefaultItem = "";
					psel6.DefaultValue = "";

					arrSort.Add(new SelectItem("P.ID", "ID"));
					arrSort.Add(new SelectItem("A.CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1));
					arrSort.Add(new SelectItem("P.DescriptionLine1", "Beschreibung 1"));
					arrSort.Add(new SelectItem("D.Fieldname", "Datenart"));
					arrSort.Add(new SelectItem("P.StartDate", "Datum Anfang", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					arrSort.Add(new SelectItem("P.LastUpdated", "Änderungsdatum", CSDType2Int(enuSDTypeCodes.SmallDateTime)));

					// In this case, the category group filters data recipients. cmbTypes is
					// rebound to those constants, and the free-category combo is hidden.
					groupControlCategories.Text = "Empf.";

					// Only cmbTypes is rebound, with the PRIVDATARCP group and a matching
					// ValuePraefix.
					cmbTypes.DataBaseType = mclsAppSettings.mDatabaseType;
					cmbTypes.DataSource = mclsAppSettings.Constants.GetDataTable("PRIVDATARCP");
					cmbTypes.TypeCode = (int)enuSDTypeCodes.VarChar;
					cmbTypes.ValuePraefix = "PRIVDATARCP_";
					cmbTypes.FormatString = "{0:0000}";

					groupControlCategories.Left = psel1.Left;
					groupControlCategories.Visible = true;
					// This method never makes the free-category combo visible again. The address
					// and document cases set its source but not its visibility.
					cmbFreeTypes.Visible = false;

					// The sort list is bound only after all sort items have been added.
					lstSort.DataSource = arrSort;
					btnSelection.Visible = true;
					btnShowRecords.Visible = true;

					break;

				#endregion
				#region Reklamationsanalyse

				// The complaint case fills five rows. AD. holds the address columns and AR. holds
				// the article columns.
				case "complaint_analysis":

					arrSel1.Add(new SelectItem("", ""));
					// The complaint ID is typed SmallInt, while the complaint number and address
					// ID pass no type code.
					arrSel1.Add(new SelectItem("C.IdComplaint", "Reklamation ID", CSDType2Int(enuSDTypeCodes.SmallInt)));
					arrSel1.Add(new SelectItem("C.ComplaintNumber", "Reklamationsnummer"));
					arrSel1.Add(new SelectItem("C.IdAdress", "Adressen ID"));
					arrSel1.Add(new SelectItem("C.IdCompany", "Mandant", CSDType2Int(enuSDTypeCodes.SmallInt), mclsAppSettings.Companies.GarreVikTable("Mandant", "IdCompany")));
					arrSel1.Add(new SelectItem("AD.CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1));
					arrSel1.Add(new SelectItem("AD.CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2));
					psel1.DataSource = arrSel1;
					psel1.DefaultItem = "";

					arrSel2.Add(new SelectItem("", ""));
					arrSel2.Add(new SelectItem("C.IdArticle", "Artikel ID"));
					arrSel2.Add(new SelectItem("C.InspectionNumber", "Inspektionsnummer", CSDType2Int(enuSDTypeCodes.VarChar)));
					arrSel2.Add(new SelectItem("AR.DescriptionLine1", "Artikel Kurztext 1"));
					arrSel2.Add(new SelectItem("AR.DescriptionLine2", "Artikel Kurztext 2"));
					psel2.DataSource = arrSel2;
					psel2.DefaultItem = "";

					arrSel3.Add(new SelectItem("", ""));
					// Status, decision and complaint type each have a lookup from their own
					// constants group: COMPSTATE, COMPRESULT and COMPTYPE.
					arrSel3.Add(new SelectItem("IdComplaintState", "Status", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("COMPSTATE", "Status", "IdComplaintState")));
					arrSel3.Add(new SelectItem("IdComplaintResult", "Reklamationsentscheid", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("COMPRESULT", "Reklamationsentscheid", "IdComplaintResult")));
					arrSel3.Add(new SelectItem("IdComplaintType", "Reklamationsart", CSDType2Int(enuSDTypeCodes.SmallInt),
						mclsAppSettings.Constants.GetDataTable("COMPTYPE", "Reklamationsart", "IdComplaintType")));
					psel3.DataSource = arrSel3;
					psel3.DefaultItem = "";

					arrSel4.Add(new SelectItem("", ""));
					// All three complaint dates are typed SmallDateTime. They appear again in the
					// sort list.
					arrSel4.Add(new SelectItem("C.StartDate", "Datum Anfang", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					arrSel4.Add(new SelectItem("C.EndDate", "Datum Ende", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					arrSel4.Add(new SelectItem("C.InspectionDate", "Inspektionsdatum", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					psel4.DataSource = arrSel4;
					psel4.DefaultItem = "";

					arrSel5.Add(new SelectItem("", ""));
					// The three description fields pass no type code.
					arrSel5.Add(new SelectItem("C.CauseOfFailure", "Problembeschreibung"));
					arrSel5.Add(new SelectItem("C.ErrorDescription", "Fehlerbeschreibung"));
					arrSel5.Add(new SelectItem("C.TeamSuccess", "Teamerfolg"));
					psel5.DataSource = arrSel5;
					psel5.DefaultItem = "";

					// Row six gets only the empty item for complaints.
					arrSel6.Add(new SelectItem("", ""));
					psel6.DataSource = arrSel6;
					psel6.DefaultItem = "";
					psel6.DefaultValue = "";

					arrSort.Add(new SelectItem("C.IdComplaint", "ID Reklamation"));
					arrSort.Add(new SelectItem("AD.CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1));
					arrSort.Add(new SelectItem("AR.DescriptionLine1", "Artikel Kurztext 1"));
					arrSort.Add(new SelectItem("C.StartDate", "Datum Anfang", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					arrSort.Add(new SelectItem("C.EndDate", "Datum Ende", CSDType2Int(enuSDTypeCodes.SmallDateTime)));
					arrSort.Add(new SelectItem("C.InspectionDate", "Inspektionsdatum", CSDType2Int(enuSDTypeCodes.SmallDateTime)));

					// The complaint report uses no category filters, so both the group and the
					// free-category combo are hidden.
					groupControlCategories.Visible = false;
					cmbFreeTypes.Visible = false;

					// The sort list is bound after the category controls are hidden, and the case
					// ends by showing both record buttons.
					lstSort.DataSource = arrSort;
					btnSelection.Visible = true;
					btnShowRecords.Visible = true;

					break;

				#endregion
			}
		}
		#endregion
		
		#endregion
	}
}
