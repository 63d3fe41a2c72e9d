/*
 * Exposes e-mail, address, article, document-wizard and program settings as typed properties, each
 * a thin pass-through to mclsIniFileHandler. A getter fetches the stored object under its key,
 * passing a fallback, and converts it with DataHandler.CBoolean, CInt or CDouble, or with ToString
 * for text. A setter hands the value back under the same key. The Category, DisplayName and
 * DefaultValue attributes let a PropertyGrid group, label and mark these settings. No property
 * holds state of its own or depends on another, so reads and writes can come in any order.
 */
using System;
using System.ComponentModel;
using ZallaFen;

namespace ZenlaVik
{
    // Settings the callers read and write that no other part of IniValues holds; each key is the property name.
    public partial class IniValues
    {
        /// <summary>
        /// Email_UseOutlook and Email_UseThunderbird are two independent flags. Nothing here stops
        /// both from being true at once, so any precedence between them is left to the code that
        /// reads them.
        /// </summary>
        [Category("eMail"), DisplayName("Outlook als Emailclient"), DefaultValue(false)]
        public bool Email_UseOutlook
        {
            // CBoolean turns whatever object the handler returns into a bool. The fallback is
            // passed as the bool false, the same value as the DefaultValue attribute above, so an
            // unset flag and the grid's default agree.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Email_UseOutlook", false)); }
            // The key written here must stay identical to the one read in the getter. If only one
            // of them changes, a saved value is written under one key and then looked up under
            // another.
            set { mclsIniFileHandler.SetValue("Email_UseOutlook", value); }
        }
        [Category("eMail"), DisplayName("Thunderbird als Emailclient"), DefaultValue(false)]
        public bool Email_UseThunderbird
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Email_UseThunderbird", false)); }
            set { mclsIniFileHandler.SetValue("Email_UseThunderbird", value); }
        }
        [Category("eMail"), DisplayName("Consolidate verwenden"), DefaultValue(false)]
        public bool Email_UseConsolidate
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Email_UseConsolidate", false)); }
            set { mclsIniFileHandler.SetValue("Email_UseConsolidate", value); }
        }
        /// <summary>
        /// This flag is stored under its own key, separate from Email_UseThunderbird, and nothing
        /// in this class makes one depend on the other.
        /// </summary>
        [Category("eMail"), DisplayName("Thunderbird Direkt"), DefaultValue(false)]
        public bool Email_ThunderbirdDirectSend
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Email_ThunderbirdDirectSend", false)); }
            set { mclsIniFileHandler.SetValue("Email_ThunderbirdDirectSend", value); }
        }
        [Category("eMail"), DisplayName("Outlook Lesebestätigung"), DefaultValue(false)]
        public bool Email_UseOutlookReadRequest
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Email_UseOutlookReadRequest", false)); }
            set { mclsIniFileHandler.SetValue("Email_UseOutlookReadRequest", value); }
        }
        /// <summary>
        /// Email_OutlookDisplayMail is one of only two settings here whose fallback is true. With
        /// nothing stored the getter returns true, and DefaultValue(true) keeps the grid from
        /// marking that value as changed.
        /// </summary>
        [Category("eMail"), DisplayName("Outlook Mail anzeigen"), DefaultValue(true)]
        public bool Email_OutlookDisplayMail
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Email_OutlookDisplayMail", true)); }
            set { mclsIniFileHandler.SetValue("Email_OutlookDisplayMail", value); }
        }
        /// <summary>
        /// Adress_AutoAssignFIBUID and Adress_NextFIBUID are read and written independently;
        /// nothing in this class consults one when the other is used.
        /// </summary>
        [Category("Adressen"), DisplayName("FIBU-Nr automatisch"), DefaultValue(false)]
        public bool Adress_AutoAssignFIBUID
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Adress_AutoAssignFIBUID", false)); }
            set { mclsIniFileHandler.SetValue("Adress_AutoAssignFIBUID", value); }
        }
        /// <summary>
        /// This is a counter, not a flag. The setter only stores the number it is given and nothing
        /// here advances it, so code that takes a number must store the following one itself. While
        /// nothing is stored, 0 is returned.
        /// </summary>
        [Category("Adressen"), DisplayName("Nächste FIBU-Nr"), DefaultValue(0)]
        public int Adress_NextFIBUID
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Adress_NextFIBUID", 0)); }
            set { mclsIniFileHandler.SetValue("Adress_NextFIBUID", value); }
        }
        /// <summary>
        /// Both payment-day settings fall back to 0, and neither CInt nor anything else here
        /// restricts the range of the stored number.
        /// </summary>
        [Category("Adressen"), DisplayName("Standard Zahlungsziel Tage"), DefaultValue(0)]
        public int Adress_DefaultPaymentDays
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Adress_DefaultPaymentDays", 0)); }
            set { mclsIniFileHandler.SetValue("Adress_DefaultPaymentDays", value); }
        }
        [Category("Adressen"), DisplayName("Standard Skonto Tage"), DefaultValue(0)]
        public int Adress_DefaultPaymentDiscountDays
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Adress_DefaultPaymentDiscountDays", 0)); }
            set { mclsIniFileHandler.SetValue("Adress_DefaultPaymentDiscountDays", value); }
        }
        /// <summary>
        /// This shares its DisplayName "Jahre Infocenter" with Article_InfoCenterYearsCount. Only
        /// the Category, Adressen versus Artikel, tells the two apart in a grid. Each has its own
        /// key and fallback of 3, so changing one leaves the other as it was.
        /// </summary>
        [Category("Adressen"), DisplayName("Jahre Infocenter"), DefaultValue(3)]
        public int Adress_InfoCenterYearsCount
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Adress_InfoCenterYearsCount", 3)); }
            set { mclsIniFileHandler.SetValue("Adress_InfoCenterYearsCount", value); }
        }
        [Category("Adressen"), DisplayName("Bezeichnung Vertreter"), DefaultValue("Vertreter")]
        public string Adress_Represenative_Description
        {
            // Text settings bypass DataHandler and call ToString on the returned object, so
            // whatever the handler gives back is turned into text. The key must be kept character
            // for character as written, because changing it stops previously saved text from being
            // read.
            get { return mclsIniFileHandler.GetValue("Adress_Represenative_Description", "Vertreter").ToString(); }
            set { mclsIniFileHandler.SetValue("Adress_Represenative_Description", value); }
        }
        [Category("Artikel"), DisplayName("Standard Lager"), DefaultValue(0)]
        public int ArticleDefaultIdStockroom
        {
            // ArticleDefaultIdStockroom returns 0 while nothing is stored, and nothing here checks
            // the number against existing stockrooms.
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("ArticleDefaultIdStockroom", 0)); }
            set { mclsIniFileHandler.SetValue("ArticleDefaultIdStockroom", value); }
        }
        [Category("Artikel"), DisplayName("Bezeichnung EAN"), DefaultValue("EAN")]
        public string ArticleEANText
        {
            get { return mclsIniFileHandler.GetValue("ArticleEANText", "EAN").ToString(); }
            set { mclsIniFileHandler.SetValue("ArticleEANText", value); }
        }
        /// <summary>
        /// The five free-field labels follow one pattern: keys ArticleFreeTextField1 to 5, each
        /// with a fallback of "freies Feld" plus the same digit. Another field would need its own
        /// property whose key, fallback and DefaultValue all match in the same way.
        /// </summary>
        [Category("Artikel"), DisplayName("Bezeichnung freies Feld1"), DefaultValue("freies Feld 1")]
        public string ArticleFreeTextField1
        {
            get { return mclsIniFileHandler.GetValue("ArticleFreeTextField1", "freies Feld 1").ToString(); }
            set { mclsIniFileHandler.SetValue("ArticleFreeTextField1", value); }
        }
        [Category("Artikel"), DisplayName("Bezeichnung freies Feld2"), DefaultValue("freies Feld 2")]
        public string ArticleFreeTextField2
        {
            get { return mclsIniFileHandler.GetValue("ArticleFreeTextField2", "freies Feld 2").ToString(); }
            set { mclsIniFileHandler.SetValue("ArticleFreeTextField2", value); }
        }
        [Category("Artikel"), DisplayName("Bezeichnung freies Feld3"), DefaultValue("freies Feld 3")]
        public string ArticleFreeTextField3
        {
            get { return mclsIniFileHandler.GetValue("ArticleFreeTextField3", "freies Feld 3").ToString(); }
            set { mclsIniFileHandler.SetValue("ArticleFreeTextField3", value); }
        }
        [Category("Artikel"), DisplayName("Bezeichnung freies Feld4"), DefaultValue("freies Feld 4")]
        public string ArticleFreeTextField4
        {
            get { return mclsIniFileHandler.GetValue("ArticleFreeTextField4", "freies Feld 4").ToString(); }
            set { mclsIniFileHandler.SetValue("ArticleFreeTextField4", value); }
        }
        [Category("Artikel"), DisplayName("Bezeichnung freies Feld5"), DefaultValue("freies Feld 5")]
        public string ArticleFreeTextField5
        {
            get { return mclsIniFileHandler.GetValue("ArticleFreeTextField5", "freies Feld 5").ToString(); }
            set { mclsIniFileHandler.SetValue("ArticleFreeTextField5", value); }
        }
        [Category("Artikel"), DisplayName("Standard Lagerführung"), DefaultValue(false)]
        public bool ArticleMustHaveStock
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ArticleMustHaveStock", false)); }
            set { mclsIniFileHandler.SetValue("ArticleMustHaveStock", value); }
        }
        [Category("Artikel"), DisplayName("Artikelsuche Lieferantenartikel"), DefaultValue(false)]
        public bool ArticleSearchArticleSuppliers
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ArticleSearchArticleSuppliers", false)); }
            set { mclsIniFileHandler.SetValue("ArticleSearchArticleSuppliers", value); }
        }
        /// <summary>
        /// ArticleSearchCount falls back to 500. No lower or upper bound is enforced in this class,
        /// so a stored 0 or a negative number reaches the caller as it is.
        /// </summary>
        [Category("Artikel"), DisplayName("Artikelsuche Anzahl"), DefaultValue(500)]
        public int ArticleSearchCount
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("ArticleSearchCount", 500)); }
            set { mclsIniFileHandler.SetValue("ArticleSearchCount", value); }
        }
        [Category("Artikel"), DisplayName("Artikelsuche ID markieren"), DefaultValue(false)]
        public bool ArticleSearchMarkID
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ArticleSearchMarkID", false)); }
            set { mclsIniFileHandler.SetValue("ArticleSearchMarkID", value); }
        }
        [Category("Artikel"), DisplayName("Artikelsuche Artikel mehrfach"), DefaultValue(false)]
        public bool ArticleSearch_UseOneArticleMultiple
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ArticleSearch_UseOneArticleMultiple", false)); }
            set { mclsIniFileHandler.SetValue("ArticleSearch_UseOneArticleMultiple", value); }
        }
        [Category("Artikel"), DisplayName("Artikelsuche nur verwendete"), DefaultValue(false)]
        public bool ArticleSearch_UseOnlyUsed
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ArticleSearch_UseOnlyUsed", false)); }
            set { mclsIniFileHandler.SetValue("ArticleSearch_UseOnlyUsed", value); }
        }
        /// <summary>
        /// This is the other setting with a true fallback, so leaving it unset makes the getter
        /// return true rather than false.
        /// </summary>
        [Category("Artikel"), DisplayName("Artikelsuche Stringteilung"), DefaultValue(true)]
        public bool ArticleSearch_UseSplitString
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ArticleSearch_UseSplitString", true)); }
            set { mclsIniFileHandler.SetValue("ArticleSearch_UseSplitString", value); }
        }
        [Category("Artikel"), DisplayName("Seriennummer als Objekt anlegen"), DefaultValue(false)]
        public bool ArticleSerialnumber_AddObject
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ArticleSerialnumber_AddObject", false)); }
            set { mclsIniFileHandler.SetValue("ArticleSerialnumber_AddObject", value); }
        }
        /// <summary>
        /// The fallback "Stk" and the DefaultValue attribute carry the same text. If one is edited,
        /// the other must change too, or the grid will mark the unset value as changed.
        /// </summary>
        [Category("Artikel"), DisplayName("Standard Einheit"), DefaultValue("Stk")]
        public string ArticleStandardMeasure
        {
            get { return mclsIniFileHandler.GetValue("ArticleStandardMeasure", "Stk").ToString(); }
            set { mclsIniFileHandler.SetValue("ArticleStandardMeasure", value); }
        }
        /// <summary>
        /// ArticleStandardPurchaseUnit, ArticleStandardSalesUnit and ArticleStandardVAT all fall
        /// back to 1 rather than 0. An unset value therefore reads as 1, and a stored 0 is a real
        /// setting that differs from the default.
        /// </summary>
        [Category("Artikel"), DisplayName("Standard Preiseinheit EK"), DefaultValue(1)]
        public int ArticleStandardPurchaseUnit
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("ArticleStandardPurchaseUnit", 1)); }
            set { mclsIniFileHandler.SetValue("ArticleStandardPurchaseUnit", value); }
        }
        [Category("Artikel"), DisplayName("Standard Preiseinheit VK"), DefaultValue(1)]
        public int ArticleStandardSalesUnit
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("ArticleStandardSalesUnit", 1)); }
            set { mclsIniFileHandler.SetValue("ArticleStandardSalesUnit", value); }
        }
        [Category("Artikel"), DisplayName("Standard MwSt"), DefaultValue(1)]
        public int ArticleStandardVAT
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("ArticleStandardVAT", 1)); }
            set { mclsIniFileHandler.SetValue("ArticleStandardVAT", value); }
        }
        [Category("Artikel"), DisplayName("Standard Artikeltyp"), DefaultValue(0)]
        public int Article_DefaultArticleType
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Article_DefaultArticleType", 0)); }
            set { mclsIniFileHandler.SetValue("Article_DefaultArticleType", value); }
        }
        [Category("Artikel"), DisplayName("Standard Einkaufskonto"), DefaultValue(0)]
        public int Article_DefaultPurchaseAccount
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Article_DefaultPurchaseAccount", 0)); }
            set { mclsIniFileHandler.SetValue("Article_DefaultPurchaseAccount", value); }
        }
        [Category("Artikel"), DisplayName("Standard Verkaufskonto"), DefaultValue(0)]
        public int Article_DefaultSalesAccount
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Article_DefaultSalesAccount", 0)); }
            set { mclsIniFileHandler.SetValue("Article_DefaultSalesAccount", value); }
        }
        /// <summary>
        /// This is the only double setting. Both the fallback and DefaultValue are written as 1.0
        /// so that the attribute holds a double. DefaultValue(1) would hold an int, which never
        /// equals the double 1.0, and the grid would then always show the value as changed.
        /// </summary>
        [Category("Artikel"), DisplayName("Standard Aufschlag VK"), DefaultValue(1.0)]
        public double Article_DefaultSalesSurcharge
        {
            get { return DataHandler.CDouble(mclsIniFileHandler.GetValue("Article_DefaultSalesSurcharge", 1.0)); }
            set { mclsIniFileHandler.SetValue("Article_DefaultSalesSurcharge", value); }
        }
        [Category("Artikel"), DisplayName("Artikelsuche Suchstring"), DefaultValue("")]
        public string Article_GlobalSearchString
        {
            get { return mclsIniFileHandler.GetValue("Article_GlobalSearchString", "").ToString(); }
            set { mclsIniFileHandler.SetValue("Article_GlobalSearchString", value); }
        }
        /// <summary>
        /// This is the article counterpart of Adress_InfoCenterYearsCount, with the same display
        /// name and fallback of 3 but a separate key.
        /// </summary>
        [Category("Artikel"), DisplayName("Jahre Infocenter"), DefaultValue(3)]
        public int Article_InfoCenterYearsCount
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Article_InfoCenterYearsCount", 3)); }
            set { mclsIniFileHandler.SetValue("Article_InfoCenterYearsCount", value); }
        }
        /// <summary>
        /// Like every flag here, this bool is only written when a caller sets it. Until then the
        /// getter returns the fallback false.
        /// </summary>
        [Category("Artikel"), DisplayName("Artikelsuche sortiert"), DefaultValue(false)]
        public bool Article_UseOrderBySearchResults
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Article_UseOrderBySearchResults", false)); }
            set { mclsIniFileHandler.SetValue("Article_UseOrderBySearchResults", value); }
        }
        /// <summary>
        /// DocsWizard_DefaultDaysBefore and DocsWizard_DefaultDaysAfter fall back to 30 and 0. With
        /// neither stored, the pair reads as 30 and 0, and neither is checked against the other.
        /// </summary>
        [Category("Belegerfassung"), DisplayName("Assistent Tage vorher"), DefaultValue(30)]
        public int DocsWizard_DefaultDaysBefore
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("DocsWizard_DefaultDaysBefore", 30)); }
            set { mclsIniFileHandler.SetValue("DocsWizard_DefaultDaysBefore", value); }
        }
        [Category("Belegerfassung"), DisplayName("Assistent Tage nachher"), DefaultValue(0)]
        public int DocsWizard_DefaultDaysAfter
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("DocsWizard_DefaultDaysAfter", 0)); }
            set { mclsIniFileHandler.SetValue("DocsWizard_DefaultDaysAfter", value); }
        }
        /// <summary>
        /// Program_StockUseAllCompanies is stored as a single flag; this class keeps no per-company
        /// value for it.
        /// </summary>
        [Category("Programm"), DisplayName("Lager aller Firmen"), DefaultValue(false)]
        public bool Program_StockUseAllCompanies
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Program_StockUseAllCompanies", false)); }
            set { mclsIniFileHandler.SetValue("Program_StockUseAllCompanies", value); }
        }
        /// <summary>
        /// SDMapPath is stored as plain text. Nothing here checks that the path exists or points to
        /// a program.
        /// </summary>
        [Category("Programm"), DisplayName("SDMap Programm"), DefaultValue("")]
        public string SDMapPath
        {
            get { return mclsIniFileHandler.GetValue("SDMapPath", "").ToString(); }
            set { mclsIniFileHandler.SetValue("SDMapPath", value); }
        }
        /// <summary>
        /// Adress_NextID falls back to 1, unlike Adress_NextFIBUID's 0, so the first number read
        /// from an empty store is 1. As with that counter, nothing here advances it after use.
        /// </summary>
        [Category("Adressen"), DisplayName("Nächste Adressnummer"), DefaultValue(1)]
        public int Adress_NextID
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("Adress_NextID", 1)); }
            set { mclsIniFileHandler.SetValue("Adress_NextID", value); }
        }
        /// <summary>
        /// This flag is read on its own; nothing in this class ties it to Adress_NextID or changes
        /// that counter when the flag is set.
        /// </summary>
        [Category("Adressen"), DisplayName("Adressnummer beim Kopieren vergeben"), DefaultValue(false)]
        public bool Adress_AutoAssignIDonCopy
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Adress_AutoAssignIDonCopy", false)); }
            set { mclsIniFileHandler.SetValue("Adress_AutoAssignIDonCopy", value); }
        }
        /// <summary>
        /// Adress_TaxIDMessage and Adress_Representative_FirstPage both fall back to false,
        /// matching their DefaultValue attributes.
        /// </summary>
        [Category("Adressen"), DisplayName("Hinweis fehlende UID"), DefaultValue(false)]
        public bool Adress_TaxIDMessage
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Adress_TaxIDMessage", false)); }
            set { mclsIniFileHandler.SetValue("Adress_TaxIDMessage", value); }
        }
        [Category("Adressen"), DisplayName("Vertreter auf erster Seite"), DefaultValue(false)]
        public bool Adress_Representative_FirstPage
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Adress_Representative_FirstPage", false)); }
            set { mclsIniFileHandler.SetValue("Adress_Representative_FirstPage", value); }
        }
    }
}
