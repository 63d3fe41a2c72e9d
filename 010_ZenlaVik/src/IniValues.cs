/*
 * Exposes program settings as typed properties over one IniFileHandler passed in at construction,
 * which every getter and setter shares. Each getter reads its key on every access, with no
 * caching, and hands GetValue a default next to the key. Most getters then convert the result
 * through DataHandler's CInt, CBoolean or CString; the rest call ToString directly. Each setter
 * passes the typed value straight to SetValue under the same key. The System.ComponentModel
 * attributes drive how a PropertyGrid shows the properties: the export group is hidden with
 * Browsable(false), while the address group is visible under "Adressen" with German display names.
 */
using ZallaFen;
using System;
using System.ComponentModel;

namespace ZenlaVik
{
    public partial class IniValues
    {
        /// <summary>
        /// Set only by the constructor and read by every property, so all instances built on the
        /// same handler see each other's writes through it.
        /// </summary>
        private ZallaFen.IniFileHandler mclsIniFileHandler;
        /// <summary>
        /// Created together with each IniValues instance.
        /// </summary>
        private ZallaFen.Encryption.SDEncryption clsCrypto = new ZallaFen.Encryption.SDEncryption();

        /// <summary>
        /// set private var to IniFileHandler for internal access
        /// </summary>
        /// <param name="clsX"></param>
        public IniValues(ZallaFen.IniFileHandler clsX)
        {
            // The handler is stored as given, with no check, so each property call depends on the
            // caller having supplied a usable handler before any getter or setter runs.
            mclsIniFileHandler = clsX;
        }

        #region EXPORT Finanzbuchhaltung

