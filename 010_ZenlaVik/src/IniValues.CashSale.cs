/*
 * Exposes the application's program, cash-sale, ÖNORM import, import/export, service-order and
 * bill-of-materials settings as typed properties over one ini handler, mclsIniFileHandler, so that
 * a PropertyGrid can list them grouped by Category with German labels. Each getter asks the
 * handler for its key, passing a fallback for when the key is absent, and converts the returned
 * object to the property's type, mostly through the DataHandler helpers. Each setter writes the
 * value straight back under the same key. The properties share only that handler, are independent
 * of one another and need no call order, but mclsIniFileHandler must be set before any of them is
 * used.
 */
using ZallaFen;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace ZenlaVik
{
    /// <summary>
    /// Class to handle all values from IniFile
    /// </summary>
    public partial class IniValues
    {
        /// <summary>
        /// Category, DisplayName and Description group and label the entry in a PropertyGrid.
        /// DefaultValue is what the grid compares against to show a value as changed and to reset
        /// it. The literal passed to GetValue is what the getter actually returns when the key is
        /// missing, so the two defaults have to be changed together. This holds for every property
        /// below.
        /// </summary>
        [Category("Programm"), Description("Datumswerte als Intervalle (Jahr, Quartal, Monat) darstellen"), DefaultValue(false), DisplayName("Cube Intervalle generieren")]
        public Boolean Cube_GenerateDateTimeIntervalls
        {
            get
            {
                // The key string, not the property name, identifies the ini entry. Renaming the
                // property keeps the stored value, while changing the string orphans values
                // already saved. DataHandler.CBoolean turns the object that GetValue returns into
                // the Boolean the property exposes.
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Cube_GenerateDateTimeIntervalls", false));
            }
            set
            {
                // The setter writes through immediately under the same key the getter reads. The
                // two strings must match exactly, or a saved value is never read back.
                mclsIniFileHandler.SetValue("Cube_GenerateDateTimeIntervalls", value);
            }
        }

        /// <summary>
        /// Only the flag is stored. The database restriction named in the description is not
        /// checked by this property, so the flag is kept and returned whatever server is in use.
        /// </summary>
        [Category("Programm"), Description("Texterkennung für die Volltextsuche verwenden (nur MS SQL Server oder MySql Server)"), DefaultValue(false), DisplayName("Volltext Erkennung")]
        public Boolean FileAttachments_UseTextAnalyzer
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("FileAttachments_UseTextAnalyzer", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("FileAttachments_UseTextAnalyzer", value);
            }
        }

        /// <summary>
        /// With no key in the ini, the fallback false makes the getter report this option as off,
        /// matching the DefaultValue attribute.
        /// </summary>
        [Category("Programm"), Description("Schwarz als Standardschriftfarbe für nicht aktivierte Felder verwenden"), DefaultValue(false), DisplayName("Schriftfarbe deaktivierte Felder")]
        public Boolean UseBlackColorAsDefaultDisabledFont
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("UseBlackColorAsDefaultDisabledFont", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("UseBlackColorAsDefaultDisabledFont", value);
            }
        }

        /// <summary>
        /// Same flag pattern as above: a missing key reads as false, and any write replaces the
        /// stored value at once.
        /// </summary>
        [Category("Programm"), Description("Kopieren für nicht aktivierte Felder erlauben"), DefaultValue(false), DisplayName("Kopieren in deaktivierten Feldern")]
        public Boolean AllowCopyInDisabledMode
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("AllowCopyInDisabledMode", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("AllowCopyInDisabledMode", value);
            }
        }

        /// <summary>
        /// Each get calls GetValue again and nothing is cached in this class, so a change written
        /// by another caller through the same handler shows up on the next read.
        /// </summary>
        [Category("Programm"), Description("Layout der Grids automatisch wiederherstellen"), DefaultValue(false), DisplayName("Grid Layout automatisch laden")]
        public Boolean ReloadGridLayoutAutomatically
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ReloadGridLayoutAutomatically", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("ReloadGridLayoutAutomatically", value);
            }
        }

        /// <summary>
        /// Browsable(false) hides this entry from a PropertyGrid, so only code can set it. The
        /// value is kept as a String, not a DateTime. The getter returns the stored text through
        /// CString, with an empty string when the key is absent, and any parsing into a date is
        /// left to whoever reads it.
        /// </summary>
        [Category("Programm"), Browsable(false), Description("Startdatum Testzeitraum"), DefaultValue("")]
        public String Program_DateInstalled
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("Program_DateInstalled", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("Program_DateInstalled", value);
            }
        }

        /// <summary>
        /// A plain on/off flag with fallback false. Its DefaultValue attribute is listed after
        /// DisplayName, which does not matter because attribute order has no effect.
        /// </summary>
        [Category("Programm"), Description("Rechtschreibüberprüfung verwenden"), DisplayName("Rechtschreibüberprüfung"), DefaultValue(false)]
        public Boolean Program_UseSpellChecking
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Program_UseSpellChecking", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("Program_UseSpellChecking", value);
            }
        }

        /// <summary>
        /// Stored independently of the UNC flag below, so both options can be on at the same time;
        /// this class does not reconcile them.
        /// </summary>
        [Category("Programm"), Description("Anhänge und externe Dateien automatisch im Anwendungsverzeichnis ablegen"), DefaultValue(false), DisplayName("Dateien im Anwendungsverzeichnis")]
        public Boolean Program_StoreFilesInAppDirectory
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Program_StoreFilesInAppDirectory", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("Program_StoreFilesInAppDirectory", value);
            }
        }

        [Category("Programm"), Description("Anhänge und externe Dateien, die verlinkt werden mittels UNC Pfad in der Datenbank ablegen"), DefaultValue(false), DisplayName("UNC Pfad externe Dateien")]
        public Boolean Program_UseUNCPathForAttachments
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Program_UseUNCPathForAttachments", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("Program_UseUNCPathForAttachments", value);
            }
        }

        /// <summary>
        /// Fallback false: a fresh ini without this key reports the option as off.
        /// </summary>
        [Category("Programm"), Description("ScreenShot Tool beim Start automatisch mitladen"), DefaultValue(false), DisplayName("ScreenShot")]
        public Boolean Program_StartSDScreenShoot
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Program_StartSDScreenShoot", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("Program_StartSDScreenShoot", value);
            }
        }

        [Category("Programm"), Description("A4 Seiteneinstellung beim Drucken übernehmen"), DefaultValue(false), DisplayName("Druckeinstellung")]
        public Boolean Program_PrintingUsePageSize
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Program_PrintingUsePageSize", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("Program_PrintingUsePageSize", value);
            }
        }

        /// <summary>
        /// Fallback false, like most flags in the Programm group; true appears only when it has
        /// been written explicitly.
        /// </summary>
        [Category("Programm"), Description("Nur DSGVO relevante Konstanten verwenden"), DisplayName("DSGVO Konstanten"), DefaultValue(false)]
        public Boolean Program_UseOnlyDSGVOConstants
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Program_UseOnlyDSGVOConstants", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("Program_UseOnlyDSGVOConstants", value);
            }
        }

        [Category("Programm"), Description("beim Standardlistendruck den Header neu zeichnen"), DefaultValue(false), DisplayName("Header beim Listendruck")]
        public Boolean Program_GridPrintingUseCustomHeader
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Program_GridPrintingUseCustomHeader", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("Program_GridPrintingUseCustomHeader", value);
            }
        }


        /// <summary>
        /// Defaults to an empty string, so a missing key yields "" rather than null. Nothing here
        /// checks that the id refers to an existing address.
        /// </summary>
        [Category("Barverkauf"), Description("Standard Adresse für Neuanlage Barverkauf"), DisplayName("Standard ID Adresse"), DefaultValue("")]
        public String CashSale_DefaultIdAdress
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("CashSale_DefaultIdAdress", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_DefaultIdAdress", value);
            }
        }

        /// <summary>
        /// StringLength(150) comes from DataAnnotations and takes effect only where something
        /// validates the object. The setter itself passes a longer path through unchanged. An empty
        /// result is the state the description treats as "no copy".
        /// </summary>
        [Category("Barverkauf"), Description("Pfad zum Speichern der PDF Kopie des Barverkaufs, Rechnung und Gutschrift (wenn leer, dann keine Kopie)"), DisplayName("PDF Speicher Pfad"), DefaultValue(""), StringLength(150)]
        public String CashSale_DefaultPDFPath
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("CashSale_DefaultPDFPath", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_DefaultPDFPath", value);
            }
        }

        /// <summary>
        /// Despite the "Default" in its name, this is an on/off switch with fallback false.
        /// </summary>
        [Category("Barverkauf"), Description("Die neue Barverkaufsmaske zur Bearbeitung verwenden"), DefaultValue(false), DisplayName("neue Barverkaufsmaske verwenden")]
        public Boolean CashSale_DefaultUserForm
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("CashSale_DefaultUserForm", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_DefaultUserForm", value);
            }
        }

        [Category("Barverkauf"), Description("Beim Druck des Barverkaufs Artikelpositionen als Einzelbons zusätzlich drucken"), DefaultValue(false), DisplayName("Einzelbons anfügen")]
        public Boolean CashSale_AddSingleReceipts
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("CashSale_AddSingleReceipts", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_AddSingleReceipts", value);
            }
        }

        /// <summary>
        /// The copy count is read through DataHandler.CInt with fallback 0. No bound is applied
        /// here, so a negative number stored in the ini comes back as written.
        /// </summary>
        [Category("Barverkauf"), Description("Anzahl der Kopien, die beim Barverkauf gedruckt werden sollen"), DefaultValue(0), DisplayName("Anzahl Kopien")]
        public Int32 CashSale_AdditionalCopies
        {
            get
            {
                return DataHandler.CInt(mclsIniFileHandler.GetValue("CashSale_AdditionalCopies", 0));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_AdditionalCopies", value);
            }
        }

        [Category("Barverkauf"), Description("Artikelzusammenstellung auf neuer Seite anfügen (nur bei Verwendung des Kassafensters)"), DefaultValue(false), DisplayName("Artikelzusammenstellung anfügen")]
        public Boolean CashSale_AddArticleDetails_NewPage
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("CashSale_AddArticleDetails_NewPage", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_AddArticleDetails_NewPage", value);
            }
        }

        /// <summary>
        /// The int literal 999 passed as the fallback goes through DataHandler.CFloat, so a missing
        /// key yields 999.0f. No upper bound is applied when setting a new limit.
        /// </summary>
        [Category("Barverkauf"), Description("maximale Menge für die Eingabe im Kassafenster"), DefaultValue(999), DisplayName("maximale Kassenmenge")]
        public float CashSale_DefaultMaxQuantity
        {
            get
            {
                return DataHandler.CFloat(mclsIniFileHandler.GetValue("CashSale_DefaultMaxQuantity", 999));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_DefaultMaxQuantity", value);
            }
        }


        /// <summary>
        /// This is a scaling factor, not a percentage. For example, 0.8 applied to a 250-pixel
        /// barcode gives 200 pixels, and 1.1 gives 275. The double fallback 0.8 is narrowed by
        /// DataHandler.CFloat to the nearest float.
        /// </summary>
        [Category("Barverkauf"), Description("Skalierung des generierten Barcodes (1 = 100%, 0.5 = 50%, 1.1 = 110%)"), DisplayName("RKSV Barcode Größe"), DefaultValue(0.8)]
        public float CashSale_RKSVSizeRatio
        {
            get
            {
                return DataHandler.CFloat(mclsIniFileHandler.GetValue("CashSale_RKSVSizeRatio", 0.8));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_RKSVSizeRatio", value);
            }
        }

        /// <summary>
        /// This is a float with fallback 9999.99. That value has six significant digits, which fits
        /// within a float's precision, so it still shows as 9999.99 when formatted to two decimals.
        /// </summary>
        [Category("Barverkauf"), Description("maximaler Einzelpreis für die Eingabe im Kassafenster"), DefaultValue(9999.99), DisplayName("maximaler Kassenpreis")]
        public float CashSale_DefaultMaxPrice
        {
            get
            {
                return DataHandler.CFloat(mclsIniFileHandler.GetValue("CashSale_DefaultMaxPrice", 9999.99));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_DefaultMaxPrice", value);
            }
        }

        /// <summary>
        /// This property and the three after it share one pattern: an Int32 account number read
        /// through DataHandler.CInt with fallback 0. A stored 0 cannot be told apart from a missing
        /// key. They differ only by payment type, shown in each description.
        /// </summary>
        [Category("Barverkauf"), Description("Standardkonto für Barverkauf (Bar)"), DefaultValue(0), DisplayName("Standard Konto Barverkauf")]
        public Int32 CashSale_DefaultAccount
        {
            get
            {
                return DataHandler.CInt(mclsIniFileHandler.GetValue("CashSale_DefaultAccount", 0));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_DefaultAccount", value);
            }
        }

        /// <summary>
        /// Card-payment account number; a missing key reads as 0, the same as the cash account's
        /// fallback.
        /// </summary>
        [Category("Barverkauf"), Description("Standardkonto für Barverkauf (Bankomat)"), DefaultValue(0), DisplayName("Standard Konto Bankomat")]
        public Int32 CashSale_DefaultAccountATM
        {
            get
            {
                return DataHandler.CInt(mclsIniFileHandler.GetValue("CashSale_DefaultAccountATM", 0));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_DefaultAccountATM", value);
            }
        }

        [Category("Barverkauf"), Description("Standardkonto für Barverkauf (Kreditkarte)"), DefaultValue(0), DisplayName("Standard Konto Kreditkarte")]
        public Int32 CashSale_DefaultAccountCreditCard
        {
            get
            {
                return DataHandler.CInt(mclsIniFileHandler.GetValue("CashSale_DefaultAccountCreditCard", 0));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_DefaultAccountCreditCard", value);
            }
        }

        /// <summary>
        /// Catch-all account for payment types other than cash, debit card and credit card;
        /// fallback 0.
        /// </summary>
        [Category("Barverkauf"), Description("Standardkonto für Barverkauf (Sonstige)"), DefaultValue(0), DisplayName("Standard Konto Sonstige")]
        public Int32 CashSale_DefaultAccountRest
        {
            get
            {
                return DataHandler.CInt(mclsIniFileHandler.GetValue("CashSale_DefaultAccountRest", 0));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_DefaultAccountRest", value);
            }
        }

        /// <summary>
        /// Unlike most flags here, this one defaults to true, so a missing key turns the option on.
        /// The DefaultValue attribute and the GetValue fallback both say true.
        /// </summary>
        [Category("Barverkauf"), Description("Standarddrucker in der Barverkaufsmaske verwenden (Bei Nein kommt Druckdialog)"), DefaultValue(true), DisplayName("Barverkauf Standarddrucker")]
        public Boolean CashSale_UseDefaultPrinter
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("CashSale_UseDefaultPrinter", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_UseDefaultPrinter", value);
            }
        }

        /// <summary>
        /// Fallback false: without a stored value, closing a cash sale reports no confirmation
        /// question as configured.
        /// </summary>
        [Category("Barverkauf"), Description("Sicherheitsabfrage beim Abschluß des Barverkaufs verwenden"), DefaultValue(false), DisplayName("Barverkauf Abschlußfrage")]
        public Boolean CashSale_UseSecurityQuestionOnTotal
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("CashSale_UseSecurityQuestionOnTotal", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_UseSecurityQuestionOnTotal", value);
            }
        }

        /// <summary>
        /// Another flag defaulting to true, both in the attribute and in the GetValue fallback.
        /// Writing false is the only way to switch it off.
        /// </summary>
        [Category("Barverkauf"), Description("Zahlungsfenster anzeigen (bei Nein wird alles auf Bar gebucht)"), DefaultValue(true), DisplayName("Barverkauf Zahlungsfenster")]
        public Boolean CashSale_UsePaymentForm
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("CashSale_UsePaymentForm", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_UsePaymentForm", value);
            }
        }

        /// <summary>
        /// Flag with fallback false, read on every get.
        /// </summary>
        [Category("Barverkauf"), Description("Standardwert um sofort in die Positionserfassung zu gehen"), DefaultValue(false), DisplayName("Barverkauf Positionserfassung")]
        public Boolean CashSale_DefaultEditNewPos
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("CashSale_DefaultEditNewPos", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_DefaultEditNewPos", value);
            }
        }

        /// <summary>
        /// Holds only the path to an FTP configuration file, not the FTP settings themselves. An
        /// empty string is returned when the key is unset, and StringLength(150) is not enforced by
        /// the setter.
        /// </summary>
        [Category("Barverkauf"), Description("Pfad zum FTP Einstellungsdatei für das Lesen der Rückgabebons eines Tomra Pfandautomaten"), DisplayName("Pfand FTP Tomra Config Datei"), DefaultValue(""), StringLength(150)]
        public String CashSale_FTPTomraConfigFile
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("CashSale_FTPTomraConfigFile", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_FTPTomraConfigFile", value);
            }
        }

        /// <summary>
        /// Defaults to true, so VAT calculation for imported deposit articles is on unless false
        /// has been written.
        /// </summary>
        [Category("Barverkauf"), Description("Mehrwertsteuer bei Artikeln im Tomra Pfandautomaten Import berechnen"), DefaultValue(true), DisplayName("Tomra Mehrwertsteuer berechnen")]
        public Boolean CashSale_RecalcTomraArticlesVat
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("CashSale_RecalcTomraArticlesVat", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("CashSale_RecalcTomraArticlesVat", value);
            }
        }

        /// <summary>
        /// ÖNORM import options. This flag defaults to false, and the two surcharge values below
        /// are kept separately for material and wages.
        /// </summary>
        [Category("OENORM"), Description("Verkaufspreise beim Import eines Leistungsverzeichnis setzen"), DefaultValue(false), DisplayName("Import Verkaufspreis")]
        public Boolean OENORM_SetSalesPrice
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("OENORM_SetSalesPrice", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("OENORM_SetSalesPrice", value);
            }
        }

        /// <summary>
        /// The surcharge is a Double read through DataHandler.CDouble with fallback 0, so a missing
        /// key yields 0.0. The number is stored exactly as entered; no scaling happens here.
        /// </summary>
        [Category("OENORM"), Description("Aufschlag auf den Einkaufspreis beim Import des Materialpreises"), DefaultValue(0), DisplayName("Import Aufschlag Material")]
        public Double OENORM_SurchargeMaterial
        {
            get
            {
                return DataHandler.CDouble(mclsIniFileHandler.GetValue("OENORM_SurchargeMaterial", 0));
            }
            set
            {
                mclsIniFileHandler.SetValue("OENORM_SurchargeMaterial", value);
            }
        }

        /// <summary>
        /// Same pattern as the material surcharge: Double, fallback 0, and written back unchanged.
        /// </summary>
        [Category("OENORM"), Description("Aufschlag auf den Einkaufspreis beim Import des Lohnpreises"), DefaultValue(0), DisplayName("Import Aufschlag Lohn")]
        public Double OENORM_SurchargeSalary
        {
            get
            {
                return DataHandler.CDouble(mclsIniFileHandler.GetValue("OENORM_SurchargeSalary", 0));
            }
            set
            {
                mclsIniFileHandler.SetValue("OENORM_SurchargeSalary", value);
            }
        }

        /// <summary>
        /// Path to an FTP configuration file for the XML document import. It returns "" when unset
        /// and, like the other paths, is not length-checked by the setter.
        /// </summary>
        [Category("Import Export"), Description("Pfad zum FTP Einstellungsdatei für den Import von XML Belege Dateien"), DisplayName("XML Belegsimport FTP Config Datei"), DefaultValue(""), StringLength(150)]
        public String ImportFTPXmlDocsConfigFile
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("ImportFTPXmlDocsConfigFile", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("ImportFTPXmlDocsConfigFile", value);
            }
        }

        /// <summary>
        /// Polling interval in minutes, with fallback 30. Unlike its neighbours, it converts with
        /// Convert.ToUInt16 rather than a DataHandler helper.
        /// </summary>
        [Category("Import Export"), Description("Alle x Minuten nach neuer Belegen abfragen"), DefaultValue(30), DisplayName("FTP Prüfintervall")]
        public Int32 ImportFTPLookUp_Interval
        {
            get
            {
                // Convert.ToUInt16 limits the stored value to 0 through 65535. A negative or
                // larger number in the ini makes the getter throw OverflowException, and text that
                // is not a number throws FormatException, instead of falling back to 30. The
                // ushort result widens to Int32 implicitly.
                return Convert.ToUInt16(mclsIniFileHandler.GetValue("ImportFTPLookUp_Interval", 30));
            }
            set
            {
                // The same conversion runs before writing, so setting -5 or 70000 throws
                // OverflowException and leaves the ini unchanged.
                mclsIniFileHandler.SetValue("ImportFTPLookUp_Interval", Convert.ToUInt16(value));
            }
        }

        /// <summary>
        /// StringLength(1) describes a single-character separator, but the setter stores whatever
        /// string it is given. The fallback is ";".
        /// </summary>
        [Category("Import Export"), Description("Feldtrennzeichen bei Textdateien (*.txt)"), DefaultValue(";"), DisplayName("Trenner bei Textdatei"), StringLength(1)]
        public String ExportGridSeperator
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("ExportGridSeperator", ";"));
            }
            set
            {
                mclsIniFileHandler.SetValue("ExportGridSeperator", value);
            }
        }

        /// <summary>
        /// This flag and the next two default to true in both places, so an ini without the keys
        /// keeps the file's document number and overwrites existing articles and addresses.
        /// </summary>
        [Category("Import Export"), Description("XML Import Orginal Dokumentnummer der XML Datei verwenden"), DisplayName("XML Import Dokumentnummer"), DefaultValue(true)]
        public Boolean ImportXmlUseDocNumber
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ImportXmlUseDocNumber", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("ImportXmlUseDocNumber", value);
            }
        }

        [Category("Import Export"), Description("Artikel beim Import überschreiben (neue Artikel werden trotzdem angelegt)"), DefaultValue(true), DisplayName("XML Import Artikel")]
        public Boolean ImportXmlEditArticles
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ImportXmlEditArticles", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("ImportXmlEditArticles", value);
            }
        }

        [Category("Import Export"), Description("Adressen beim Import überschreiben (neue Adressen werden trotzdem angelegt)"), DefaultValue(true), DisplayName("XML Import Adressen")]
        public Boolean ImportXmlEditAdress
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ImportXmlEditAdress", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("ImportXmlEditAdress", value);
            }
        }

        /// <summary>
        /// Defaults to true, so an appointment is proposed unless false has been stored.
        /// </summary>
        [Category("Kundendienstauftrag"), Description("Automatisch Termin vorschlagen"), DefaultValue(true), DisplayName("Termin vorschlagen")]
        public Boolean ServiceOrderAutoTermTime
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ServiceOrderAutoTermTime", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("ServiceOrderAutoTermTime", value);
            }
        }

        /// <summary>
        /// From here on, the bill-of-materials settings use ini keys without the Manufacturing_
        /// prefix; this property, for example, reads "AdditionalMaterialPc". They also convert with
        /// Convert.ToSingle instead of DataHandler helpers. Percentages are kept as entered, so 5
        /// means five percent and is stored as 5, not 0.05.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Zuschlag für Kleinmaterialien in %"), DefaultValue(5), DisplayName("Zuschlag Kleinmaterial")]
        public float Manufacturing_AdditionalMaterialPc
        {
            get
            {
                // If GetValue returns a string, Convert.ToSingle parses it with the current
                // culture's number format, so whether "7,5" or "7.5" is accepted depends on the
                // machine's locale. Text that cannot be parsed throws FormatException rather than
                // yielding the fallback 5.
                return Convert.ToSingle(mclsIniFileHandler.GetValue("AdditionalMaterialPc", 5));
            }
            set
            {
                mclsIniFileHandler.SetValue("AdditionalMaterialPc", value);
            }
        }

        /// <summary>
        /// The double literal 7.5 is exactly representable as a float, so the fallback reads back
        /// as 7.5 with no rounding.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Zuschlag für Materialgmeinkosten in %"), DefaultValue(7.5), DisplayName("Zuschlag Materialgmeinkosten")]
        public float Manufacturing_OverheadExpensePc
        {
            get
            {
                return Convert.ToSingle(mclsIniFileHandler.GetValue("OverheadExpensePc", 7.5));
            }
            set
            {
                mclsIniFileHandler.SetValue("OverheadExpensePc", value);
            }
        }

        /// <summary>
        /// The fallback 62.5 is also exact in float. Like the other surcharges, it stays a
        /// percentage figure, not a factor such as 0.625.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Zuschlag für Fertigungsgemeinkosten in %"), DefaultValue(62.5), DisplayName("Zuschlag Fertigungsgemeinkosten")]
        public float Manufacturing_ManufacturingExpensePc
        {
            get
            {
                return Convert.ToSingle(mclsIniFileHandler.GetValue("ManufacturingExpensePc", 62.5));
            }
            set
            {
                mclsIniFileHandler.SetValue("ManufacturingExpensePc", value);
            }
        }

        /// <summary>
        /// The label is produced by calling ToString() on the object GetValue returns, rather than
        /// through DataHandler.CString, so a non-string value becomes its own text form. The
        /// fallback label is "Konstruktion".
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Sondereinzelkosten 1 Bezeichnung"), DefaultValue("Konstruktion"), DisplayName("Sondereinzelkosten Bezeichnung")]
        public String Manufacturing_ExtraExpense1Text
        {
            get
            {
                return mclsIniFileHandler.GetValue("ExtraExpense1Text", "Konstruktion").ToString() ;
            }
            set
            {
                mclsIniFileHandler.SetValue("ExtraExpense1Text", value);
            }
        }

        /// <summary>
        /// Hourly rate for the first special cost item, with fallback 48. The property type is
        /// Double, while the getter converts through Convert.ToSingle, and the setter stores the
        /// Double as given.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Sondereinzelkosten 1 Lohnkosten/h"), DefaultValue(48), DisplayName("Sondereinzelkosten Lohnkosten")]
        public Double Manufacturing_ExtraExpense1CostingPerHour
        {
            get
            {
                return Convert.ToSingle(mclsIniFileHandler.GetValue("ExtraExpense1CostingPerHour", 48));
            }
            set
            {
                mclsIniFileHandler.SetValue("ExtraExpense1CostingPerHour", value);
            }
        }

        /// <summary>
        /// Administration surcharge in percent, fallback 12. It is read with the same
        /// culture-dependent Convert.ToSingle as the other surcharges.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Zuschlag für Verwaltung in %"), DefaultValue(12), DisplayName("Zuschlag Verwaltung")]
        public float Manufacturing_AdministrationPc
        {
            get
            {
                return Convert.ToSingle(mclsIniFileHandler.GetValue("AdministrationPc", 12));
            }
            set
            {
                mclsIniFileHandler.SetValue("AdministrationPc", value);
            }
        }

        /// <summary>
        /// Distribution surcharge in percent, fallback 40, stored as 40 rather than 0.4.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Zuschlag für Vertrieb in %"), DefaultValue(40), DisplayName("Zuschlag Vertrieb")]
        public float Manufacturing_DistributionPc
        {
            get
            {
                return Convert.ToSingle(mclsIniFileHandler.GetValue("DistributionPc", 40));
            }
            set
            {
                mclsIniFileHandler.SetValue("DistributionPc", value);
            }
        }

        /// <summary>
        /// Profit markup in percent, fallback 10. No range check applies, so 0 or negative values
        /// are stored and returned as written.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Aufschlag für Gewinn in %"), DefaultValue(10), DisplayName("Aufschlag Gewinn")]
        public float Manufacturing_ProfitPc
        {
            get
            {
                return Convert.ToSingle(mclsIniFileHandler.GetValue("ProfitPc", 10));
            }
            set
            {
                mclsIniFileHandler.SetValue("ProfitPc", value);
            }
        }

        /// <summary>
        /// Same text pattern as the first special-cost label: ToString() on the returned object,
        /// with the fallback "Verpackung" when the key is missing.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Sonderkosten 1 Vertrieb - Bezeichnung"), DefaultValue("Verpackung"), DisplayName("Sonderkosten Vertrieb Bez1")]
        public String Manufacturing_AdditionalExpense1Text
        {
            get
            {
                return mclsIniFileHandler.GetValue("AdditionalExpense1Text", "Verpackung").ToString() ;
            }
            set
            {
                mclsIniFileHandler.SetValue("AdditionalExpense1Text", value);
            }
        }
    }
}
