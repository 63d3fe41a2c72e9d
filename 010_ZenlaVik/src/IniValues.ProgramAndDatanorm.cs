/*
 * Exposes Intrastat, Datanorm, purchase, sales and general program settings as typed properties
 * (bool, int, string, float, double) on the partial IniValues class. The settings store behind the
 * shared mclsIniFileHandler field is the only backing state. Every getter goes back to GetValue on
 * each read, and every setter hands its value straight to SetValue, so no property keeps a copy.
 * In this file each key string is the property name. The System.ComponentModel attributes only
 * shape how a property grid groups, labels and hides the settings; they do not change what is read
 * or written. The file's one dependency outside the handler is AppSettings.AppPath, which the
 * licence-folder fallback reads on every get.
 */
using System;

namespace ZenlaVik
{
    public partial class IniValues
    {
        /// <summary>
        /// Every property in this class follows one pattern. The getter reads the key through
        /// mclsIniFileHandler.GetValue and passes a fallback for when nothing is stored. The result
        /// is then converted by a ZallaFen.DataHandler helper into the property type. The setter
        /// writes the same key back. The key string must stay identical in getter and setter. If
        /// the key text changes, values already stored under the old key are no longer read, and
        /// the fallback comes back. The DefaultValue attribute is used only by the property grid,
        /// to show whether a value differs from the default and to reset it. It does not feed the
        /// getter, so the attribute and the fallback literal have to be kept in step by hand.
        /// </summary>
        [System.ComponentModel.Category("Intrastat")]
        [System.ComponentModel.Description("Nur komplett erledigte Dokumente bei der Intrastat Meldung verwenden")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("nur komplett erledigte")]
        public Boolean Intrastat_OnlyCompleteProcessed { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("Intrastat_OnlyCompleteProcessed", false)); } set { mclsIniFileHandler.SetValue("Intrastat_OnlyCompleteProcessed", value); } }

        /// <summary>
        /// This is the Intrastat switch that falls back to true, so a store without this key reads
        /// as true. Because DefaultValue(true) equals that fallback, the grid shows an untouched
        /// setting as unmodified.
        /// </summary>
        [System.ComponentModel.Category("Intrastat")]
        [System.ComponentModel.Description("Lieferdatum/Leistungsdatum für die Intrastat Meldung verwenden")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.DisplayName("Leistungsdatum verwenden")]
        public Boolean Intrastat_UseDeliveryDate { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("Intrastat_UseDeliveryDate", true)); } set { mclsIniFileHandler.SetValue("Intrastat_UseDeliveryDate", value); } }

        /// <summary>
        /// Browsable(false) keeps this index out of the property grid, so only code reads and
        /// writes it. Its Category, Description and DisplayName attributes therefore have no
        /// visible effect. The fallback 0 comes back through CInt, and nothing here compares the
        /// index with the number of entries in any group box.
        /// </summary>
        [System.ComponentModel.Category("Datanorm")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Index für Groupbox beim Datanorm Import")]
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.DisplayName("Default Einstellung")]
        public int GrpDatanormImportSelectedIndex { get { return ZallaFen.DataHandler.CInt(mclsIniFileHandler.GetValue("GrpDatanormImportSelectedIndex", 0)); } set { mclsIniFileHandler.SetValue("GrpDatanormImportSelectedIndex", value); } }

        /// <summary>
        /// Per its description, true shows the article delete dialog during import. The fallback
        /// false means a store without the key reads as false, which hides the dialog.
        /// </summary>
        [System.ComponentModel.Category("Datanorm")]
        [System.ComponentModel.Description("Löschdialog von Artikeln beim Import anzeigen - Bei Ja wird der Dialog angezeigt, Bei Nein nicht")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Artikel Löschabfrage")]
        public Boolean DatanormUseDeleteDialog { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DatanormUseDeleteDialog", false)); } set { mclsIniFileHandler.SetValue("DatanormUseDeleteDialog", value); } }

        /// <summary>
        /// Resetting this entry in the property grid sets it to its DefaultValue through the
        /// setter. That writes false under the key explicitly, so after a reset the key exists in
        /// the store even though the value read back is unchanged.
        /// </summary>
        [System.ComponentModel.Category("Datanorm")]
        [System.ComponentModel.Description("nur Handelsartikel bei Export verwenden")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("nur Handelsartikel verwenden")]
        public Boolean DatanormUseOnlyMerchandiseArticles { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DatanormUseOnlyMerchandiseArticles", false)); } set { mclsIniFileHandler.SetValue("DatanormUseOnlyMerchandiseArticles", value); } }

        /// <summary>
        /// The fallback false and DefaultValue(false) agree, so import errors stay hidden until the
        /// key is stored as true.
        /// </summary>
        [System.ComponentModel.Category("Datanorm")]
        [System.ComponentModel.Description("Fehler beim DATANORM Import anzeigen")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Warnungen")]
        public Boolean ShowErrorsOnDATANORMImport { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("ShowErrorsOnDATANORMImport", false)); } set { mclsIniFileHandler.SetValue("ShowErrorsOnDATANORMImport", value); } }

        /// <summary>
        /// A read converts the stored object with CBoolean. Whatever form the handler keeps the
        /// value in, callers always receive a plain bool, with false when the key is absent.
        /// </summary>
        [System.ComponentModel.Category("Datanorm")]
        [System.ComponentModel.Description("Bei Nettopreisen auch Listenpreis setzen")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Listenpreis setzen bei Nettopreis")]
        public Boolean SetListPriceOnNetPriceDATANORM { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("SetListPriceOnNetPriceDATANORM", false)); } set { mclsIniFileHandler.SetValue("SetListPriceOnNetPriceDATANORM", value); } }

        /// <summary>
        /// As the other Datanorm switches do, this one uses its property name as the key. Renaming
        /// the property without keeping the key text would leave an earlier stored value unread.
        /// </summary>
        [System.ComponentModel.Category("Datanorm")]
        [System.ComponentModel.Description("Feldinhalte bei Bedarf abschneiden")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Feld abschneiden")]
        public Boolean TruncateDATANORMRecords { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("TruncateDATANORMRecords", false)); } set { mclsIniFileHandler.SetValue("TruncateDATANORMRecords", value); } }

        /// <summary>
        /// This Datanorm switch falls back to true. On an empty store the description's overwrite
        /// of system texts with Datanorm texts is on, while the neighbouring Datanorm switches read
        /// as false.
        /// </summary>
        [System.ComponentModel.Category("Datanorm")]
        [System.ComponentModel.Description("Bei Update Artikeln die Texte im System mit den Datanorm Texten überschreiben")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.DisplayName("Texte überschreiben")]
        public Boolean UpdateTextsonDATANORMRecords { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("UpdateTextsonDATANORMRecords", true)); } set { mclsIniFileHandler.SetValue("UpdateTextsonDATANORMRecords", value); } }

        /// <summary>
        /// The fallback 30 is used when no count is stored. Nothing in this property limits the
        /// value, so zero or a negative stored number comes back from CInt as it is.
        /// </summary>
        [System.ComponentModel.Category("Einkaufsverwaltung")]
        [System.ComponentModel.Description("Anzahl der Belege, die im Einkauf zu Beginn geladen werden")]
        [System.ComponentModel.DefaultValue(30)]
        [System.ComponentModel.DisplayName("Anzahl Dokumente EK")]
        public int DocsCountPurchase { get { return ZallaFen.DataHandler.CInt(mclsIniFileHandler.GetValue("DocsCountPurchase", 30)); } set { mclsIniFileHandler.SetValue("DocsCountPurchase", value); } }

        /// <summary>
        /// The description defines the codes 1 = ID, 2 = document date and 3 = change date, with 1
        /// as the fallback. The getter does not check that range, so a stored 4 is returned as 4.
        /// </summary>
        [System.ComponentModel.Category("Einkaufsverwaltung")]
        [System.ComponentModel.Description("Anzeige der Dokumente nach ... (1=ID, 2=Dokumentendatum, 3=Änderungsdatum)")]
        [System.ComponentModel.DefaultValue(1)]
        [System.ComponentModel.DisplayName("EK Anzeige nach")]
        public int DocsPurchaseShowDocumentsByID { get { return ZallaFen.DataHandler.CInt(mclsIniFileHandler.GetValue("DocsPurchaseShowDocumentsByID", 1)); } set { mclsIniFileHandler.SetValue("DocsPurchaseShowDocumentsByID", value); } }

        /// <summary>
        /// bool here and Boolean elsewhere in this class name the same System.Boolean type. The
        /// mixed spelling changes nothing in conversion or storage.
        /// </summary>
        [System.ComponentModel.Category("Einkaufsverwaltung")]
        [System.ComponentModel.Description("Anzeige der freien Felder 1 und 2 in der Übersicht")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("EK Anzeige freie Felder")]
        public bool DocsPurchaseShowFreeFields { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsPurchaseShowFreeFields", false)); } set { mclsIniFileHandler.SetValue("DocsPurchaseShowFreeFields", value); } }

        /// <summary>
        /// This setting is hidden from the grid by Browsable(false) but is still persisted through
        /// the handler. Code that toggles the filter must write it through this property to keep it
        /// across runs.
        /// </summary>
        [System.ComponentModel.Category("Einkaufsverwaltung")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Nur eigene Dokumente in der Übersicht anzeigen")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Nur eigene Dokumente")]
        public Boolean DocsPurchase_ShowOnlyOwnDocs { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsPurchase_ShowOnlyOwnDocs", false)); } set { mclsIniFileHandler.SetValue("DocsPurchase_ShowOnlyOwnDocs", value); } }

        /// <summary>
        /// This uses the same pattern as the own-documents filter above with its own key. Both
        /// filters can be true at once, because the class keeps them independent.
        /// </summary>
        [System.ComponentModel.Category("Einkaufsverwaltung")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Nur offene Dokumente in der Übersicht anzeigen")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Nur offene Dokumente")]
        public Boolean DocsPurchase_ShowOnlyOpenDocs { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsPurchase_ShowOnlyOpenDocs", false)); } set { mclsIniFileHandler.SetValue("DocsPurchase_ShowOnlyOpenDocs", value); } }

        /// <summary>
        /// The fallback is true, so on an empty store the purchase overview is kept per client. The
        /// sales overview has a separate key, DocsSalesUseCompanies, so the two areas can differ.
        /// </summary>
        [System.ComponentModel.Category("Einkaufsverwaltung")]
        [System.ComponentModel.Description("Einkaufsübersicht pro Mandant getrennt")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.DisplayName("EK Verwaltung pro Mandant")]
        public bool DocsPurchaseUseCompanies { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsPurchaseUseCompanies", true)); } set { mclsIniFileHandler.SetValue("DocsPurchaseUseCompanies", value); } }

        /// <summary>
        /// This is the only string setting here that converts with ToString() instead of
        /// ZallaFen.DataHandler.CString. The conversion therefore relies on GetValue returning an
        /// object.
        /// </summary>
        [System.ComponentModel.Category("Einkaufsverwaltung")]
        [System.ComponentModel.Description("Bezeichnung Dokumenttyp Preisanfrage")]
        [System.ComponentModel.DefaultValue("Preisanfrage")]
        [System.ComponentModel.DisplayName("Bezeichnung Preisanfrage")]
        public String Docs_PurchasePriceRequestName { get { return mclsIniFileHandler.GetValue("Docs_PurchasePriceRequestName", "Preisanfrage").ToString(); } set { mclsIniFileHandler.SetValue("Docs_PurchasePriceRequestName", value); } }

        /// <summary>
        /// This falls back to true, which shows the last user. Storing false switches, per the
        /// description, to the assigned clerk. The sales overview reads its own key for the same
        /// choice.
        /// </summary>
        [System.ComponentModel.Category("Einkaufsverwaltung")]
        [System.ComponentModel.Description("Anzeige des letzten Benutzers in der Übersicht (bei Nein zugeordneter Sachbearbeiter)")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.DisplayName("EK Anzeige letzter Benutzer")]
        public bool DocsPurchaseShowLastUser { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsPurchaseShowLastUser", true)); } set { mclsIniFileHandler.SetValue("DocsPurchaseShowLastUser", value); } }

        /// <summary>
        /// Free status 1, 2 and 3 each have a separate key. Turning one on leaves the others at
        /// whatever they read, false by default.
        /// </summary>
        [System.ComponentModel.Category("Einkaufsverwaltung")]
        [System.ComponentModel.Description("Anzeige des freien Status 1 in der Übersicht")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("EK Anzeige freier Status 1")]
        public bool DocsPurchaseShowFreeStatus1 { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsPurchaseShowFreeStatus1", false)); } set { mclsIniFileHandler.SetValue("DocsPurchaseShowFreeStatus1", value); } }

        /// <summary>
        /// This has the same pattern as free status 1, under the key DocsPurchaseShowFreeStatus2.
        /// The sales overview's DocsSalesShowFreeStatus2 is independent of it.
        /// </summary>
        [System.ComponentModel.Category("Einkaufsverwaltung")]
        [System.ComponentModel.Description("Anzeige des freien Status 2 in der Übersicht")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("EK Anzeige freier Status 2")]
        public bool DocsPurchaseShowFreeStatus2 { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsPurchaseShowFreeStatus2", false)); } set { mclsIniFileHandler.SetValue("DocsPurchaseShowFreeStatus2", value); } }

        /// <summary>
        /// This is the third purchase status column flag. Like its two siblings it falls back to
        /// false, and it matches DefaultValue(false).
        /// </summary>
        [System.ComponentModel.Category("Einkaufsverwaltung")]
        [System.ComponentModel.Description("Anzeige des freien Status 3 in der Übersicht")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("EK Anzeige freier Status 3")]
        public bool DocsPurchaseShowFreeStatus3 { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsPurchaseShowFreeStatus3", false)); } set { mclsIniFileHandler.SetValue("DocsPurchaseShowFreeStatus3", value); } }

        /// <summary>
        /// The purchase and sales grids read different keys for the one-line mode, so setting this
        /// one leaves DocsSalesShowOnlyOneLine unchanged.
        /// </summary>
        [System.ComponentModel.Category("Einkaufsverwaltung")]
        [System.ComponentModel.Description("Nur eine Zeile im Grid")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Nur eine Zeile EK")]
        public bool DocsPurchaseShowOnlyOneLine { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsPurchaseShowOnlyOneLine", false)); } set { mclsIniFileHandler.SetValue("DocsPurchaseShowOnlyOneLine", value); } }

        /// <summary>
        /// This is the sales counterpart of the purchase one-line flag above. It shares the
        /// DisplayName stem but has its own key and fallback false.
        /// </summary>
        [System.ComponentModel.Category("Verkaufsverwaltung")]
        [System.ComponentModel.Description("Nur eine Zeile im Grid")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Nur eine Zeile VK")]
        public bool DocsSalesShowOnlyOneLine { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsSalesShowOnlyOneLine", false)); } set { mclsIniFileHandler.SetValue("DocsSalesShowOnlyOneLine", value); } }

        /// <summary>
        /// This falls back to 30, the same as the purchase count, but is stored separately. As
        /// there, no lower or upper bound is applied to what CInt returns.
        /// </summary>
        [System.ComponentModel.Category("Verkaufsverwaltung")]
        [System.ComponentModel.Description("Anzahl der Belege, die im Verkauf zu Beginn geladen werden")]
        [System.ComponentModel.DefaultValue(30)]
        [System.ComponentModel.DisplayName("Anzahl Dokumente VK")]
        public int DocsCountSale { get { return ZallaFen.DataHandler.CInt(mclsIniFileHandler.GetValue("DocsCountSale", 30)); } set { mclsIniFileHandler.SetValue("DocsCountSale", value); } }

        /// <summary>
        /// The key uses DocsSales_ where the purchase filter uses DocsPurchase_. Both carry the
        /// DisplayName "Nur eigene Dokumente" but never share a stored value.
        /// </summary>
        [System.ComponentModel.Category("Verkaufsverwaltung")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Nur eigene Dokumente in der Übersicht anzeigen")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Nur eigene Dokumente")]
        public Boolean DocsSales_ShowOnlyOwnDocs { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsSales_ShowOnlyOwnDocs", false)); } set { mclsIniFileHandler.SetValue("DocsSales_ShowOnlyOwnDocs", value); } }

        /// <summary>
        /// This is hidden from the grid like its purchase counterpart. Its fallback false and the
        /// open-documents filter are kept apart from the own-documents filter above.
        /// </summary>
        [System.ComponentModel.Category("Verkaufsverwaltung")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Description("Nur offene Dokumente in der Übersicht anzeigen")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Nur offene Dokumente")]
        public Boolean DocsSales_ShowOnlyOpenDocs { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsSales_ShowOnlyOpenDocs", false)); } set { mclsIniFileHandler.SetValue("DocsSales_ShowOnlyOpenDocs", value); } }

        /// <summary>
        /// The fallback is 0. This property only stores and returns the integer, so what a given
        /// value selects in the sales overview is decided by the code that reads it.
        /// </summary>
        [System.ComponentModel.Category("Verkaufsverwaltung")]
        [System.ComponentModel.Description("Zusätzlicher Dokumenttyp in der Übersicht")]
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.DisplayName("zusätzlicher Dokumenttyp in VK Übersicht")]
        public int AdditionalDocTypeSales { get { return ZallaFen.DataHandler.CInt(mclsIniFileHandler.GetValue("AdditionalDocTypeSales", 0)); } set { mclsIniFileHandler.SetValue("AdditionalDocTypeSales", value); } }

        /// <summary>
        /// This falls back to true, in step with DefaultValue(true). It is independent of
        /// DocsPurchaseUseCompanies.
        /// </summary>
        [System.ComponentModel.Category("Verkaufsverwaltung")]
        [System.ComponentModel.Description("Verkaufsübersicht pro Mandant getrennt")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.DisplayName("VK Verwaltung pro Mandant")]
        public bool DocsSalesUseCompanies { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsSalesUseCompanies", true)); } set { mclsIniFileHandler.SetValue("DocsSalesUseCompanies", value); } }

        /// <summary>
        /// It uses the same code set as the purchase setting (1, 2, 3) with fallback 1. It is
        /// stored under its own key, so purchase and sales can sort differently.
        /// </summary>
        [System.ComponentModel.Category("Verkaufsverwaltung")]
        [System.ComponentModel.Description("Anzeige der Dokumente nach ... (1=ID, 2=Dokumentendatum, 3=Änderungsdatum)")]
        [System.ComponentModel.DefaultValue(1)]
        [System.ComponentModel.DisplayName("VK Anzeige nach")]
        public int DocsSalesShowDocumentsByID { get { return ZallaFen.DataHandler.CInt(mclsIniFileHandler.GetValue("DocsSalesShowDocumentsByID", 1)); } set { mclsIniFileHandler.SetValue("DocsSalesShowDocumentsByID", value); } }

        /// <summary>
        /// True (the fallback) shows the last user and false shows the assigned clerk, per the
        /// description. It is stored apart from the purchase setting.
        /// </summary>
        [System.ComponentModel.Category("Verkaufsverwaltung")]
        [System.ComponentModel.Description("Anzeige des letzten Benutzers in der Übersicht (bei Nein zugeordneter Sachbearbeiter)")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.DisplayName("VK Anzeige letzter Benutzer")]
        public bool DocsSalesShowLastUser { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsSalesShowLastUser", true)); } set { mclsIniFileHandler.SetValue("DocsSalesShowLastUser", value); } }

        /// <summary>
        /// Each free status column has its own key. The sales flags do not mirror the purchase
        /// flags of the same number.
        /// </summary>
        [System.ComponentModel.Category("Verkaufsverwaltung")]
        [System.ComponentModel.Description("Anzeige des freien Status 1 in der Übersicht")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("VK Anzeige freier Status 1")]
        public bool DocsSalesShowFreeStatus1 { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsSalesShowFreeStatus1", false)); } set { mclsIniFileHandler.SetValue("DocsSalesShowFreeStatus1", value); } }

        /// <summary>
        /// This is the second sales status column flag and falls back to false. Setting it writes
        /// only DocsSalesShowFreeStatus2.
        /// </summary>
        [System.ComponentModel.Category("Verkaufsverwaltung")]
        [System.ComponentModel.Description("Anzeige des freien Status 2 in der Übersicht")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("VK Anzeige freier Status 2")]
        public bool DocsSalesShowFreeStatus2 { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsSalesShowFreeStatus2", false)); } set { mclsIniFileHandler.SetValue("DocsSalesShowFreeStatus2", value); } }

        /// <summary>
        /// This is the third sales status column flag, with fallback false matching its
        /// DefaultValue.
        /// </summary>
        [System.ComponentModel.Category("Verkaufsverwaltung")]
        [System.ComponentModel.Description("Anzeige des freien Status 3 in der Übersicht")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("VK Anzeige freier Status 3")]
        public bool DocsSalesShowFreeStatus3 { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsSalesShowFreeStatus3", false)); } set { mclsIniFileHandler.SetValue("DocsSalesShowFreeStatus3", value); } }

        /// <summary>
        /// One switch covers both free fields 1 and 2 in the sales overview. They cannot be shown
        /// one without the other through this setting.
        /// </summary>
        [System.ComponentModel.Category("Verkaufsverwaltung")]
        [System.ComponentModel.Description("Anzeige der freien Felder 1 und 2 in der Übersicht")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("VK Anzeige freie Felder")]
        public bool DocsSalesShowFreeFields { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsSalesShowFreeFields", false)); } set { mclsIniFileHandler.SetValue("DocsSalesShowFreeFields", value); } }

        /// <summary>
        /// CString converts whatever GetValue returns, and the fallback is "". StringLength(100) is
        /// a DataAnnotations attribute: the setter writes any length, so the limit applies only
        /// where a validator reads that attribute.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("OpenAI: Api Schlüssel für die Verwendung der Schnittstelle zu ChatGPT von OpenAI")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DisplayName("OpenAI Api Schlüssel")]
        [System.ComponentModel.DataAnnotations.StringLength(100)]
        public string OpenAI_ApiKey { get { return ZallaFen.DataHandler.CString(mclsIniFileHandler.GetValue("OpenAI_ApiKey", "")); } set { mclsIniFileHandler.SetValue("OpenAI_ApiKey", value); } }

        /// <summary>
        /// Unlike the API key, this string has no StringLength attribute. Nothing attached to this
        /// property limits its length.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("OpenAI: Api Organisation für die Verwendung der Schnittstelle zu ChatGPT von OpenAI")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DisplayName("OpenAI Api Organisation")]
        public string OpenAI_ApiOrganization { get { return ZallaFen.DataHandler.CString(mclsIniFileHandler.GetValue("OpenAI_ApiOrganization", "")); } set { mclsIniFileHandler.SetValue("OpenAI_ApiOrganization", value); } }

        /// <summary>
        /// This falls back to false, so on an empty store results are, per the description, not
        /// streamed until the key is stored as true.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("OpenAI: Ergebnisse werden gestreamt und sofort dargestellt")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("OpenAI Api Streaming")]
        public bool OpenAI_UseStreaming { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("OpenAI_UseStreaming", false)); } set { mclsIniFileHandler.SetValue("OpenAI_UseStreaming", value); } }

        /// <summary>
        /// This falls back to true, matching DefaultValue(true). An empty store therefore behaves
        /// as if window positions and sizes are to be remembered.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("Fensterpositionen und -grösse merken")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.DisplayName("Fensterpositionen")]
        public bool SaveWindowPositions { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("SaveWindowPositions", true)); } set { mclsIniFileHandler.SetValue("SaveWindowPositions", value); } }

        /// <summary>
        /// This is only a stored flag with fallback false. The property itself changes no process
        /// priority; code that reads it at start-up decides that.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("Programm mit hoher Priorität starten")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Programmpriorität")]
        public bool Programm_HighPriority { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("Programm_HighPriority", false)); } set { mclsIniFileHandler.SetValue("Programm_HighPriority", value); } }

        /// <summary>
        /// This is kept as a string with fallback "0" rather than as an int, so text such as "00"
        /// is stored and returned unchanged instead of being reduced to a number.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("TAPI Schnittstelle: Zeichen für die Amtswahl")]
        [System.ComponentModel.DefaultValue("0")]
        [System.ComponentModel.DisplayName("TAPI Amtswahl")]
        public string TelephoneTAPILeadingChars { get { return ZallaFen.DataHandler.CString(mclsIniFileHandler.GetValue("TelephoneTAPILeadingChars", "0")); } set { mclsIniFileHandler.SetValue("TelephoneTAPILeadingChars", value); } }

        /// <summary>
        /// This has no DisplayName, so a grid would show the property name, but Browsable(false)
        /// hides it anyway. The fallback 0 comes back through CInt unchecked.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("Parameter beim Öffnen (alle, bezahlt, offen)")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(0)]
        public int PaymentDefaultRadioGroupSelection { get { return ZallaFen.DataHandler.CInt(mclsIniFileHandler.GetValue("PaymentDefaultRadioGroupSelection", 0)); } set { mclsIniFileHandler.SetValue("PaymentDefaultRadioGroupSelection", value); } }

        /// <summary>
        /// The fallback 0 is returned when no group is stored. No check against the number of
        /// navigation groups happens here.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("Standardgruppe in der Navigationsleiste")]
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.DisplayName("Startgruppe Navigation")]
        public int NavBarStartingGroup { get { return ZallaFen.DataHandler.CInt(mclsIniFileHandler.GetValue("NavBarStartingGroup", 0)); } set { mclsIniFileHandler.SetValue("NavBarStartingGroup", value); } }

        /// <summary>
        /// This falls back to false. Per its description the flag is meant for troubleshooting, and
        /// it is listed in the grid like the other Programm settings.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("erweiterte Fehlerbehandlung einschalten (Ist nur für die Fehlersuche gedacht!)")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Fehlerbehandlung")]
        public bool AdvancedErrorMessages { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("AdvancedErrorMessages", false)); } set { mclsIniFileHandler.SetValue("AdvancedErrorMessages", value); } }

        /// <summary>
        /// StringLength(150) is declarative only: the setter writes longer paths unchanged, and the
        /// getter returns them through CString.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("Pfad zu der DalleRia Anwendung")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.DisplayName("Pfad DalleRia")]
        [System.ComponentModel.DataAnnotations.StringLength(150)]
        public string DalleRiaPath { get { return ZallaFen.DataHandler.CString(mclsIniFileHandler.GetValue("DalleRiaPath", "")); } set { mclsIniFileHandler.SetValue("DalleRiaPath", value); } }

        /// <summary>
        /// This falls back to "Tahoma", the same as its DefaultValue. The property stores any font
        /// name and does not check that the font exists.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("Standardschriftart der Anwendung")]
        [System.ComponentModel.DefaultValue("Tahoma")]
        [System.ComponentModel.DisplayName("Schriftart")]
        [System.ComponentModel.DataAnnotations.StringLength(50)]
        public string AppFontName { get { return ZallaFen.DataHandler.CString(mclsIniFileHandler.GetValue("AppFontName", "Tahoma")); } set { mclsIniFileHandler.SetValue("AppFontName", value); } }

        /// <summary>
        /// The fallback is passed as 8.25f and converted with CFloat, matching DefaultValue(8.25f).
        /// The 8 to 10 range in the description is advice only; a stored 20 reads back as 20.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("Standardschriftgröße der Anwendung - Größen zwischen 8 und 10 bringen das beste Ergebnis")]
        [System.ComponentModel.DefaultValue(8.25f)]
        [System.ComponentModel.DisplayName("Schriftgröße")]
        public float AppFontSize { get { return ZallaFen.DataHandler.CFloat(mclsIniFileHandler.GetValue("AppFontSize", 8.25f)); } set { mclsIniFileHandler.SetValue("AppFontSize", value); } }

        /// <summary>
        /// This falls back to true, so multiple logins are allowed on an empty store.
        /// DefaultValue(true) keeps the grid display in step.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("Useranmeldung mehrfach erlauben")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.DisplayName("Mehrfachanmeldung")]
        public bool UserLoginTypeMultiple { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("UserLoginTypeMultiple", true)); } set { mclsIniFileHandler.SetValue("UserLoginTypeMultiple", value); } }

        /// <summary>
        /// This falls back to true, matching DefaultValue(true). It is a plain stored flag that the
        /// window code reads.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("Jedes Formular/Fenster in der Taskleiste anzeigen")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.DisplayName("Taskleiste")]
        public bool ShowFormsInTaskbar { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("ShowFormsInTaskbar", true)); } set { mclsIniFileHandler.SetValue("ShowFormsInTaskbar", value); } }

        /// <summary>
        /// The description gives a range from 0 to 1. The fallback is passed as the int 1 and
        /// converted to double by CDouble, so an empty store reads 1.0. No clamping to the range
        /// happens here.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("Transparenz der Formulare in % (0 = volle Transparenz, 1 = keine Transparenz)")]
        [System.ComponentModel.DefaultValue(1)]
        [System.ComponentModel.DisplayName("Transparenz")]
        public double ShowFormsTransparancy { get { return ZallaFen.DataHandler.CDouble(mclsIniFileHandler.GetValue("ShowFormsTransparancy", 1)); } set { mclsIniFileHandler.SetValue("ShowFormsTransparancy", value); } }

        /// <summary>
        /// The attribute uses a regular string and the fallback a verbatim string, but both encode
        /// the same text, with two backslashes before Layout and before Statusvorlage.xml. For
        /// example, "\\\\Layout" and @"\\Layout" are both \\Layout.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("Pfad für die XML Datei, in welchem die freien Status für die Dokumente festgelegt wurden")]
        [System.ComponentModel.DefaultValue("\\\\Layout\\\\Statusvorlage.xml")]
        [System.ComponentModel.DisplayName("Statusvorlage")]
        [System.ComponentModel.DataAnnotations.StringLength(150)]
        public string PathForDocumentStatus { get { return ZallaFen.DataHandler.CString(mclsIniFileHandler.GetValue("PathForDocumentStatus", @"\\Layout\\Statusvorlage.xml")); } set { mclsIniFileHandler.SetValue("PathForDocumentStatus", value); } }

        /// <summary>
        /// This fallback is not a constant: on every read it is computed as
        /// ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) followed by "Lizenzen". It
        /// therefore follows the current AppSettings.AppPath, while DefaultValue holds the fixed
        /// text @"\\Lizenzen".
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("Pfad für die den Lizenzordner")]
        [System.ComponentModel.DefaultValue(@"\\Lizenzen")]
        [System.ComponentModel.DisplayName("Lizenzordner")]
        [System.ComponentModel.DataAnnotations.StringLength(150)]
        public string PathForLicences { get { return ZallaFen.DataHandler.CString(mclsIniFileHandler.GetValue("PathForLicences", ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) + @"Lizenzen")); } set { mclsIniFileHandler.SetValue("PathForLicences", value); } }

        /// <summary>
        /// This falls back to false, matching DefaultValue(false). Like every setting in this
        /// class, it is read fresh from the handler on each access.
        /// </summary>
        [System.ComponentModel.Category("Programm")]
        [System.ComponentModel.Description("Alternativen Iconsatz für die Darstellung im Programm verwenden")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.DisplayName("Alternativen Iconsatz")]
        public bool UseAlternateIcons { get { return ZallaFen.DataHandler.CBoolean(mclsIniFileHandler.GetValue("UseAlternateIcons", false)); } set { mclsIniFileHandler.SetValue("UseAlternateIcons", value); } }
    }
}