        #region Diverses
        /// <summary>
        /// Browsable(false) hides this from a PropertyGrid, so it can only be changed in code.
        /// DefaultValue(0) matches the 0 passed to GetValue below, so a grid would treat 0 as the
        /// unchanged state.
        /// </summary>
        [Category("Export_Fibu"), Browsable(false), DefaultValue(0)]
        public Int32 ExpFibu_DefaultFormat
        {
            // The default is passed as an Int32 and the result is converted by CInt, so the
            // property stays an Int32 whatever type the handler returns.
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("ExpFibu_DefaultFormat", 0)); }
            // Writes the Int32 as given; how it is turned into text in the file is up to the
            // handler.
            set { mclsIniFileHandler.SetValue("ExpFibu_DefaultFormat", value); }
        }

        /// <summary>
        /// DefaultValue(true) matches the true passed to GetValue below, unlike most other export
        /// entries, which carry no DefaultValue attribute.
        /// </summary>
        [Category("Export_Fibu"), Browsable(false), DefaultValue(true)]
        public Boolean ExpFibu_MarkInvoicesAsComplete
        {
            // Conversion through CBoolean means the stored text, not a bool object, is what the
            // handler has to read back for this to come out true or false.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ExpFibu_MarkInvoicesAsComplete", true)); }
            set { mclsIniFileHandler.SetValue("ExpFibu_MarkInvoicesAsComplete", value); }
        }
        #endregion

        #region Textfile
        /// <summary>
        /// No DefaultValue attribute is given, so a PropertyGrid cannot tell the GetValue default
        /// apart from a value the user entered.
        /// </summary>
        [Category("Export_Fibu"), Browsable(false)]
        public String ExpFibu_Textfile_Name
        {
            // The {AppPath} token in the default is returned literally, because nothing here
            // expands it; any code that opens the file must substitute the token itself. ToString
            // is called directly on the GetValue result rather than going through
            // DataHandler.CString.
            get { return mclsIniFileHandler.GetValue("ExpFibu_Textfile_Name", @"{AppPath}\FIBUEXPORT_FAKTURA.TXT").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_Name", value); }
        }


        [Category("Export_Fibu"), Browsable(false)]
        public String ExpFibu_FormatDecimalField
        {
            // Returned as a raw format string. If it is applied as a .NET custom numeric format,
            // 1234.5 becomes "1234.50" and 3 becomes "3.00".
            get { return mclsIniFileHandler.GetValue("ExpFibu_FormatDecimalField", "0.00").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_FormatDecimalField", value); }
        }

        [Category("Export_Fibu"), Browsable(false)]
        public String ExpFibu_FormatDateField
        {
            // "d" is the .NET standard short-date format when used with DateTime.ToString, so the
            // exported date text follows the current culture rather than a fixed pattern.
            get { return mclsIniFileHandler.GetValue("ExpFibu_FormatDateField", "d").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_FormatDateField", value); }
        }

        [Category("Export_Fibu"), Browsable(false)]
        public String ExpFibu_Textfile_FieldDelimiter
        {
            // A single semicolon is the default separator between exported fields; the property
            // returns the whole stored string, so a longer delimiter comes back unchanged.
            get { return mclsIniFileHandler.GetValue("ExpFibu_Textfile_FieldDelimiter", @";").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_FieldDelimiter", value); }
        }

        [Category("Export_Fibu"), Browsable(false)]
        public Boolean ExpFibu_Textfile_FirstLineContainsFields
        {
            // The default is the Int32 0 rather than false, so CBoolean is first handed a number.
            // The other flags in this group use a Boolean or the string "0" instead.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ExpFibu_Textfile_FirstLineContainsFields", 0)); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_FirstLineContainsFields", value); }
        }

        [Category("Export_Fibu"), Browsable(false)]
        public String ExpFibu_Textfile_Fields
        {
            // The default is one comma-separated string of seven field names. Splitting it and
            // matching the names to data is left to the caller, so the order in the stored text
            // defines the column order only if the caller keeps it.
            get { return mclsIniFileHandler.GetValue("ExpFibu_Textfile_Fields", @"DocText,IdDoc,DateOfVoucher,IdAdressForExport,NetAmount,VAT1,GrossAmount").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_Fields", value); }
        }

        [Category("Export_Fibu"), Browsable(false)]
        public String ExpFibu_Textfile_Text_Invoice
        {
            // Default label text for outgoing invoices; it is read back as plain text and used
            // wherever the caller puts the document-type text.
            get { return mclsIniFileHandler.GetValue("ExpFibu_Textfile_Text_Invoice", @"Ausgangsrechnung").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_Text_Invoice", value); }
        }

        [Category("Export_Fibu"), Browsable(false)]
        public String ExpFibu_Textfile_Text_CreditAdvice
        {
            // Same pattern as the invoice label, under its own key, with a credit-note default.
            get { return mclsIniFileHandler.GetValue("ExpFibu_Textfile_Text_CreditAdvice", @"Ausgangsgutschrift").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_Text_CreditAdvice", value); }
        }

        [Category("Export_Fibu"), Browsable(false)]
        public String ExpFibu_Textfile_Text_SupOrder
        {
            // Label for supplier orders, stored under its own key so it can differ from the
            // outgoing invoice text.
            get { return mclsIniFileHandler.GetValue("ExpFibu_Textfile_Text_SupOrder", @"Eingangsrechnung").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_Text_SupOrder", value); }
        }

        [Category("Export_Fibu"), Browsable(false)]
        public String ExpFibu_Textfile_Text_BackShipment
        {
            // Label for back shipments; like the three labels above, it has no DefaultValue
            // attribute.
            get { return mclsIniFileHandler.GetValue("ExpFibu_Textfile_Text_BackShipment", @"Eingangsgutschrift").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_Text_BackShipment", value); }
        }

        [Category("Export_Fibu"), Browsable(false)]
        public Boolean ExpFibu_Textfile_Invoice_NegateAmount
        {
            // The default is the string "0", and ToString is applied before CBoolean, so CBoolean
            // always receives text here rather than the object GetValue returned.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ExpFibu_Textfile_Invoice_NegateAmount", "0").ToString()); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_Invoice_NegateAmount", value); }
        }

        [Category("Export_Fibu"), Browsable(false)]
        public Boolean ExpFibu_Textfile_CreditAdvice_NegateAmount
        {
            // Same string-"0" pattern as the invoice negate flag, kept under a separate key so
            // credit notes can be negated on their own.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ExpFibu_Textfile_CreditAdvice_NegateAmount", "0").ToString()); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_CreditAdvice_NegateAmount", value); }
        }

        [Category("Export_Fibu"), Browsable(false)]
        public Boolean ExpFibu_Textfile_Use_SaveDialog
        {
            // Unlike the negate flags around it, this default is the Boolean false, so CBoolean
            // receives a bool-typed default on first read.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ExpFibu_Textfile_Use_SaveDialog", false)); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_Use_SaveDialog", value); }
        }

        [Category("Export_Fibu"), Browsable(false)]
        public Boolean ExpFibu_Textfile_SupOrder_NegateAmount
        {
            // Supplier orders follow the same string-default and ToString-then-CBoolean path as
            // the invoice negate flag.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ExpFibu_Textfile_SupOrder_NegateAmount", "0").ToString()); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_SupOrder_NegateAmount", value); }
        }

        [Category("Export_Fibu"), Browsable(false)]
        public Boolean ExpFibu_Textfile_BackShipment_NegateAmount
        {
            // The fourth negate flag. With it, each of the four document types configured by the
            // Text_ labels above can have its sign flipped independently.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ExpFibu_Textfile_BackShipment_NegateAmount", "0").ToString()); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_BackShipment_NegateAmount", value); }
        }


        [Category("Export_Fibu"), Browsable(false), Description("Pfad- und Dateiname fuer Uebergabedatei Kunden")]
        public String ExpFibu_Clientsfile_Name
        {
            // Same {AppPath} token convention as the booking export file name; the token comes
            // back literally and the caller must expand it.
            get { return mclsIniFileHandler.GetValue("ExpFibu_Clientsfile_Name", @"{AppPath}\FIBUEXPORT_KUNDEN.TXT").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Clientsfile_Name", value); }
        }

        [Category("Export_Fibu"), Browsable(false), Description("Feldauswahl fuer Uebergabedatei Kunden")]
        public String ExpFibu_Clientsfile_Fields
        {
            // The client field list defaults to the same seven names as the supplier list below,
            // but the two are stored under different keys and can diverge once set.
            get { return mclsIniFileHandler.GetValue("ExpFibu_Clientsfile_Fields", @"IdAdressForExport,CompanyName1,CompanyName2,Street,Zip,City,Country").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Clientsfile_Fields", value); }
        }

        [Category("Export_Fibu"), Browsable(false), Description("Pfad- und Dateiname fuer Uebergabedatei Lieferanten")]
        public String ExpFibu_Suppliersfile_Name
        {
            // Supplier export file path, defaulted with the same {AppPath} token convention.
            get { return mclsIniFileHandler.GetValue("ExpFibu_Suppliersfile_Name", @"{AppPath}\FIBUEXPORT_LIEFERANTEN.TXT").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Suppliersfile_Name", value); }
        }

        [Category("Export_Fibu"), Browsable(false), Description("Feldauswahl fuer Uebergabedatei Lieferanten")]
        public String ExpFibu_Suppliersfile_Fields
        {
            // Independent copy of the client field-list default; changing one key does not change
            // the other.
            get { return mclsIniFileHandler.GetValue("ExpFibu_Suppliersfile_Fields", @"IdAdressForExport,CompanyName1,CompanyName2,Street,Zip,City,Country").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Suppliersfile_Fields", value); }
        }
        #endregion

        #region RHV
        [Category("Export_Fibu"), Browsable(false), Description("Kostenstelle für Konten mit Kostenrechnung")]
        public String ExpFibu_Rhv_DefaultCostCentre
        {
            // The default here is the Int32 1, but the result goes through CString, so the
            // property is always text; the number only shows the type handed to GetValue.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("ExpFibu_Rhv_DefaultCostCentre", 1)); }
            // Writes the string as given, so a cost centre set here can hold non-numeric text even
            // though its default is a number.
            set { mclsIniFileHandler.SetValue("ExpFibu_Rhv_DefaultCostCentre", value); }
        }

        [Category("Export_Fibu"), Browsable(false), Description("Merkfeld für Mandantenpfad")]
        public String ExpFibu_Rhv_LastPath
        {
            // The default is a hard-coded absolute path. The Description marks this as a
            // remembered field, so a setter call is what replaces it after use.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("ExpFibu_Rhv_LastPath", @"C:\Programme\rhv Software\rhvFibu3\Daten\M999")); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Rhv_LastPath", value); }
        }

        [Category("Export_Fibu"), Browsable(false), Description("Merkfeld für Benutzer")]
        public String ExpFibu_Rhv_LastUser
        {
            // The default is the string "0", not a number, so callers comparing users get text; a
            // stored user id comes back in whatever form was written.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("ExpFibu_Rhv_LastUser", "0")); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Rhv_LastUser", value); }
        }

        #endregion
        /// <summary>
        /// Textfile_AdditionalFields
        /// </summary>
        [Category("Export_Fibu"), Browsable(false), Description("Zusatzfelder für Buchungsübergabe")]
        public String ExpFibu_Textfile_AdditionalFields
        {
            // Uses an empty-string default and direct ToString, so an unset key yields a string
            // the caller must treat as "no additional fields".
            get { return mclsIniFileHandler.GetValue("ExpFibu_Textfile_AdditionalFields", "").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Textfile_AdditionalFields", value); }
        }

        /// <summary>
        /// Supplierfile_AdditionalFields
        /// </summary>
        [Category("Export_Fibu"), Browsable(false), Description("Zusatzfelder für Übergabedatei Lieferanten")]
        public String ExpFibu_Supplierfile_AdditionalFields
        {
            // The key name uses the singular "Supplierfile", unlike ExpFibu_Suppliersfile_Name and
            // ExpFibu_Suppliersfile_Fields, so code reading it must use this exact spelling.
            get { return mclsIniFileHandler.GetValue("ExpFibu_Supplierfile_AdditionalFields", "").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Supplierfile_AdditionalFields", value); }
        }

        /// <summary>
        /// Clientsfile_AdditionalFields
        /// </summary>
        [Category("Export_Fibu"), Browsable(false), Description("Zusatzfelder für Übergabedatei Kunden")]
        public String ExpFibu_Clientsfile_AdditionalFields
        {
            // Client counterpart of the supplier additional fields, also with an empty default,
            // read through direct ToString.
            get { return mclsIniFileHandler.GetValue("ExpFibu_Clientsfile_AdditionalFields", "").ToString(); }
            set { mclsIniFileHandler.SetValue("ExpFibu_Clientsfile_AdditionalFields", value); }
        }

        #endregion

        #region Adressmodul
        /// <summary>
        /// Adress_DefaultCountry
        /// </summary>
        [Category("Adressen"), Description("Standard Land (bei Neuanlage)"), DisplayName("Standard Land"), DefaultValue(0)]
        public Int32 Adress_DefaultCountry
        {
            // Properties from here on have no Browsable(false), so they show in a PropertyGrid
            // under "Adressen" with their DisplayName. Each DefaultValue attribute repeats the
            // default passed to GetValue.
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Adress_DefaultCountry", 0)); }
            set { mclsIniFileHandler.SetValue("Adress_DefaultCountry", value); }
        }

        /// <summary>
        /// Adress_DefaultPaymentTerms
        /// </summary>
        [Category("Adressen"), Description("Standard Zahlungskondition (bei Neuanlage)"), DisplayName("Standard Zahlungskondition"), DefaultValue(0)]
        public Int32 Adress_DefaultPaymentTerms
        {
            // Stored as an Int32 through CInt. The setting holds a whole number that other code
            // must resolve; this class does not check that it exists.
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Adress_DefaultPaymentTerms", 0)); }
            set { mclsIniFileHandler.SetValue("Adress_DefaultPaymentTerms", value); }
        }

        /// <summary>
        /// Adress_DefaultPaymentTermsInvoice
        /// </summary>
        [Category("Adressen"), Description("Standard Zahlungskondition Rechnung"), DisplayName("Standard Zahlungskondition RG"), DefaultValue(0)]
        public Int32 Adress_DefaultPaymentTermsInvoice
        {
            // A separate key from Adress_DefaultPaymentTerms, so the invoice terms can be set
            // independently of the terms applied to new addresses.
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Adress_DefaultPaymentTermsInvoice", 0)); }
            set { mclsIniFileHandler.SetValue("Adress_DefaultPaymentTermsInvoice", value); }
        }

        /// <summary>
        /// Adress_DefaultAccount
        /// </summary>
        [Category("Adressen"), Description("Standard Konto (bei Neuanlage)"), DisplayName("Standard Konto"), DefaultValue(4020)]
        public Int32 Adress_DefaultAccount
        {
            // Both the attribute and the GetValue default are 4020, so the grid shows 4020 as the
            // unchanged value and its reset restores it.
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Adress_DefaultAccount", 4020)); }
            set { mclsIniFileHandler.SetValue("Adress_DefaultAccount", value); }
        }

        /// <summary>
        /// Adress_UseOrderBySearchResults
        /// </summary>
        [Category("Adressen"), Description("bei Suchfunktionen Gewichtung der Ergebnisse vornehmen"), DefaultValue(false), DisplayName("Adressensuche beste Ergebnisse")]
        public Boolean Adress_UseOrderBySearchResults
        {
            // A false default means search results come back unweighted until the key is set to
            // true.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Adress_UseOrderBySearchResults", false)); }
            set { mclsIniFileHandler.SetValue("Adress_UseOrderBySearchResults", value); }
        }

        /// <summary>
        /// Adress_DefaultCategorieInfoCenter
        /// </summary>
        [Category("Adressen"), Description("Startkategorie Adressen Infocenter"), DisplayName("Startkategorie Infocenter"), DefaultValue(17)]
        public Int32 Adress_DefaultCategorieInfoCenter
        {
            // Both the attribute and the read default are 17, so the two must be changed together
            // or the grid will mark the stored default as modified.
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Adress_DefaultCategorieInfoCenter", 17)); }
            set { mclsIniFileHandler.SetValue("Adress_DefaultCategorieInfoCenter", value); }
        }

        /// <summary>
        /// Adress_CategoriesInfoCenter
        /// </summary>
        [Category("Adressen"), Description("Kategorien im Adressen Infocenter"), DisplayName("Kategorien Infocenter"), DefaultValue("")]
        public String Adress_CategoriesInfoCenter
        {
            // Read through CString with an empty default, so callers get "" rather than null for
            // an unset key, provided CString passes "" through.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("Adress_CategoriesInfoCenter", "")); }
            set { mclsIniFileHandler.SetValue("Adress_CategoriesInfoCenter", value); }
        }

        /// <summary>
        /// AdressCompanyName1
        /// </summary>
        [Category("Adressen"), Description("Bezeichnung Name 1"), DisplayName("Bezeichnung Name 1"), DefaultValue("Name 1")]
        public String AdressCompanyName1
        {
            // Caption text for the first name field. Each label in this run defaults to the German
            // text also given in its DefaultValue, so a grid reset restores that caption.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("AdressCompanyName1", "Name 1")); }
            set { mclsIniFileHandler.SetValue("AdressCompanyName1", value); }
        }

        /// <summary>
        /// AdressCompanyName2
        /// </summary>
        [Category("Adressen"), Description("Bezeichnung Name 2"), DisplayName("Bezeichnung Name 2"), DefaultValue("Name 2")]
        public String AdressCompanyName2
        {
            // Caption for the second name field, following the same label pattern.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("AdressCompanyName2", "Name 2")); }
            set { mclsIniFileHandler.SetValue("AdressCompanyName2", value); }
        }

        /// <summary>
        /// AdressFax
        /// </summary>
        [Category("Adressen"), Description("Bezeichnung Fax"), DisplayName("Bezeichnung Fax"), DefaultValue("Fax")]
        public String AdressFax
        {
            // Caption shown for the fax field.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("AdressFax", "Fax")); }
            set { mclsIniFileHandler.SetValue("AdressFax", value); }
        }

        /// <summary>
        /// AdressFreeTextField1
        /// </summary>
        [Category("Adressen"), Description("Bezeichnung freies Feld 1"), DisplayName("Bezeichnung freies Feld1"), DefaultValue("freies Feld 1")]
        public String AdressFreeTextField1
        {
            // Captions for the five free text fields are five separate keys numbered 1 to 5. Each
            // defaults to its own numbered text, so all five can be renamed independently.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("AdressFreeTextField1", "freies Feld 1")); }
            set { mclsIniFileHandler.SetValue("AdressFreeTextField1", value); }
        }

        /// <summary>
        /// AdressFreeTextField2
        /// </summary>
        [Category("Adressen"), Description("Bezeichnung freies Feld 2"), DisplayName("Bezeichnung freies Feld2"), DefaultValue("freies Feld 2")]
        public String AdressFreeTextField2
        {
            // Second free-field caption, with the same pattern as the first.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("AdressFreeTextField2", "freies Feld 2")); }
            set { mclsIniFileHandler.SetValue("AdressFreeTextField2", value); }
        }

        /// <summary>
        /// AdressFreeTextField3
        /// </summary>
        [Category("Adressen"), Description("Bezeichnung freies Feld 3"), DisplayName("Bezeichnung freies Feld3"), DefaultValue("freies Feld 3")]
        public String AdressFreeTextField3
        {
            // Third free-field caption.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("AdressFreeTextField3", "freies Feld 3")); }
            set { mclsIniFileHandler.SetValue("AdressFreeTextField3", value); }
        }

        /// <summary>
        /// AdressFreeTextField4
        /// </summary>
        [Category("Adressen"), Description("Bezeichnung freies Feld 4"), DisplayName("Bezeichnung freies Feld4"), DefaultValue("freies Feld 4")]
        public String AdressFreeTextField4
        {
            // Fourth free-field caption.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("AdressFreeTextField4", "freies Feld 4")); }
            set { mclsIniFileHandler.SetValue("AdressFreeTextField4", value); }
        }

        /// <summary>
        /// AdressFreeTextField5
        /// </summary>
        [Category("Adressen"), Description("Bezeichnung freies Feld 5"), DisplayName("Bezeichnung freies Feld5"), DefaultValue("freies Feld 5")]
        public String AdressFreeTextField5
        {
            // Fifth and last free-field caption in the numbered series.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("AdressFreeTextField5", "freies Feld 5")); }
            set { mclsIniFileHandler.SetValue("AdressFreeTextField5", value); }
        }

        /// <summary>
        /// AdressAutoOutlookSync
        /// </summary>
        [Category("Adressen"), Description("Automatische Synchronisierung mit Outlook beim Speichern"), DisplayName("Outlook Sync automatisch"), DefaultValue(false)]
        public Boolean AdressAutoOutlookSync
        {
            // Defaults to false, so saving an address triggers no Outlook sync until this key is
            // set to true.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("AdressAutoOutlookSync", false)); }
            set { mclsIniFileHandler.SetValue("AdressAutoOutlookSync", value); }
        }

        /// <summary>
        /// AdressAutoLoadGeoCoordinates
        /// </summary>
        [Category("Adressen"), Description("Automatisches Laden der Geodaten beim Speichern (nur mit CRM Modul)"), DisplayName("Geodaten automatisch laden"), DefaultValue(false)]
        public Boolean AdressAutoLoadGeoCoordinates
        {
            // Also false by default. The Description ties this to the CRM module, but nothing here
            // checks whether that module is present.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("AdressAutoLoadGeoCoordinates", false)); }
            set { mclsIniFileHandler.SetValue("AdressAutoLoadGeoCoordinates", value); }
        }


        /// <summary>
        /// Adress_TabDescriptionCategory
        /// </summary>
        [Category("Adressen"), Description("Bezeichnung für die Seite Kategorie"), DisplayName("Bezeichnung Tabseite Kategorie"), DefaultValue("Kategorie")]
        public String Adress_TabDescriptionCategory
        {
            // Caption for the category tab page, read through CString like the other labels.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("Adress_TabDescriptionCategory", "Kategorie")); }
            set { mclsIniFileHandler.SetValue("Adress_TabDescriptionCategory", value); }
        }

        /// <summary>
        /// Adress_DescriptionCategory
        /// </summary>
        [Category("Adressen"), Description("Bezeichnung für die Adresskategorie"), DisplayName("Bezeichnung Adresskategorie"), DefaultValue("Adresse")]
        public String Adress_DescriptionCategory
        {
            // Caption for the address category, separate from the tab caption above.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("Adress_DescriptionCategory", "Adresse")); }
            set { mclsIniFileHandler.SetValue("Adress_DescriptionCategory", value); }
        }


        /// <summary>
        /// Adress_DescriptionFreeCategory
        /// </summary>
        [Category("Adressen"), Description("Bezeichnung für die freie Adresskategorie"), DisplayName("Bezeichnung freie Kategorie"), DefaultValue("freie Kategorie")]
        public String Adress_DescriptionFreeCategory
        {
            // Caption for the free category, with the same label pattern and a matching
            // DefaultValue.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("Adress_DescriptionFreeCategory", "freie Kategorie")); }
            set { mclsIniFileHandler.SetValue("Adress_DescriptionFreeCategory", value); }
        }

        /// <summary>
        /// AdressSearch_ShowPhone1
        /// </summary>
        [Category("Adressen"), Description("Anzeige der Telefonnummer in der Adresssuche"), DisplayName("Adressensuche Telefon"), DefaultValue(false)]
        public Boolean AdressSearch_ShowPhone1
        {
            // One of three independent display flags for the address search, together with
            // AdressSearch_ShowPhone2 and AdressSearch_Email, each defaulting to false.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("AdressSearch_ShowPhone1", false)); }
            set { mclsIniFileHandler.SetValue("AdressSearch_ShowPhone1", value); }
        }


        /// <summary>
        /// Adress_MakeBitmapOnPrintButton
        /// </summary>
        [Category("Adressen"), Description("Bilderstellung (Screenshot der aktuellen Adresse), wenn Druckbutton aktiviert und betätigt wird"), DefaultValue(false), DisplayName("Screenshot bei Druckbutton")]
        public Boolean Adress_MakeBitmapOnPrintButton
        {
            // Off by default; the Description says a screenshot is taken only when the print
            // button is enabled and pressed.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Adress_MakeBitmapOnPrintButton", false)); }
            set { mclsIniFileHandler.SetValue("Adress_MakeBitmapOnPrintButton", value); }
        }

        /// <summary>
        /// AdressSearch_ShowPhone2
        /// </summary>
        [Category("Adressen"), Description("Anzeige der Telefonnummer 2 in der Adresssuche"), DefaultValue(false), DisplayName("Adressensuche Telefon 2")]
        public Boolean AdressSearch_ShowPhone2
        {
            // Second phone column in the search result, with its own key and default.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("AdressSearch_ShowPhone2", false)); }
            set { mclsIniFileHandler.SetValue("AdressSearch_ShowPhone2", value); }
        }

        /// <summary>
        /// AdressSearch_Email
        /// </summary>
        [Category("Adressen"), Description("Anzeige der Email Adresse in der Adresssuche"), DefaultValue(false), DisplayName("Adressensuche Email")]
        public Boolean AdressSearch_Email
        {
            // The email column flag; unlike its siblings, the key has no "Show" in its name.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("AdressSearch_Email", false)); }
            set { mclsIniFileHandler.SetValue("AdressSearch_Email", value); }
        }

        /// <summary>
        /// AdressDefaultOutlookSyncAccount
        /// </summary>
        [Category("Adressen"), Description("Standard Outlook Exchange Account für Synchronisation mit Outlook"), DefaultValue(""), DisplayName("Outlook Sync Account Adresse")]
        public String AdressDefaultOutlookSyncAccount
        {
            // An empty default leaves the account unspecified; callers must treat "" as "no
            // account set".
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("AdressDefaultOutlookSyncAccount", "")); }
            set { mclsIniFileHandler.SetValue("AdressDefaultOutlookSyncAccount", value); }
        }

        /// <summary>
        /// AdressDefaultOutlookSyncFolder
        /// </summary>
        [Category("Adressen"), Description("Standard Outlook Exchange Ordnername für Synchronisation mit Outlook"), DefaultValue(""), DisplayName("Outlook Sync Folder Adresse")]
        public String AdressDefaultOutlookSyncFolder
        {
            // Folder name counterpart to the sync account, also defaulting to an empty string.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("AdressDefaultOutlookSyncFolder", "")); }
            set { mclsIniFileHandler.SetValue("AdressDefaultOutlookSyncFolder", value); }
        }

        /// <summary>
        /// AdressSearch_UseSplitString
        /// </summary>
        [Category("Adressen"), Description("Verwendung der Stringzerlegung in der Adressensuche (Google Suche)"), DefaultValue(true), DisplayName("Adressensuche Stringteilung")]
        public Boolean AdressSearch_UseSplitString
        {
            // One of the few address flags that default to true, so search terms are split unless
            // the key is explicitly set to false.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("AdressSearch_UseSplitString", true)); }
            set { mclsIniFileHandler.SetValue("AdressSearch_UseSplitString", value); }
        }


        /// <summary>
        /// Adress_DefaultIsClient
        /// </summary>
        [Category("Adressen"), Description("Vorgabewert: Ist Kunde (bei Neuanlage)"), DefaultValue(true), DisplayName("Standard IstKunde")]
        public Boolean Adress_DefaultIsClient
        {
            // Defaults to true while Adress_DefaultIsSupplier defaults to false, so a new address
            // starts as a client only.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Adress_DefaultIsClient", true)); }
            set { mclsIniFileHandler.SetValue("Adress_DefaultIsClient", value); }
        }

        /// <summary>
        /// Adress_DefaultIsSupplier
        /// </summary>
        [Category("Adressen"), Description("Vorgabewert: Ist Lieferant (bei Neuanlage)"), DefaultValue(false), DisplayName("Standard IstLieferant")]
        public Boolean Adress_DefaultIsSupplier
        {
            // Independent of the client flag, so both can be set to true and a new address then
            // starts as client and supplier.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Adress_DefaultIsSupplier", false)); }
            set { mclsIniFileHandler.SetValue("Adress_DefaultIsSupplier", value); }
        }

        /// <summary>
        /// Adress_DefaultPaymentDiscount
        /// </summary>
        [Category("Adressen"), Description("Vorgabewert: Skonto% (bei Neuanlage)"), DefaultValue(0), DisplayName("Standard Skonto%")]
        public Int32 Adress_DefaultPaymentDiscount
        {
            // Held as an Int32 through CInt, so this discount percentage can only be a whole
            // number, with a default of 0.
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Adress_DefaultPaymentDiscount", 0)); }
            // Writes the Int32 as given; a fractional percentage cannot be passed through this
            // setter.
            set { mclsIniFileHandler.SetValue("Adress_DefaultPaymentDiscount", value); }
        }
        #endregion
    }

}
