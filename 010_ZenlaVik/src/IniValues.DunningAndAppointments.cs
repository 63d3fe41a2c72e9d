/*
 * Exposes program settings for dunning, cash book, invoicing and tax, appointments, currencies,
 * service addresses, the Today view and Intrastat as typed properties backed by the INI handler in
 * mclsIniFileHandler. Every getter asks the handler for one key, passing a fallback that matches
 * the property's DefaultValue attribute, and converts the result to the property type. Every
 * setter hands the value to the handler under the same key, with no check or conversion of its
 * own. Category, DisplayName and Description group and label the properties for a property grid,
 * and DefaultValue lets that grid tell changed values from unchanged ones. Nothing is cached here,
 * so each read goes back to the handler.
 */
namespace ZenlaVik
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    public partial class IniValues
    {
        /// <summary>
        /// The three dunning charges are read the same way, with a fallback of 0 and a decimal
        /// DefaultValue of 0, so the grid shows a zero charge as unchanged.
        /// </summary>
        [Category("Mahnwesen"), DefaultValue(typeof(decimal), "0"), Description("Mahngebühr 1.Mahnung"), DisplayName("Mahngebühr 1.Mahnung")]
        public decimal DunningCharge1
        {
            // The fallback 0 is an int, and Convert.ToDecimal turns it into 0m. If the handler
            // returns a string, Convert.ToDecimal parses it with the current culture. So "2,5"
            // gives 2.5 under a comma-decimal culture but 25 under an invariant one, where the
            // comma is read as a thousands separator.
            get
            {
                return Convert.ToDecimal(this.mclsIniFileHandler.GetValue("DunningCharge1", 0));
            }
            set
            {
                // The decimal is passed on as it is; the form in which it is written to the file
                // is left to the handler.
                this.mclsIniFileHandler.SetValue("DunningCharge1", value);
            }
        }

        /// <summary>
        /// This charge uses its own key and is read exactly like DunningCharge1. The three levels
        /// are independent entries, so nothing here requires a later reminder's charge to be at
        /// least the earlier one.
        /// </summary>
        [Category("Mahnwesen"), DefaultValue(typeof(decimal), "0"), Description("Mahngebühr 2.Mahnung"), DisplayName("Mahngebühr 2.Mahnung")]
        public decimal DunningCharge2
        {
            get
            {
                return Convert.ToDecimal(this.mclsIniFileHandler.GetValue("DunningCharge2", 0));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("DunningCharge2", value);
            }
        }

        /// <summary>
        /// The third level follows the same pattern with key DunningCharge3. Any decimal is
        /// accepted, including negative values, because the setter does no range check.
        /// </summary>
        [Category("Mahnwesen"), DefaultValue(typeof(decimal), "0"), Description("Mahngebühr 3.Mahnung"), DisplayName("Mahngebühr 3.Mahnung")]
        public decimal DunningCharge3
        {
            get
            {
                return Convert.ToDecimal(this.mclsIniFileHandler.GetValue("DunningCharge3", 0));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("DunningCharge3", value);
            }
        }

        /// <summary>
        /// The text "default" is both the fallback and the attribute default, so an absent key and
        /// a stored "default" read the same and the grid shows the value as unchanged.
        /// </summary>
        [Category("Mahnwesen"), DefaultValue("default"), Description("Standardvorlage für die Buchungen"), DisplayName("Standardvorlage Buchungen")]
        public string DunningStandardTemplate
        {
            get
            {
                // ToString is called on whatever the handler returns, so a non-string stored value
                // reaches callers in its string form.
                return this.mclsIniFileHandler.GetValue("DunningStandardTemplate", "default").ToString();
            }
            set
            {
                this.mclsIniFileHandler.SetValue("DunningStandardTemplate", value);
            }
        }

        /// <summary>
        /// The cash book template is a separate key from the bookings template, so the two can name
        /// different templates while both start out as "default".
        /// </summary>
        [Category("Mahnwesen"), DefaultValue("default"), Description("Standardvorlage für die Kassabuchungen"), DisplayName("Standardvorlage Kassabuch")]
        public string CashBookStandardTemplate
        {
            get
            {
                return this.mclsIniFileHandler.GetValue("CashBookStandardTemplate", "default").ToString();
            }
            set
            {
                this.mclsIniFileHandler.SetValue("CashBookStandardTemplate", value);
            }
        }

        /// <summary>
        /// The flags in this group go through ZallaFen.DataHandler.CBoolean rather than a cast, so
        /// whatever object the handler returns is turned into a bool there. The fallback false
        /// matches DefaultValue(false), so a missing key is treated as off.
        /// </summary>
        [Category("Mahnwesen"), DefaultValue(false), Description("für Saldoberechnung nur Barumsätze (Kennung Bar im Bezahlfenster) verwenden"), DisplayName("Kassabuch Saldo")]
        public bool CashBook_UseOnlyCashForSaldo
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("CashBook_UseOnlyCashForSaldo", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("CashBook_UseOnlyCashForSaldo", value);
            }
        }

        /// <summary>
        /// This key is separate from CashBook_UseOnlyCashForSaldo, so the saldo on screen and the
        /// saldo in the printout can each be limited to cash on their own.
        /// </summary>
        [Category("Mahnwesen"), DefaultValue(false), Description("für Saldoberechnung im Ausdruck nur Bar verwenden"), DisplayName("Kassabuch Ausdruck Saldo")]
        public bool CashBookPrinting_UseOnlyCashForSaldo
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("CashBookPrinting_UseOnlyCashForSaldo", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("CashBookPrinting_UseOnlyCashForSaldo", value);
            }
        }

        /// <summary>
        /// The flag picks between the two sort orders named in its Description; false, the
        /// fallback, keeps the first of them.
        /// </summary>
        [Category("Mahnwesen"), DefaultValue(false), Description("Alternative Sortierung im Druck des Kassabuch verwenden (Standard ist Datum, Alternativ Dokumentnummer)"), DisplayName("Kassabuch alternative Sortierung")]
        public bool CashBook_UseAlternateSorting
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("CashBook_UseAlternateSorting", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("CashBook_UseAlternateSorting", value);
            }
        }

        /// <summary>
        /// This key is independent of the two saldo flags above. Printing only cash bookings does
        /// not by itself change how the printed saldo is computed.
        /// </summary>
        [Category("Mahnwesen"), DefaultValue(false), Description("Beim Ausdruck des Kassaabschlusses nur Barbuchungen verwenden"), DisplayName("Kassabuch nur Barbuchungen drucken")]
        public bool CashBook_Print_UseOnlyCashBookings
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("CashBook_Print_UseOnlyCashBookings", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("CashBook_Print_UseOnlyCashBookings", value);
            }
        }

        /// <summary>
        /// The key is spelled exactly like the property. Renaming the property is harmless, but
        /// renaming the key string would stop existing entries from being found.
        /// </summary>
        [Category("Mahnwesen"), DefaultValue(false), Description("Buchungen und Mahnungen pro Mandant seperat"), DisplayName("Buchungen pro Mandant")]
        public bool Dunning_SeperatePerCompany
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("Dunning_SeperatePerCompany", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("Dunning_SeperatePerCompany", value);
            }
        }

        /// <summary>
        /// The value goes through ZallaFen.DataHandler.CInt, with fallback 0 matching
        /// DefaultValue(0). Nothing here limits the number to a known range of document types.
        /// </summary>
        [Category("Mahnwesen"), DefaultValue(0), Description("Standardwert für neue manuelle Buchungen"), DisplayName("Standardwert Buchungen")]
        public int Dunning_DefaultDocType
        {
            get
            {
                return ZallaFen.DataHandler.CInt(this.mclsIniFileHandler.GetValue("Dunning_DefaultDocType", 0));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("Dunning_DefaultDocType", value);
            }
        }

        /// <summary>
        /// The fallback of 1 month matches the attribute. A stored 0 or negative count is returned
        /// as it is, because neither accessor checks bounds.
        /// </summary>
        [Category("Mahnwesen"), DefaultValue(1), Description("Anzahl der Monate, die beim Start angezeigt werden soll"), DisplayName("Anzahl Monate (Zahlungen)")]
        public int PaymentDefaultMonthsCount
        {
            get
            {
                return ZallaFen.DataHandler.CInt(this.mclsIniFileHandler.GetValue("PaymentDefaultMonthsCount", 1));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("PaymentDefaultMonthsCount", value);
            }
        }

        /// <summary>
        /// Off by default, like the other flags in this group. The getter returns only the stored
        /// choice; the calculation it selects is not done here.
        /// </summary>
        [Category("Mahnwesen"), DefaultValue(false), Description("Abschlagsberechnung bei Zahlung der Buchung von der nicht reduzierten Belegsumme (Summe ohne Teilrechnungen)"), DisplayName("Berechnung der Abschläge")]
        public bool Dunning_UseDocSumNoPartsForCalc
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("Dunning_UseDocSumNoPartsForCalc", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("Dunning_UseDocSumNoPartsForCalc", value);
            }
        }



        /// <summary>
        /// From here on the properties belong to the second category; the read and write pattern
        /// does not change.
        /// </summary>
        [Category("Faktura und Steuer"), DefaultValue(false), Description("Einfügeposition der Templates für Teilrechnungen unter Bruttobetrag (bei Nein am Ende des Dokuments)"), DisplayName("Einfügeposition Templates")]
        public bool DocsInputPosPartInvoice
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("DocsInputPosPartInvoice", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("DocsInputPosPartInvoice", value);
            }
        }

        /// <summary>
        /// An empty string is both the fallback and DefaultValue, so callers cannot tell an unset
        /// key from an entry that was saved empty.
        /// </summary>
        [Category("Faktura und Steuer"), DefaultValue(""), Description("Datenfeld für Übernahme in Bemerkung der Buchung"), DisplayName("Bemerkungsfeld für Buchungen")]
        public string DocsUseDataFieldForVouchers
        {
            get
            {
                return this.mclsIniFileHandler.GetValue("DocsUseDataFieldForVouchers", "").ToString();
            }
            set
            {
                this.mclsIniFileHandler.SetValue("DocsUseDataFieldForVouchers", value);
            }
        }

        /// <summary>
        /// The field name is kept as free text. Nothing checks that it names an existing field, and
        /// an empty value is passed to callers unchanged.
        /// </summary>
        [Category("Faktura und Steuer"), DefaultValue(""), Description("Feld, welches für die Auftragsreferenz (anstelle internes Feld) bei eRechnungen an den Bund verwendet wird"), DisplayName("eRechnung an den Bund - Referenz Auftrag")]
        public string DocsXmlInvoiceFieldOrderID
        {
            get
            {
                return this.mclsIniFileHandler.GetValue("DocsXmlInvoiceFieldOrderID", "").ToString();
            }
            set
            {
                this.mclsIniFileHandler.SetValue("DocsXmlInvoiceFieldOrderID", value);
            }
        }

        /// <summary>
        /// This works the same way as DocsXmlInvoiceFieldOrderID, but under its own key, so the two
        /// references can point at different fields.
        /// </summary>
        [Category("Faktura und Steuer"), DefaultValue(""), Description("Feld, welches in der Adresse für die Lieferantennummer (anstelle internes Feld - unsere ID bei Ihnen) bei eRechnungen an den Bund verwendet wird"), DisplayName("eRechnung an den Bund - Referenz Lieferantennummer")]
        public string DocsXmlInvoiceFieldSupplierID
        {
            get
            {
                return this.mclsIniFileHandler.GetValue("DocsXmlInvoiceFieldSupplierID", "").ToString();
            }
            set
            {
                this.mclsIniFileHandler.SetValue("DocsXmlInvoiceFieldSupplierID", value);
            }
        }

        /// <summary>
        /// The fallback 5000 is repeated in the attribute and in the getter. Changing only one of
        /// them would make the grid mark the built-in value as changed.
        /// </summary>
        [Category("Faktura und Steuer"), DefaultValue(5000), Description("Eingangsrechnungen Buchungskreis beginnt bei ..."), DisplayName("Buchungskreis EK")]
        public int AccountsPurchaseStartsWith
        {
            get
            {
                return ZallaFen.DataHandler.CInt(this.mclsIniFileHandler.GetValue("AccountsPurchaseStartsWith", 5000));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("AccountsPurchaseStartsWith", value);
            }
        }

        /// <summary>
        /// Unlike most flags in this file, this one falls back to true, so a missing key leaves the
        /// purchase price editable.
        /// </summary>
        [Category("Faktura und Steuer"), DefaultValue(true), Description("Eingabemöglichkeit für den Einkaufspreis bei Rechnungen"), DisplayName("EK Preis ändern")]
        public bool Invoices_InputPurchasePrice
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("Invoices_InputPurchasePrice", true));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("Invoices_InputPurchasePrice", value);
            }
        }

        /// <summary>
        /// This is a separate key from AccountsPurchaseStartsWith. Nothing here keeps the two
        /// starting numbers apart or in order, so equal or overlapping values are stored as given.
        /// </summary>
        [Category("Faktura und Steuer"), DefaultValue(4000), Description("Ausgangsrechnungen Buchungskreis beginnt bei ..."), DisplayName("Buchungskreis VK")]
        public int AccountsSalesStartsWith
        {
            get
            {
                return ZallaFen.DataHandler.CInt(this.mclsIniFileHandler.GetValue("AccountsSalesStartsWith", 4000));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("AccountsSalesStartsWith", value);
            }
        }

        /// <summary>
        /// It falls back to true, so installations without the key get the behaviour switched on.
        /// </summary>
        [Category("Faktura und Steuer"), DefaultValue(true), Description("Sammelrechnungen erstellen - bei offenen Rechnungen für den aktuellen Kunden abfragen, ob Rechnung an bestehende angehängt werden soll"), DisplayName("Sammelrechnungen erstellen")]
        public bool AppendInvoices
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("AppendInvoices", true));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("AppendInvoices", value);
            }
        }

        /// <summary>
        /// The setting is kept as text, and the DefaultValue is the string "20" rather than a
        /// number. The attribute default must have the property's type, or the grid would always
        /// show the value as changed. Callers that need a number have to parse it themselves.
        /// </summary>
        [Category("Faktura und Steuer"), DefaultValue("20"), Description("verwendeter Steuersatz bei Adresse aus EU"), DisplayName("Steuerart Adresse EU")]
        public string VATMemberEU
        {
            get
            {
                return this.mclsIniFileHandler.GetValue("VATMemberEU", "20").ToString();
            }
            set
            {
                this.mclsIniFileHandler.SetValue("VATMemberEU", value);
            }
        }

        /// <summary>
        /// The order of the attributes differs from its neighbours but has no effect. The string
        /// default "30" matches the getter's fallback in the same way as VATMemberEU.
        /// </summary>
        [Description("verwendeter Steuersatz bei Adresse aus Drittland"), DisplayName("Steuerart Adresse Drittland"), Category("Faktura und Steuer"), DefaultValue("30")]
        public string VATMemberNotEU
        {
            get
            {
                return this.mclsIniFileHandler.GetValue("VATMemberNotEU", "30").ToString();
            }
            set
            {
                this.mclsIniFileHandler.SetValue("VATMemberNotEU", value);
            }
        }

        /// <summary>
        /// The times are stored and returned as plain text. Nothing here parses them, checks that
        /// they are valid times, or checks that the start comes before the end.
        /// </summary>
        [Category("Termine"), DefaultValue("06:00"), Description("Kalender Tagesbeginn - Uhrzeit des Tagesanfangs"), DisplayName("Kalender Tagesbeginn")]
        public string AppointmentCalendarTimeStart
        {
            get
            {
                // This string getter uses ZallaFen.DataHandler.CString where several others call
                // ToString. Its fallback "06:00" matches the attribute.
                return ZallaFen.DataHandler.CString(this.mclsIniFileHandler.GetValue("AppointmentCalendarTimeStart", "06:00"));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("AppointmentCalendarTimeStart", value);
            }
        }

        /// <summary>
        /// The calendar end is stored independently of the start. Setting it earlier than
        /// AppointmentCalendarTimeStart is not rejected here.
        /// </summary>
        [Category("Termine"), DefaultValue("22:00"), Description("Kalender Tagesende - Uhrzeit des Tagesendes"), DisplayName("Kalender Tagesende")]
        public string AppointmentCalendarTimeEnd
        {
            get
            {
                return ZallaFen.DataHandler.CString(this.mclsIniFileHandler.GetValue("AppointmentCalendarTimeEnd", "22:00"));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("AppointmentCalendarTimeEnd", value);
            }
        }

        /// <summary>
        /// The working hours are kept apart from the calendar's start and end keys. Nothing
        /// requires them to lie inside that range.
        /// </summary>
        [Category("Termine"), DefaultValue("08:00"), Description("Arbeitszeit Beginn - Anzeige im Kalender"), DisplayName("Termine Arbeitszeit Beginn")]
        public string AppointmentWorkTimeStart
        {
            get
            {
                return ZallaFen.DataHandler.CString(this.mclsIniFileHandler.GetValue("AppointmentWorkTimeStart", "08:00"));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("AppointmentWorkTimeStart", value);
            }
        }

        [Category("Termine"), DefaultValue("18:00"), Description("Arbeitszeit Ende - Anzeige im Kalender"), DisplayName("Termine Arbeitszeit Ende")]
        public string AppointmentWorkTimeEnd
        {
            get
            {
                return ZallaFen.DataHandler.CString(this.mclsIniFileHandler.GetValue("AppointmentWorkTimeEnd", "18:00"));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("AppointmentWorkTimeEnd", value);
            }
        }

        [Category("Termine"), DefaultValue(false), Description("Terminarten im Terminfenster farbig anzeigen - Farbe der Terminart"), DisplayName("Terminart farbig DropDown")]
        public bool AppointmentShowTypeDropDownColor
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("AppointmentShowTypeDropDownColor", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("AppointmentShowTypeDropDownColor", value);
            }
        }

        /// <summary>
        /// The stored key "ApointmentDefaultDays" is spelled differently from the property name.
        /// The getter and setter use the same string, and that exact string is what existing
        /// entries are saved under.
        /// </summary>
        [Category("Termine"), DefaultValue(8), Description("Standardwert Anzahl Tage für Nachfassen"), DisplayName("Anzahl Tage (Nachfassen)")]
        public int AppointmentDefaultDays
        {
            get
            {
                return ZallaFen.DataHandler.CInt(this.mclsIniFileHandler.GetValue("ApointmentDefaultDays", 8));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("ApointmentDefaultDays", value);
            }
        }

        /// <summary>
        /// The fallback 1 is an index, read through CInt. The getter does not check it against the
        /// entries that exist when the view opens.
        /// </summary>
        [Category("Termine"), DefaultValue(1), Description("Startindex beim Öffnen der Termine"), DisplayName("Startkategorie Termine")]
        public int AppointmentInitialTreeEntry
        {
            get
            {
                return ZallaFen.DataHandler.CInt(this.mclsIniFileHandler.GetValue("AppointmentInitialTreeEntry", 1));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("AppointmentInitialTreeEntry", value);
            }
        }

        /// <summary>
        /// The fallback 1 matches the attribute. Which view each number selects is decided by the
        /// code that reads it, not here.
        /// </summary>
        [Category("Termine"), DefaultValue(1), Description("Standardansicht in den Terminen"), DisplayName("Termine Standardansicht")]
        public int AppointmentInitialViewType
        {
            get
            {
                return ZallaFen.DataHandler.CInt(this.mclsIniFileHandler.GetValue("AppointmentInitialViewType", 1));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("AppointmentInitialViewType", value);
            }
        }

        /// <summary>
        /// An empty string means no account is set, both as fallback and as attribute default. The
        /// value is returned through CString without any check.
        /// </summary>
        [Category("Termine"), DefaultValue(""), Description("Standard Outlook Exchange Account für Synchronisation"), DisplayName("Outlook Sync Account Termin")]
        public string AppointmentDefaultOutlookSyncAccount
        {
            get
            {
                return ZallaFen.DataHandler.CString(this.mclsIniFileHandler.GetValue("AppointmentDefaultOutlookSyncAccount", ""));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("AppointmentDefaultOutlookSyncAccount", value);
            }
        }

        /// <summary>
        /// Like the account, the folder is free text with an empty default. The two keys are
        /// independent, so a folder can be set without an account.
        /// </summary>
        [Category("Termine"), DefaultValue(""), Description("Standard Outlook Exchange Ordner für Synchronisation"), DisplayName("Outlook Sync Ordner Termin")]
        public string AppointmentDefaultOutlookSyncFolder
        {
            get
            {
                return ZallaFen.DataHandler.CString(this.mclsIniFileHandler.GetValue("AppointmentDefaultOutlookSyncFolder", ""));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("AppointmentDefaultOutlookSyncFolder", value);
            }
        }

        /// <summary>
        /// Here the property name and the key share the spelling "Apointment". It falls back to
        /// true, so the dialog is on unless it has been saved as off.
        /// </summary>
        [Category("Termine"), DefaultValue(true), Description("Dialog bei Outlook Synchronisation"), DisplayName("Outlook Sync Dialog")]
        public bool ApointmentShowOutlookDialog
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("ApointmentShowOutlookDialog", true));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("ApointmentShowOutlookDialog", value);
            }
        }

        /// <summary>
        /// Off by default, so saving does not sync until this key is set to true. It is independent
        /// of ApointmentShowOutlookDialog.
        /// </summary>
        [Category("Termine"), DefaultValue(false), Description("Automatische Synchronisierung mit Outlook beim Speichern"), DisplayName("Outlook Sync automatisch")]
        public bool AppointmentAutoOutlookSync
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("AppointmentAutoOutlookSync", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("AppointmentAutoOutlookSync", value);
            }
        }

        /// <summary>
        /// It falls back to true, so approvals are in use when the key is missing.
        /// </summary>
        [Category("Termine"), DefaultValue(true), Description("Freigaben für Termine verwenden"), DisplayName("Terminfreigaben verwenden")]
        public bool ApointmentUseApproval
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("ApointmentUseApproval", true));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("ApointmentUseApproval", value);
            }
        }

        /// <summary>
        /// It falls back to false, so by default only the user's own appointments are shown, as the
        /// Description describes.
        /// </summary>
        [Category("Termine"), DefaultValue(false), Description("Termine bei den hinzugefügten Mitarbeitern ebenfalls anzeigen"), DisplayName("Termine der Mitarbeiter")]
        public bool ApointmentShowEmployeesAppointments
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("ApointmentShowEmployeesAppointments", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("ApointmentShowEmployeesAppointments", value);
            }
        }


        /// <summary>
        /// The two currency symbols have different fallbacks, each matching its attribute. Either
        /// can be any string, because the setters do not check them.
        /// </summary>
        [Category("Währungen"), DefaultValue("€"), Description("Währungssymbol (Hauptwährung)"), DisplayName("Währungssymbol1")]
        public string CurrencySymbol1
        {
            get
            {
                return this.mclsIniFileHandler.GetValue("CurrencySymbol1", "€").ToString();
            }
            set
            {
                this.mclsIniFileHandler.SetValue("CurrencySymbol1", value);
            }
        }

        [Category("Währungen"), DefaultValue("EUR"), Description("Währungssymbol (Zweitwährung)"), DisplayName("Währungssymbol2")]
        public string CurrencySymbol2
        {
            get
            {
                return this.mclsIniFileHandler.GetValue("CurrencySymbol2", "EUR").ToString();
            }
            set
            {
                this.mclsIniFileHandler.SetValue("CurrencySymbol2", value);
            }
        }

        /// <summary>
        /// The property is a string, so DefaultValue is the string "1". An int attribute default
        /// would never equal the string value, and the grid would always show it as changed.
        /// </summary>
        [Category("Währungen"), DefaultValue("1"), Description("Umrechnungsdivisor - Rechnet Hauptwährung in Währung 2 um"), DisplayName("Divisor")]
        public string CurrencyDivisor
        {
            get
            {
                // The fallback is the int 1, and ToString turns it into "1", so it still matches
                // the attribute. The divisor is not parsed or checked for zero here.
                return this.mclsIniFileHandler.GetValue("CurrencyDivisor", 1).ToString();
            }
            set
            {
                this.mclsIniFileHandler.SetValue("CurrencyDivisor", value);
            }
        }

        [Category("Währungen"), DefaultValue(false), Description("Zweitwährung in den Formularen anzeigen"), DisplayName("Zweitwährung anzeigen")]
        public bool CurrencyShowSecond
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("CurrencyShowSecond", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("CurrencyShowSecond", value);
            }
        }

        /// <summary>
        /// Off by default. The getter only reports the choice; the loading of rates happens
        /// elsewhere.
        /// </summary>
        [Category("Währungen"), DefaultValue(false), Description("Abgleich der Währungen bei Programmstart"), DisplayName("Währungen bei Programmstart laden")]
        public bool CurrencyLoadAtProgramStart
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("CurrencyLoadAtProgramStart", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("CurrencyLoadAtProgramStart", value);
            }
        }

        /// <summary>
        /// The built-in address appears twice, in DefaultValue and in the getter's fallback, and
        /// both must be changed together. Otherwise the grid flags the built-in address as a user
        /// change.
        /// </summary>
        [Category("Währungen"), DefaultValue("https://www.ecb.europa.eu/stats/eurofxref/eurofxref-daily.xml"), Description("Adresse der Referenzkurse der EZB"), DisplayName("Adresse der Währungskurse")]
        public string CurrencyFeedUrl
        {
            get
            {
                return this.mclsIniFileHandler.GetValue("CurrencyFeedUrl", "https://www.ecb.europa.eu/stats/eurofxref/eurofxref-daily.xml").ToString();
            }
            set
            {
                this.mclsIniFileHandler.SetValue("CurrencyFeedUrl", value);
            }
        }

        /// <summary>
        /// This uses the same pattern as CurrencyFeedUrl, with its own key and fallback. Any string
        /// is accepted; the setter does not check that it is a well-formed address.
        /// </summary>
        [Category("Adressen"), DefaultValue("https://ec.europa.eu/taxation_customs/vies/services/checkVatService"), Description("Adresse des VIES-Dienstes der EU zur Prüfung der UID-Nummer"), DisplayName("Adresse der UID-Prüfung")]
        public string VatCheckUrl
        {
            get
            {
                return this.mclsIniFileHandler.GetValue("VatCheckUrl", "https://ec.europa.eu/taxation_customs/vies/services/checkVatService").ToString();
            }
            set
            {
                this.mclsIniFileHandler.SetValue("VatCheckUrl", value);
            }
        }

        /// <summary>
        /// The fallback in the getter repeats the attribute default here too, so both places must
        /// change together.
        /// </summary>
        [Category("Adressen"), DefaultValue("https://nominatim.openstreetmap.org/search"), Description("Adresse des OpenStreetMap-Geocoders (Nominatim) für die Koordinaten der Adressen"), DisplayName("Adresse der Geokodierung")]
        public string GeocodingUrl
        {
            get
            {
                return this.mclsIniFileHandler.GetValue("GeocodingUrl", "https://nominatim.openstreetmap.org/search").ToString();
            }
            set
            {
                this.mclsIniFileHandler.SetValue("GeocodingUrl", value);
            }
        }


        /// <summary>
        /// The Today-view flags all go through CBoolean. This one falls back to true, so the legend
        /// shows unless it has been saved as off.
        /// </summary>
        [Category("Heute"), DefaultValue(true), Description("Anzeige in der Statistik im Heute Fenster"), DisplayName("Anzeige Legende")]
        public bool StatisticLegend
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("StatisticLegend", true));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("StatisticLegend", value);
            }
        }

        /// <summary>
        /// True is the fallback. The Description names the list shown instead when the flag is
        /// false.
        /// </summary>
        [Category("Heute"), DefaultValue(true), Description("Anzeige der offenen Fertigungsaufträge im Heute Fenster, wenn Nein, dann offene Angebote"), DisplayName("Heute Fertigungsaufträge")]
        public bool FormToday_ShowManufactoryOrders
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("FormToday_ShowManufactoryOrders", true));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("FormToday_ShowManufactoryOrders", value);
            }
        }

        /// <summary>
        /// It falls back to true, so the ordering described first in the Description applies when
        /// the key is missing.
        /// </summary>
        [Category("Heute"), DefaultValue(true), Description("Anzeige der offenen Aufträge nach Belegdatum, wenn Nein, dann Lieferdatum"), DisplayName("Heute offene Aufträge Sortierung")]
        public bool FormToday_OrdersOrderByDocDate
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("FormToday_OrdersOrderByDocDate", true));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("FormToday_OrdersOrderByDocDate", value);
            }
        }

        /// <summary>
        /// Off by default, so open bookings of every kind are listed unless this key is set.
        /// </summary>
        [Category("Heute"), DefaultValue(false), Description("Offene Buchungen: nur VK Belege anzeigen"), DisplayName("Nur VK Buchungen anzeigen")]
        public bool FormToday_ShowOnlySalesVouchers
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("FormToday_ShowOnlySalesVouchers", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("FormToday_ShowOnlySalesVouchers", value);
            }
        }


        /// <summary>
        /// The fallback 2 matches DefaultValue(2). The setter accepts any int, so a version number
        /// with no meaning elsewhere is stored just as given.
        /// </summary>
        [Category("Intrastat"), DefaultValue(2), Description("Version der Intrastat Meldung (ab 01.01.2022 wird Version 2 benötigt)"), DisplayName("Intrastat Version")]
        public int Intrastat_Version
        {
            get
            {
                return ZallaFen.DataHandler.CInt(this.mclsIniFileHandler.GetValue("Intrastat_Version", 2));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("Intrastat_Version", value);
            }
        }

        /// <summary>
        /// StringLength(150) is only metadata from DataAnnotations. The setter stores a longer path
        /// unchanged unless some validator reads the attribute.
        /// </summary>
        [Category("Intrastat"), DefaultValue(""), Description("Pfad für die Import Meldung"), DisplayName("Pfad Import Meldung"), StringLength(150)]
        public string Intrastat_PathForImport
        {
            get
            {
                return ZallaFen.DataHandler.CString(this.mclsIniFileHandler.GetValue("Intrastat_PathForImport", ""));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("Intrastat_PathForImport", value);
            }
        }

        /// <summary>
        /// StringLength(1) is likewise not enforced by the setter. The fallback ";" matches the
        /// attribute, and an empty or longer separator would be stored as given.
        /// </summary>
        [Category("Intrastat"), DefaultValue(";"), Description("Feldtrennzeichen bei Intrastatmeldung"), DisplayName("Intrastat Trennzeichen"), StringLength(1)]
        public string Intrastat_Seperator
        {
            get
            {
                return ZallaFen.DataHandler.CString(this.mclsIniFileHandler.GetValue("Intrastat_Seperator", ";"));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("Intrastat_Seperator", value);
            }
        }

        /// <summary>
        /// Off by default, so quantities are used without the stock conversions unless this key is
        /// set.
        /// </summary>
        [Category("Intrastat"), DefaultValue(false), Description("Mengenumrechnungen in der Intrastatmeldung verwenden (Lagerumrechnungen)"), DisplayName("Intrastat Umrechnungen")]
        public bool Intrastat_UseArticleMeasures
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("Intrastat_UseArticleMeasures", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("Intrastat_UseArticleMeasures", value);
            }
        }

        /// <summary>
        /// False, the fallback, selects the weight share named in the Description. True switches to
        /// the net weight field.
        /// </summary>
        [Category("Intrastat"), DefaultValue(false), Description("Feld Nettogewicht als Referenz für Intrastat verwenden (Bei Nein Gewichtsanteil)"), DisplayName("Intrastat Gewichtsfeld")]
        public bool Intrastat_UseNetWeight
        {
            get
            {
                return ZallaFen.DataHandler.CBoolean(this.mclsIniFileHandler.GetValue("Intrastat_UseNetWeight", false));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("Intrastat_UseNetWeight", value);
            }
        }

        /// <summary>
        /// This works like Intrastat_PathForImport, with its own key and the same 150-character
        /// metadata limit. The two paths may be equal, because nothing compares them.
        /// </summary>
        [Category("Intrastat"), DefaultValue(""), Description("Pfad für die Export Meldung"), DisplayName("Pfad Export Meldung"), StringLength(150)]
        public string Intrastat_PathForExport
        {
            get
            {
                return ZallaFen.DataHandler.CString(this.mclsIniFileHandler.GetValue("Intrastat_PathForExport", ""));
            }
            set
            {
                this.mclsIniFileHandler.SetValue("Intrastat_PathForExport", value);
            }
        }
    }
}
