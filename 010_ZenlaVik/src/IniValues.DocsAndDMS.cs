/*
 * Exposes the document-entry (Belegerfassung) and DMS settings of IniValues as typed properties
 * that read and write the ini store through mclsIniFileHandler. Each getter passes a literal key
 * and a fallback value to GetValue, then turns the result into bool, int or string with the
 * matching DataHandler converter. Each setter hands the typed value to SetValue under the same
 * key. Nothing is cached in the class, so every get goes back to the handler. The Category,
 * Description, DefaultValue and DisplayName attributes from System.ComponentModel group and label
 * the properties for property-grid style editors, and each DefaultValue repeats the fallback
 * literal used in its getter.
 */
using ZallaFen;
using System.ComponentModel;


namespace ZenlaVik
{
	/// <summary>
	/// Alle Werte in dieser Klasse müssen einen Standardwert haben und müssen veränderbar sein
	/// </summary>
	public partial class IniValues
	{
		#region Belegerfassung

		/// <summary>
		/// The DefaultValue attribute and the fallback passed to GetValue are two separate
		/// literals. A property grid uses the attribute to decide what counts as the default, for
		/// example for reset and bold display. If only one of the two literals is changed, the
		/// editor and the stored fallback disagree.
		/// </summary>
		[Category("Belegerfassung")]
        [Description("Bei Übernahme eines Dokumentes in ein anderes Dokument auf manuelle Nummerierung umschalten")]
		[DefaultValue(true)]
		[DisplayName("Umschalten auf manuelle Nummerierung")]
		public bool DocsConvert_UseManuelNumbering
		{
			// The key is a string literal, not derived from the property name. Renaming the
			// property keeps existing stored entries readable, but editing the literal detaches
			// the property from values already written. CBoolean turns whatever GetValue returns
			// into a bool, and true is handed in as the fallback.
			get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue ("DocsConvert_UseManuelNumbering", true))); }
			// Writes the bool under the same literal key that the getter reads. Both accessors
			// must keep an identical key, or a value set here is never seen by the getter.
			set { mclsIniFileHandler.SetValue("DocsConvert_UseManuelNumbering", value); }
		}

        /// <summary>
        /// Both the attribute and the getter fall back to true. A changed default must therefore be
        /// edited in both places.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Lagerbuchungen und Belegbuchungen beim Speichern durchführen. Bei Nein werden diese beim Druck gemacht")]
        [DefaultValue(true)]
        [DisplayName("Buchungen beim Speichern")]
        public bool Docs_BookingsOnSave
        {
            // Read on every access, with no local copy. A value changed through the setter is
            // picked up by the next read without reloading this object.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_BookingsOnSave", true))); }
            set { mclsIniFileHandler.SetValue("Docs_BookingsOnSave", value); }
        }

        [Category("Belegerfassung")]
        [Description("Lagerbuchungen bei Gutschriften durchführen")]
        [DefaultValue(false)]
        [DisplayName("Lagerbuchung bei Gutschriften")]
        public bool Docs_CorrectStockOnCreditAdvice
        {
            // Falls back to false, the opposite of the two flags above. Code that reads it gets
            // false unless a value has been stored under this key.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_CorrectStockOnCreditAdvice", false))); }
            set { mclsIniFileHandler.SetValue("Docs_CorrectStockOnCreditAdvice", value); }
        }

        [Category("Belegerfassung")]
        [Description("Beim Dokument kopieren das aktuelles Datum verwenden. Bei Nein werden Originalbelegdatum und Bestelldatum verwendet")]
        [DefaultValue(true)]
        [DisplayName("Datum beim Kopieren")]
        public bool Docs_UseNewDateOnCopy
        {
            // Same pattern as the other flags: the key literal equals the property name, and the
            // fallback true matches the DefaultValue attribute.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_UseNewDateOnCopy", true))); }
            set { mclsIniFileHandler.SetValue("Docs_UseNewDateOnCopy", value); }
        }

        [Category("Belegerfassung")]
        [Description("Summen beim Öffnen prüfen")]
        [DefaultValue(true)]
        [DisplayName("Dokumentsumme prüfen")]
        public bool Docs_CheckSumsOnOpen
        {
            // Costs one handler call per access, so callers that check it repeatedly inside a loop
            // query the store each time.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_CheckSumsOnOpen", true))); }
            set { mclsIniFileHandler.SetValue("Docs_CheckSumsOnOpen", value); }
        }

        [Category("Belegerfassung")]
        [Description("Positionspreis aufgrund Menge und Einzelpreis anpassen (Werte können differieren)")]
        [DefaultValue(false)]
        [DisplayName("Positionspreis glätten")]
        public bool Docs_RecalcPiecePriceOnLinePrice
        {
            // Falls back to false, so by default the position price is not smoothed. Changing it
            // only alters the stored flag, and this class performs no recalculation.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_RecalcPiecePriceOnLinePrice", false))); }
            set { mclsIniFileHandler.SetValue("Docs_RecalcPiecePriceOnLinePrice", value); }
        }

        [Category("Belegerfassung")]
        [Description("freie Dokumentenspezifikation als Mussfeld behandeln")]
        [DefaultValue(false)]
        [DisplayName("Mussfeld freie Spezifikation")]
        public bool Docs_IsFreeSpecificationRequired
        {
            // This flag and Docs_IsRepresentativeRequired below are stored independently. Nothing
            // here enforces the required field itself; that depends on code that reads the flag.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_IsFreeSpecificationRequired", false))); }
            set { mclsIniFileHandler.SetValue("Docs_IsFreeSpecificationRequired", value); }
        }

        [Category("Belegerfassung")]
        [Description("Vertreter als Mussfeld behandeln")]
        [DefaultValue(false)]
        [DisplayName("Mussfeld Vertreter")]
        public bool Docs_IsRepresentativeRequired
        {
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_IsRepresentativeRequired", false))); }
            set { mclsIniFileHandler.SetValue("Docs_IsRepresentativeRequired", value); }
        }
        
        /// <summary>
        /// The rebate flag falls back to true, while the matching VAT flag below falls back to
        /// false. Out of the box the two position columns therefore behave differently. Keep each
        /// attribute and getter literal aligned when changing either.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Positionsrabatt: Wenn Rabatt 0 ist, dann nicht ausgeben")]
        [DefaultValue(true)]
        [DisplayName("Positionsrabatt ausgeben")]
        public bool Docs_DisplayTypeOfPositionRebat
        {
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_DisplayTypeOfPositionRebat", true))); }
            set { mclsIniFileHandler.SetValue("Docs_DisplayTypeOfPositionRebat", value); }
        }

        [Category("Belegerfassung")]
        [Description("Positionsmehrwertsteuer: Wenn Steuer 0 ist, dann nicht ausgeben")]
        [DefaultValue(false)]
        [DisplayName("Positionsmehrwertsteuer ausgeben")]
        public bool Docs_DisplayTypeOfPositionVAT
        {
            // The fallback false agrees with the DefaultValue attribute above. The name differs
            // from the rebate flag only in its suffix, so both key literals must stay distinct.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_DisplayTypeOfPositionVAT", false))); }
            set { mclsIniFileHandler.SetValue("Docs_DisplayTypeOfPositionVAT", value); }
        }

        [Category("Belegerfassung")]
        [Description("Positionsrabatt: Auch wenn Positionsrabatt 0 ist, rabattierter Einzelpreis ausgeben")]
        [DefaultValue(false)]
        [DisplayName("rabattierter Einzelpreis immer ausgeben")]
        public bool Docs_DisplayRebatPieceAllways
        {
            // Stored separately from Docs_DisplayTypeOfPositionRebat and
            // DocsShowRebatInPiecePrice. No combination of these three flags is checked or
            // resolved in this class.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_DisplayRebatPieceAllways", false))); }
            set { mclsIniFileHandler.SetValue("Docs_DisplayRebatPieceAllways", value); }
        }

        [Category("Belegerfassung")]
        [Description("Lieferschein generieren, wenn Auftrag zu einer Rechnung übernommen wird")]
        [DefaultValue(true)]
        [DisplayName("Automatisch Lieferschein generieren")]
        public bool Docs_GenerateDeliveryNoteWhenConvertingOrder
        {
            // Falls back to true, unlike the neighbouring partial-invoice flags, which fall back
            // to false.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_GenerateDeliveryNoteWhenConvertingOrder", true))); }
            set { mclsIniFileHandler.SetValue("Docs_GenerateDeliveryNoteWhenConvertingOrder", value); }
        }

        [Category("Belegerfassung")]
        [Description("Bei der Übernahme eines Auftrags zu einer Teilrechnung Positionen (Dialog) verwenden")]
        [DefaultValue(false)]
        [DisplayName("Teilrechnung Positionsdialog")]
        public bool Docs_PartInvoiceConvertUsePositions
        {
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_PartInvoiceConvertUsePositions", false))); }
            set { mclsIniFileHandler.SetValue("Docs_PartInvoiceConvertUsePositions", value); }
        }

        /// <summary>
        /// Attribute order has no effect in C#, so DisplayName standing before DefaultValue here
        /// behaves the same as the ordering used by the other properties.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Teilrechnung in Teilrechnung erlauben - Schlußrechnung kann fehlerhafte Ergebnisse bringen- manueller Eingriff erforderlich")]
        [DisplayName("Teilrechnung in Teilrechnung")]
        [DefaultValue(false)]
        public bool Docs_PartInvoiceInPartInvoice
        {
            // Falls back to false. The setter accepts true without any check against other
            // partial-invoice settings.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_PartInvoiceInPartInvoice", false))); }
            set { mclsIniFileHandler.SetValue("Docs_PartInvoiceInPartInvoice", value); }
        }

        [Category("Belegerfassung")]
        [Description("Leistungspositionen bei der Übernahme in den Lieferschein auflösen")]
        [DefaultValue(false)]
        [DisplayName("Leistungen auflösen")]
        public bool Docs_ResolveSpecificationsOnGenerationDeliveryNote
        {
            // Only stores the flag. The resolving itself and any use of Docs_ResolveOnlyMaterial
            // happen in code that reads these values.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_ResolveSpecificationsOnGenerationDeliveryNote", false))); }
            set { mclsIniFileHandler.SetValue("Docs_ResolveSpecificationsOnGenerationDeliveryNote", value); }
        }

        [Category("Belegerfassung")]
        [Description("Bei der Auflösung von Leistungspositionen keine Lohnartikel verwenden")]
        [DefaultValue(false)]
        [DisplayName("Leistungen nur Material auflösen")]
        public bool Docs_ResolveOnlyMaterial
        {
            // Independent of Docs_ResolveSpecificationsOnGenerationDeliveryNote at this level.
            // Setting it while that flag is false is accepted and stored as given.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_ResolveOnlyMaterial", false))); }
            set { mclsIniFileHandler.SetValue("Docs_ResolveOnlyMaterial", value); }
        }

        [Category("Belegerfassung")]
        [Description("Bei der Übernahme eines Auftrags in einen Lieferschein Summen über die Artikel machen")]
        [DefaultValue(false)]
        [DisplayName("Summen bei Übernahme bilden")]
        public bool Docs_BuildArticleSums
        {
            // Falls back to false, matching its DefaultValue attribute.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_BuildArticleSums", false))); }
            set { mclsIniFileHandler.SetValue("Docs_BuildArticleSums", value); }
        }

        [Category("Belegerfassung")]
        [Description("Bei der Berechnung der Abzugbeträge der Teilrechnungen nur eindeutige Werte -Berechnung dauert dadurch länger")]
        [DefaultValue(false)]
        [DisplayName("Berechnung der Teilrechnungssummen")]
        public bool Docs_CalculateDistinctSums
        {
            // Falls back to false. Only the stored flag lives here, so any longer calculation
            // happens wherever the value is read.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_CalculateDistinctSums", false))); }
            set { mclsIniFileHandler.SetValue("Docs_CalculateDistinctSums", value); }
        }

        [Category("Belegerfassung")]
        [Description("Bei Kalkulationsart Netto + Aufschlag Mehrkosten auch beaufschlagen")]
        [DefaultValue(false)]
        [DisplayName("Mehrkosten beaufschlagen")]
        public bool Docs_DoSurchageOnAdittionalCosts
        {
            // The key literal must be copied exactly as spelled here, since the store is looked up
            // by this string and not by the property name.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_DoSurchageOnAdittionalCosts", false))); }
            set { mclsIniFileHandler.SetValue("Docs_DoSurchageOnAdittionalCosts", value); }
        }

        [Category("Belegerfassung")]
        [Description("Positionsrabatt in Einzelpreis ausweisen")]
        [DefaultValue(true)]
        [DisplayName("Rabatt in Einzelpreis ausweisen")]
        public bool DocsShowRebatInPiecePrice
        {
            // This key and the following DocsShow and DocsUse keys have no underscore after Docs,
            // unlike the Docs_ keys. The literal has to match what the store already holds, so it
            // must not be renamed to fit the other pattern.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("DocsShowRebatInPiecePrice", true))); }
            set { mclsIniFileHandler.SetValue("DocsShowRebatInPiecePrice", value); }
        }

        [Category("Belegerfassung")]
        [Description("Bei Inland Landesbezeichnung ausgeben")]
        [DefaultValue(false)]
        [DisplayName("Inland Landesbezeichnung ausgeben")]
        public bool DocsShowCountryDescriptionForHome
        {
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("DocsShowCountryDescriptionForHome", false))); }
            set { mclsIniFileHandler.SetValue("DocsShowCountryDescriptionForHome", value); }
        }

        [Category("Belegerfassung")]
        [Description("Warnmeldungen und Hinweistexte ausgeben")]
        [DefaultValue(true)]
        [DisplayName("Dokumentenhinweise ausgeben")]
        public bool DocsShowWarnings
        {
            // Falls back to true, one of the flags enabled out of the box.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("DocsShowWarnings", true))); }
            set { mclsIniFileHandler.SetValue("DocsShowWarnings", value); }
        }

        [Category("Belegerfassung")]
        [Description("Beleg immer auf der ersten Seite öffnen")]
        [DefaultValue(false)]
        [DisplayName("Dokumente auf der ersten Seite öffnen")]
        public bool Docs_GotoFirstPage_OnOpen
        {
            // Falls back to false, so unless a value is stored, opening a document does not force
            // the first page.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_GotoFirstPage_OnOpen", false))); }
            set { mclsIniFileHandler.SetValue("Docs_GotoFirstPage_OnOpen", value); }
        }

        [Category("Belegerfassung")]
        [Description("Beim Laden von Stücklisten Summenposition anfügen")]
        [DefaultValue(false)]
        [DisplayName("Stücklisten Summenposition")]
        public bool Docs_AssembliesAddSumPosition
        {
            // Falls back to false, matching its attribute.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("Docs_AssembliesAddSumPosition", false))); }
            set { mclsIniFileHandler.SetValue("Docs_AssembliesAddSumPosition", value); }
        }

        [Category("Belegerfassung")]
        [Description("Verwendung von Maut und Strassensteuer")]
        [DefaultValue(false)]
        [DisplayName("Maut und Steuer")]
        public bool DocsUseTollsAndTaxes
        {
            // Falls back to false.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("DocsUseTollsAndTaxes", false))); }
            set { mclsIniFileHandler.SetValue("DocsUseTollsAndTaxes", value); }
        }

        /// <summary>
        /// This is the first int setting in the region. Its DefaultValue attribute takes an int
        /// literal, so a change to the fallback must also keep the attribute an int.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Standard MWST für Belege")]
        [DefaultValue(3)]
        [DisplayName("Standard Steuersatz")]
        public int DocsDefaultVAT
        {
            // CInt converts the stored value to int, with 3 handed to GetValue as the fallback.
            // The setter stores any int unchecked, so callers must cope with values outside their
            // expected range.
            get { return ZallaFen.DataHandler.CInt((mclsIniFileHandler.GetValue("DocsDefaultVAT", 3))); }
            set { mclsIniFileHandler.SetValue("DocsDefaultVAT", value); }
        }

        [Category("Belegerfassung")]
        [Description("Berechnung auf Anzahl der Nachkommastellen in den Dokumenten")]
        [DefaultValue(4)]
        [DisplayName("Anzahl Nachkommastellen")]
        public int DocsDefaultDecimalPlaces
        {
            // Neither accessor checks the range. A negative or very large count is stored as given
            // and returned by CInt, so code that rounds to this many places must guard against
            // such values itself. The fallback is 4, as in the attribute.
            get { return ZallaFen.DataHandler.CInt((mclsIniFileHandler.GetValue("DocsDefaultDecimalPlaces", 4))); }
            set { mclsIniFileHandler.SetValue("DocsDefaultDecimalPlaces", value); }
        }

        [Category("Belegerfassung")]
        [Description("Breite des Kurztext 1 in der Griderfassung")]
        [DefaultValue(220)]
        [DisplayName("Breite Kurztext1")]
        public int DocsDefaultWithDescriptionLine1
        {
            // The width is a plain int, passed on unchanged with no unit conversion or lower
            // bound. The fallback for Kurztext 1 is 220, and the next property uses 120 for
            // Kurztext 2.
            get { return ZallaFen.DataHandler.CInt((mclsIniFileHandler.GetValue("DocsDefaultWithDescriptionLine1", 220))); }
            set { mclsIniFileHandler.SetValue("DocsDefaultWithDescriptionLine1", value); }
        }

        [Category("Belegerfassung")]
        [Description("Breite des Kurztext 2 in der Griderfassung")]
        [DefaultValue(120)]
        [DisplayName("Breite Kurztext2")]
        public int DocsDefaultWithDescriptionLine2
        {
            // The key literal is distinct from the Kurztext 1 key by its final digit only. Mixing
            // them up would make both widths read the same entry.
            get { return ZallaFen.DataHandler.CInt((mclsIniFileHandler.GetValue("DocsDefaultWithDescriptionLine2", 120))); }
            set { mclsIniFileHandler.SetValue("DocsDefaultWithDescriptionLine2", value); }
        }

        [Category("Belegerfassung")]
        [Description("Splitbuchungen bei mehreren Mehrwertsteuersätzen im Dokument anlegen - bei Nein wird ein Steuersatz in der Buchung berechnet")]
        [DefaultValue(false)]
        [DisplayName("SplitBuchungen bei Mehrfachsteuer")]
        public bool DocsGenerateVouchersSplit
        {
            // Falls back to false, matching its attribute.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("DocsGenerateVouchersSplit", false))); }
            set { mclsIniFileHandler.SetValue("DocsGenerateVouchersSplit", value); }
        }

        [Category("Belegerfassung")]
        [Description("Für den Druck automatisch den Standardrucker verwenden (kein Druckauswahl Dialog)")]
        [DefaultValue(true)]
        [DisplayName("Druck auf Standarddrucker")]
        public bool DocsPrintUseDefaultPrinter
        {
            // Falls back to true.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("DocsPrintUseDefaultPrinter", true))); }
            set { mclsIniFileHandler.SetValue("DocsPrintUseDefaultPrinter", value); }
        }

        [Category("Belegerfassung")]
        [Description("Einfügeposition der Templates für Gruppenzusammenstellung unter Bruttobetrag (bei Nein am Ende des Dokuments)")]
        [DefaultValue(false)]
        [DisplayName("Einfügeposition Gruppenzusammenstellung")]
        public bool DocsInputPosGroups
        {
            // Falls back to false.
            get { return ZallaFen.DataHandler.CBoolean((mclsIniFileHandler.GetValue("DocsInputPosGroups", false))); }
            set { mclsIniFileHandler.SetValue("DocsInputPosGroups", value); }
        }

        #endregion Belegerfassung

        #region DMS

        /// <summary>
        /// The DMS labels are strings whose fallback text doubles as the DefaultValue attribute.
        /// CString turns the stored value into a string, and the setter stores the string as given,
        /// with no trimming or length check.
        /// </summary>
        [Category("DMS")]
        [Description("Bezeichnung für die erste Hierarchieebene in der DMS Beschlagwortung")]
        [DefaultValue("freie Kategorie 1")]
        [DisplayName("Bezeichnung freie Kategorie 1")]
        public string DMS_FreeCategory1
        {
            // A label changed through the setter replaces the fallback text on the next read. The
            // wording "freie Kategorie 1" is returned only when the handler falls back.
            get { return ZallaFen.DataHandler.CString((mclsIniFileHandler.GetValue("DMS_FreeCategory1", "freie Kategorie 1"))); }
            set { mclsIniFileHandler.SetValue("DMS_FreeCategory1", value); }
        }

        [Category("DMS")]
        [Description("Bezeichnung für die zweite Hierarchieebene in der DMS Beschlagwortung")]
        [DefaultValue("freie Kategorie 2")]
        [DisplayName("Bezeichnung freie Kategorie 2")]
        public string DMS_FreeCategory2
        {
            // Each level has its own key. DMS_FreeCategory2 is read and written independently of
            // level 1.
            get { return ZallaFen.DataHandler.CString((mclsIniFileHandler.GetValue("DMS_FreeCategory2", "freie Kategorie 2"))); }
            set { mclsIniFileHandler.SetValue("DMS_FreeCategory2", value); }
        }

        [Category("DMS")]
        [Description("Bezeichnung für die dritte Hierarchieebene in der DMS Beschlagwortung")]
        [DefaultValue("freie Kategorie 3")]
        [DisplayName("Bezeichnung freie Kategorie 3")]
        public string DMS_FreeCategory3
        {
            // Same pattern with key DMS_FreeCategory3 and fallback "freie Kategorie 3".
            get { return ZallaFen.DataHandler.CString((mclsIniFileHandler.GetValue("DMS_FreeCategory3", "freie Kategorie 3"))); }
            set { mclsIniFileHandler.SetValue("DMS_FreeCategory3", value); }
        }

        [Category("DMS")]
        [Description("Bezeichnung für die vierte Hierarchieebene in der DMS Beschlagwortung")]
        [DefaultValue("freie Kategorie 4")]
        [DisplayName("Bezeichnung freie Kategorie 4")]
        public string DMS_FreeCategory4
        {
            // Same pattern with key DMS_FreeCategory4.
            get { return ZallaFen.DataHandler.CString((mclsIniFileHandler.GetValue("DMS_FreeCategory4", "freie Kategorie 4"))); }
            set { mclsIniFileHandler.SetValue("DMS_FreeCategory4", value); }
        }

        /// <summary>
        /// The levels are five separate properties rather than an indexed lookup. A sixth level
        /// would need another property with a new key literal and matching Category, Description,
        /// DefaultValue and DisplayName attributes.
        /// </summary>
        [Category("DMS")]
        [Description("Bezeichnung für die fünfte Hierarchieebene in der DMS Beschlagwortung")]
        [DefaultValue("freie Kategorie 5")]
        [DisplayName("Bezeichnung freie Kategorie 5")]
        public string DMS_FreeCategory5
        {
            // The last level uses key DMS_FreeCategory5, and its fallback text matches the
            // DefaultValue attribute.
            get { return ZallaFen.DataHandler.CString((mclsIniFileHandler.GetValue("DMS_FreeCategory5", "freie Kategorie 5"))); }
            set { mclsIniFileHandler.SetValue("DMS_FreeCategory5", value); }
        }

        #endregion DMS
	}
}
