/*
 * Exposes the document-entry settings as typed properties of the partial IniValues class, each
 * backed by one key in the ini data reached through the shared mclsIniFileHandler field. A read
 * passes the key and a fallback literal to GetValue and converts the returned object with the
 * DataHandler helper that matches the property type. A write hands the same key and the new value
 * to SetValue. No property caches anything, so every get goes back to the handler. The two
 * underline properties add a switch that turns stored numeric codes back into txFontUnderlineStyle
 * members.
 */
using ZallaFen;
using static ZallaFen.Controls.IO.SDTextControl;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace ZenlaVik
{
    /// <summary>
    /// Sammlung aller Einstellungsschlüssel aus den Ini-Dateien
    /// </summary>
    public partial class IniValues
    {
        #region Belegerfassung: Formatierungen

        /// <summary>
        /// DefaultValue only tells a property grid which value counts as unchanged and is never
        /// applied by itself. The fallback literal handed to GetValue below is a separate copy of
        /// it, and the two must be kept equal by hand.
        /// </summary>
        [Category("Belegerfassung Formatierungen")]
        [Description("Zwischensummen Gruppe fett formatieren")]
        [DefaultValue(false)]
        [DisplayName("Zwischensummen Gruppe fett")]
        public bool DocsFormatting_UseBoldOnSums
        {
            get
            {
                // The key string here and in the setter must match character for character. If
                // either one is changed alone, the value the setter writes is no longer the one
                // the getter reads back.
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsFormatting_UseBoldOnSums", false));
            }
            set
            {
                // The value goes to SetValue as is, with no conversion. The getter relies on
                // CBoolean to turn whatever the handler returns back into a bool.
                mclsIniFileHandler.SetValue("DocsFormatting_UseBoldOnSums", value);
            }
        }

        /// <summary>
        /// Unlike the bool flags, this setting is stored as a number and rebuilt into an enum by
        /// the getter. Its DefaultValue attribute is the enum cast to int, the same expression used
        /// as the fallback in the getter.
        /// </summary>
        [Category("Belegerfassung Formatierungen")]
        [Description("Zwischensummen Gruppe unterstrichen formatieren")]
        [DisplayName("Zwischensummen Gruppe unterstrichen")]
        [DefaultValue((int)txFontUnderlineStyle.UnderlineDash)]
        public txFontUnderlineStyle DocsFormatting_UseUnderlineOnSums
        {
            get
            {
                // The stored value is narrowed with Convert.ToInt16 before the switch, so it must
                // be convertible to a 16-bit integer. A non-numeric string or a number outside the
                // Int16 range makes Convert throw before any case is tried.
                switch (Convert.ToInt16(mclsIniFileHandler.GetValue("DocsFormatting_UseUnderlineOnSums", (int)txFontUnderlineStyle.UnderlineDash)))
                {
                    // Only the four numbers listed here select a specific style. For example, a
                    // stored 16912 yields UnderlineDashDot, while any unlisted number, such as 0,
                    // reaches the default branch.
                    case 4288:
                        return txFontUnderlineStyle.DoubleLine;
                    case 4672:
                        return txFontUnderlineStyle.NormalUnderline;
                    case 16912:
                        return txFontUnderlineStyle.UnderlineDashDot;
                    case 16528:
                        return txFontUnderlineStyle.UnderlineDashDotDot;
                    // An unrecognised but convertible code degrades to UnderlineDash instead of
                    // failing. UnderlineDash is the same member the attribute names as the
                    // default.
                    default:
                        return txFontUnderlineStyle.UnderlineDash;
                }
            }
            set
            {
                // Convert.ToInt16 on an enum converts its underlying numeric value and throws
                // OverflowException if that value does not fit in 16 bits. The number written here
                // is what the getter's case labels are compared against on the next read.
                mclsIniFileHandler.SetValue("DocsFormatting_UseUnderlineOnSums", Convert.ToInt16(value));
            }
        }

        /// <summary>
        /// Italic flag for group subtotals, read and written like the bold flag above. It is
        /// independent of it, so both can be on at once.
        /// </summary>
        [Category("Belegerfassung Formatierungen")]
        [Description("Zwischensummen Gruppe kursiv formatieren")]
        [DefaultValue(false)]
        [DisplayName("Zwischensummen Gruppe kursiv")]
        public bool DocsFormatting_UseItalicOnSums
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsFormatting_UseItalicOnSums", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsFormatting_UseItalicOnSums", value);
            }
        }

        /// <summary>
        /// Main-group counterpart of the group bold flag, with its own key. Group and main-group
        /// subtotals are therefore formatted separately.
        /// </summary>
        [Category("Belegerfassung Formatierungen")]
        [Description("Zwischensummen Hauptgruppe fett formatieren")]
        [DefaultValue(false)]
        [DisplayName("Zwischensummen Hauptgruppe fett")]
        public bool DocsFormatting_UseBoldOnMainSums
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsFormatting_UseBoldOnMainSums", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsFormatting_UseBoldOnMainSums", value);
            }
        }

        /// <summary>
        /// Main-group counterpart of the group underline setting, with the same attribute default
        /// and the same stored-number encoding.
        /// </summary>
        [Category("Belegerfassung Formatierungen")]
        [Description("Zwischensummen Hauptgruppe unterstrichen formatieren")]
        [DisplayName("Zwischensummen Hauptgruppe unterstrichen")]
        [DefaultValue((int)txFontUnderlineStyle.UnderlineDash)]
        public txFontUnderlineStyle DocsFormatting_UseUnderlineOnMainSums
        {
            get
            {
                // Same decoding table as the group underline getter. A change to the case labels
                // must be made in both switches, or group and main-group sums will turn the same
                // stored number into different styles.
                switch (Convert.ToInt16(mclsIniFileHandler.GetValue("DocsFormatting_UseUnderlineOnMainSums", (int)txFontUnderlineStyle.UnderlineDash)))
                {
                    case 4288:
                        return txFontUnderlineStyle.DoubleLine;
                    case 4672:
                        return txFontUnderlineStyle.NormalUnderline;
                    case 16912:
                        return txFontUnderlineStyle.UnderlineDashDot;
                    case 16528:
                        return txFontUnderlineStyle.UnderlineDashDotDot;
                    default:
                        return txFontUnderlineStyle.UnderlineDash;
                }
            }
            set
            {
                // Written as a narrowed Int16 for the same reason as the group setter, but under
                // the main-group key.
                mclsIniFileHandler.SetValue("DocsFormatting_UseUnderlineOnMainSums", Convert.ToInt16(value));
            }
        }

        /// <summary>
        /// Italic flag for main-group subtotals, with false as both the attribute default and the
        /// fallback.
        /// </summary>
        [Category("Belegerfassung Formatierungen")]
        [Description("Zwischensummen Hauptgruppe kursiv formatieren")]
        [DefaultValue(false)]
        [DisplayName("Zwischensummen Hauptgruppe kursiv")]
        public bool DocsFormatting_UseItalicOnMainSums
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsFormatting_UseItalicOnMainSums", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsFormatting_UseItalicOnMainSums", value);
            }
        }

        /// <summary>
        /// Defaults to true in both the attribute and the fallback, unlike the subtotal formatting
        /// flags above, which all default to false.
        /// </summary>
        [Category("Belegerfassung Formatierungen")]
        [Description("Seitenumbruch innerhalb einer Position zulassen")]
        [DefaultValue(true)]
        [DisplayName("Seitenumbruch in Position")]
        public bool DocsFormatting_AllowPagebreakInPosition
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsFormatting_AllowPagebreakInPosition", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsFormatting_AllowPagebreakInPosition", value);
            }
        }

        /// <summary>
        /// Per its description, turning this on lets grid rows grow to show the whole text, so
        /// positions get different heights.
        /// </summary>
        [Category("Belegerfassung Formatierungen")]
        [Description("In der Tabellenansicht den ganzen Text pro Zeile anzeigen (Positionen werden dadurch unterschiedlich groß)")]
        [DefaultValue(false)]
        [DisplayName("gesamten Text anzeigen")]
        public bool DocsFormatting_GridShowAllText
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsFormatting_GridShowAllText", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsFormatting_GridShowAllText", value);
            }
        }

        #endregion

        #region Belegerfassung

        /// <summary>
        /// Defaults to true, so a fresh setup opens documents in a window that keeps focus until it
        /// is closed, as the description states.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Anzeige der Belege im Dialog (Fenster, welches den Fokus bis zum Schließen behält)")]
        [DefaultValue(true)]
        [DisplayName("Belege im Dialog anzeigen")]
        public bool ShowDocsAsDialog
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ShowDocsAsDialog", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("ShowDocsAsDialog", value);
            }
        }

        /// <summary>
        /// Pairs with DescriptionLine2Editable further down. Each short-text line has its own key,
        /// so one can be locked while the other stays editable.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Kurztextzeile1 editierbar")]
        [DefaultValue(true)]
        [DisplayName("Kurztextzeile1")]
        public bool DescriptionLine1Editable
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DescriptionLine1Editable", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("DescriptionLine1Editable", value);
            }
        }

        [Category("Belegerfassung")]
        [Description("Anzeige der freien Felder in der Suche")]
        [DisplayName("Dokumentsuche freie Felder")]
        [DefaultValue(true)]
        public bool DocsSearchShowFreeFields
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsSearchShowFreeFields", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsSearchShowFreeFields", value);
            }
        }

        /// <summary>
        /// Colours are kept as a single int. The attribute and the fallback both use -16777216, and
        /// the same literal is repeated in all three colour properties, so changing the default
        /// means editing six places.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Farbe für Status als Mail gesendet(Übersicht und Suche)")]
        [DefaultValue(-16777216)]
        [DisplayName("Farbe Email Status")]
        public int DocsSentAsMailColor
        {
            get
            {
                // CInt turns whatever GetValue returns into an int. The setter writes any int
                // unchanged, with no range or format check.
                return DataHandler.CInt(mclsIniFileHandler.GetValue("DocsSentAsMailColor", -16777216));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsSentAsMailColor", value);
            }
        }

        /// <summary>
        /// Same storage scheme and same default literal as the mail-status colour, but under its
        /// own key.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Farbe für Rechnung wenn komplett erledigt")]
        [DefaultValue(-16777216)]
        [DisplayName("Farbe Rechnung erledigt")]
        public int DocsInvoiceColor
        {
            get
            {
                return DataHandler.CInt(mclsIniFileHandler.GetValue("DocsInvoiceColor", -16777216));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsInvoiceColor", value);
            }
        }

        /// <summary>
        /// Third colour setting, again an int with the shared default literal and no validation.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Farbe für Auftrag / Kundendienstauftrag hat Rechnung")]
        [DefaultValue(-16777216)]
        [DisplayName("Farbe Auftrag hat Rechnung")]
        public int DocsOrderHasInvoiceColor
        {
            get
            {
                return DataHandler.CInt(mclsIniFileHandler.GetValue("DocsOrderHasInvoiceColor", -16777216));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsOrderHasInvoiceColor", value);
            }
        }

        /// <summary>
        /// A bool flag defaulting to true. Per its description, documents opened from purchase or
        /// sales management then start directly in edit mode.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Aus der EK- oder VK Verwaltung direkt in den Bearbeitungsmodus gehen")]
        [DefaultValue(true)]
        [DisplayName("Direktes bearbeiten")]
        public bool DocsDefaultEditMode
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsDefaultEditMode", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsDefaultEditMode", value);
            }
        }

        /// <summary>
        /// Works together with DocsShowPositionProgressFromCount. The description of that setting
        /// ties the count to this progress display.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Ladefortschrittsanzeige bei Positionsaktualisierungen anzeigen")]
        [DefaultValue(true)]
        [DisplayName("Aktualisierungsfortschritt anzeigen")]
        public bool DocsShowPositionProgress
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsShowPositionProgress", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsShowPositionProgress", value);
            }
        }

        /// <summary>
        /// Stored as a plain int, with 20 in both the attribute and the fallback. The setter
        /// accepts zero or negative numbers without any check.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Ladefortschritt ab mehr als ... Positionen anzeigen")]
        [DefaultValue(20)]
        [DisplayName("Aktualisierungsfortschritt ab")]
        public int DocsShowPositionProgressFromCount
        {
            get
            {
                return DataHandler.CInt(mclsIniFileHandler.GetValue("DocsShowPositionProgressFromCount", 20));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsShowPositionProgressFromCount", value);
            }
        }

        /// <summary>
        /// Pairs with DocsShowIndicatorAsArrow. That flag's description refers to the same
        /// drag-and-drop indicator, so both are read as separate keys with true as the default.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Position beim Verschieben (Drag and Drop) der Belegspositionen anzeigen")]
        [DisplayName("Position beim Verschieben anzeigen")]
        [DefaultValue(true)]
        public bool DocsShowIndicatorOnDragDrop
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsShowIndicatorOnDragDrop", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsShowIndicatorOnDragDrop", value);
            }
        }

        [Category("Belegerfassung")]
        [Description("Position beim Verschieben (Drag and Drop) der Belegspositionen als Pfeil anzeigen")]
        [DefaultValue(true)]
        [DisplayName("Pfeil als Hinweis verwenden")]
        public bool DocsShowIndicatorAsArrow
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsShowIndicatorAsArrow", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsShowIndicatorAsArrow", value);
            }
        }

        /// <summary>
        /// Browsable(true) is also what a property without the attribute gets, so it changes
        /// nothing here compared with its neighbours.
        /// </summary>
        [Category("Belegerfassung")]
        [Browsable(true)]
        [Description("Steuersumme bei Steuersatz 1 gegenprüfen")]
        [DefaultValue(false)]
        [DisplayName("Steuersumme gegenprüfen")]
        public bool DocsCheckVatSum1
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsCheckVatSum1", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsCheckVatSum1", value);
            }
        }

        /// <summary>
        /// A bool defaulting to false. The key keeps its lower-case "on" exactly as written, and
        /// both accessors must keep using that spelling.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Felder je nach Kalkulationstyp einblenden")]
        [DefaultValue(false)]
        [DisplayName("Felder nach Typ einblenden")]
        public bool DocsShowFieldsonCalcType
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsShowFieldsonCalcType", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsShowFieldsonCalcType", value);
            }
        }

        [Category("Belegerfassung")]
        [Description("Kurztextzeile2 editierbar")]
        [DefaultValue(true)]
        [DisplayName("Kurztextzeile2")]
        public bool DescriptionLine2Editable
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DescriptionLine2Editable", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("DescriptionLine2Editable", value);
            }
        }

        /// <summary>
        /// True keeps the header position when an assembly is inserted. False, per the description,
        /// inserts only the articles.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Stücklisten mit Kopfposition (Gruppe) einfügen - bei Nein nur Artikel")]
        [DefaultValue(true)]
        [DisplayName("Stückliste Kopf")]
        public bool AssemblyInsertIncludeHeader
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("AssemblyInsertIncludeHeader", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("AssemblyInsertIncludeHeader", value);
            }
        }

        [Category("Belegerfassung")]
        [Description("Einheit editierbar")]
        [DefaultValue(true)]
        [DisplayName("Einheit")]
        public bool MeasureEditable
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("MeasureEditable", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("MeasureEditable", value);
            }
        }

        /// <summary>
        /// StringLength(150) only takes effect where a DataAnnotations validator checks the object.
        /// The setter itself passes strings of any length, and null, straight to SetValue.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Bezeichnung bei Adresse mit Abbucher = Ja")]
        [DefaultValue("")]
        [DisplayName("Bezeichnung Abbucher Ja")]
        [StringLength(150)]
        public string DocsAdressUseDebitTrue
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("DocsAdressUseDebitTrue", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsAdressUseDebitTrue", value);
            }
        }

        /// <summary>
        /// Counterpart to DocsAdressUseDebitTrue, with the same empty-string default and the same
        /// length attribute that the setter does not enforce.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Bezeichnung bei Adresse mit Abbucher = Nein")]
        [DefaultValue("")]
        [DisplayName("Bezeichnung Abbucher Nein")]
        [StringLength(150)]
        public string DocsAdressUseDebitFalse
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("DocsAdressUseDebitFalse", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsAdressUseDebitFalse", value);
            }
        }

        /// <summary>
        /// The default label text appears twice, in the attribute and as the fallback. Both copies
        /// must be changed together.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Beschriftung freies Positionsfeld 1")]
        [DefaultValue("Lohn:")]
        [DisplayName("freies Positionsfeld 1")]
        public string DocsFreePositionField1
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("DocsFreePositionField1", "Lohn:"));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsFreePositionField1", value);
            }
        }

        /// <summary>
        /// Second free position label, stored like the first but with its own default text repeated
        /// in attribute and fallback.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Beschriftung freies Positionsfeld 2")]
        [DefaultValue("Material:")]
        [DisplayName("freies Positionsfeld 2")]
        public string DocsFreePositionField2
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("DocsFreePositionField2", "Material:"));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsFreePositionField2", value);
            }
        }

        [Category("Belegerfassung")]
        [Description("Beschriftung Verkaufspreis")]
        [DefaultValue("Verkaufspreis")]
        [DisplayName("Beschriftung Verkaufspreis")]
        public string Docs_DescriptionSalesPrice
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("Docs_DescriptionSalesPrice", "Verkaufspreis"));
            }
            set
            {
                mclsIniFileHandler.SetValue("Docs_DescriptionSalesPrice", value);
            }
        }

        /// <summary>
        /// The fallback is the double 0.8, converted to float by CFloat. Per the description, 1
        /// means 100%, so an untouched setting scales the barcode to 80%. No bound is enforced, so
        /// 0 or a negative ratio is stored as given.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Skalierung des generierten Barcodes (1 = 100%, 0.5 = 50%, 1.1 = 110%)")]
        [DisplayName("Zahlung Barcode Größe")]
        [DefaultValue(0.8)]
        public float Docs_PaymentSizeRatio
        {
            get
            {
                return DataHandler.CFloat(mclsIniFileHandler.GetValue("Docs_PaymentSizeRatio", 0.8));
            }
            set
            {
                mclsIniFileHandler.SetValue("Docs_PaymentSizeRatio", value);
            }
        }

        [Category("Belegerfassung")]
        [Description("Beschriftung Einkaufspreis")]
        [DefaultValue("Einkaufspreis")]
        [DisplayName("Beschriftung Einkaufspreis")]
        public string Docs_DescriptionPurchasePrice
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("Docs_DescriptionPurchasePrice", "Einkaufspreis"));
            }
            set
            {
                mclsIniFileHandler.SetValue("Docs_DescriptionPurchasePrice", value);
            }
        }

        [Category("Belegerfassung")]
        [Description("Beschriftung Menge")]
        [DefaultValue("Menge")]
        [DisplayName("Beschriftung Menge")]
        public string Docs_DescriptionQuantity
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("Docs_DescriptionQuantity", "Menge"));
            }
            set
            {
                mclsIniFileHandler.SetValue("Docs_DescriptionQuantity", value);
            }
        }

        /// <summary>
        /// Empty by default in both places, unlike the other price labels, which carry a non-empty
        /// default text.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Beschriftung Verkaufspreis inklusiv MWST")]
        [DefaultValue("")]
        [DisplayName("Beschriftung Verkaufspreis inkl. MWST")]
        public string Docs_DescriptionSalesPriceInclVat
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("Docs_DescriptionSalesPriceInclVat", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("Docs_DescriptionSalesPriceInclVat", value);
            }
        }

        /// <summary>
        /// Per the description, showing sales prices including VAT also stops the calculation type
        /// from being switched. Docs_CalcSalesPriceInclVatFromPosition below picks the VAT source
        /// used for that display.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("VK Preis inklusiv MWST anzeigen - Kalkulationstyp kann dann nicht mehr gewechselt werden!")]
        [DefaultValue(false)]
        [DisplayName("Verkaufspreis inkl. MWST anzeigen")]
        public bool Docs_ShowSalesPriceInclVat
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Docs_ShowSalesPriceInclVat", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("Docs_ShowSalesPriceInclVat", value);
            }
        }

        /// <summary>
        /// True takes the VAT from the position. False, per the description, takes it from the
        /// article master data. The setting only matters while Docs_ShowSalesPriceInclVat is on.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("bei Anzeige VK Preis inklusiv MWST, Berechnung aufgrund MWST der Position vornehmen (bei Nein aus Artikelstamm)")]
        [DefaultValue(true)]
        [DisplayName("VK Preis inkl. MWST Berechnung")]
        public bool Docs_CalcSalesPriceInclVatFromPosition
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Docs_CalcSalesPriceInclVatFromPosition", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("Docs_CalcSalesPriceInclVatFromPosition", value);
            }
        }

        /// <summary>
        /// True recalculates copied positions. False, per the description, keeps their calculation
        /// type and prices as they were.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("beim Kopieren von Positionen aus einem anderen Beleg, die Positionen neu berechnen (bei Nein werden die Kalkulationsart und Preise belassen)")]
        [DefaultValue(true)]
        [DisplayName("Neuberechnung beim Kopieren")]
        public bool Docs_RecalcPosOnCopy
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Docs_RecalcPosOnCopy", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("Docs_RecalcPosOnCopy", value);
            }
        }

        /// <summary>
        /// An int code with 1 as the default. The setter does not check that the number names an
        /// existing calculation type.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Vorgabewert für Kalkulation - Liste empfohlener VK Preis bzw. Netto + Aufschlag")]
        [DefaultValue(1)]
        [DisplayName("Vorgabewert Kalkulationsart")]
        public int DocsDefaultCalculationType
        {
            get
            {
                return DataHandler.CInt(mclsIniFileHandler.GetValue("DocsDefaultCalculationType", 1));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsDefaultCalculationType", value);
            }
        }

        /// <summary>
        /// Whether the calculation type may be changed per position. The description of
        /// Docs_ShowSalesPriceInclVat states that showing prices including VAT prevents such a
        /// change.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Kalkulationsart in der Position wechseln")]
        [DefaultValue(true)]
        [DisplayName("Kalkulationstyp wechseln")]
        public bool DocsSwitchCalculationType
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsSwitchCalculationType", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsSwitchCalculationType", value);
            }
        }

        [Category("Belegerfassung")]
        [Description("bei Übernahme Auftrag in Lieferschein Auftragstatus auf erledigt setzen")]
        [DefaultValue(true)]
        [DisplayName("Status setzen bei Übernahme in LS")]
        public bool DocsConvertOfferToDeliveryNoteStatus
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsConvertOfferToDeliveryNoteStatus", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsConvertOfferToDeliveryNoteStatus", value);
            }
        }

        [Category("Belegerfassung")]
        [Description("Altes Berechnungsmodell für Netto + Aufschlag verwenden")]
        [DefaultValue(false)]
        [DisplayName("Berechnung Netto + Aufschlag")]
        public bool DocsUseOldCalculationType
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsUseOldCalculationType", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsUseOldCalculationType", value);
            }
        }

        /// <summary>
        /// The property is a double while its fallback is the integer 25. CDouble turns it into
        /// 25.0 when the setting has never been written, and the setter stores any double,
        /// including negatives.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Standardwert für Aufschlag in den Belegen")]
        [DefaultValue(25)]
        [DisplayName("Vorgabewert Aufschlag")]
        public double DocsDefaultSurchargePercent
        {
            get
            {
                return DataHandler.CDouble(mclsIniFileHandler.GetValue("DocsDefaultSurchargePercent", 25));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsDefaultSurchargePercent", value);
            }
        }

        [Category("Belegerfassung")]
        [Description("Standardwert für Gutschriftposition in den Belegen")]
        [DisplayName("Gutschriftposition")]
        [DefaultValue(15)]
        public string DocsDefaultCreditAdvicePosNr
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("DocsDefaultCreditAdvicePosNr", 15));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsDefaultCreditAdvicePosNr", value);
            }
        }

        /// <summary>
        /// A bool defaulting to true. Per the description, focus then moves straight to the
        /// quantity field after an article is chosen.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Nach Artikelwahl immer direkt in die Menge springen")]
        [DisplayName("Cursor automatisch auf Menge")]
        [DefaultValue(true)]
        public bool AlwaysFocusQuantityAfterArticleLoad
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("AlwaysFocusQuantityAfterArticleLoad", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("AlwaysFocusQuantityAfterArticleLoad", value);
            }
        }

        /// <summary>
        /// Defaults to false. Per the description, when on, the delivery or service date is filled
        /// both on taking over a document and on saving it.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("bei Übernahme des Dokumentes und beim Speichern automatisch Liefer- bzw Leistungsdatum setzen")]
        [DefaultValue(false)]
        [DisplayName("Leistungsdatum setzen")]
        public bool FillDeliveryDate
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("FillDeliveryDate", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("FillDeliveryDate", value);
            }
        }

        /// <summary>
        /// Defaults to false. Per the description, when on, the customer address is kept when a
        /// sales order is taken into a purchase delivery note.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("bei Übernahme des Auftrags aus dem Verkauf in den Einkaufslieferschein (Auftrag -> EK Lieferschein), Adresse behalten (Bestellung direkt bei Kundenadresse)")]
        [DefaultValue(false)]
        [DisplayName("VK Adresse behalten")]
        public bool DocsUseSalesAdressInPurchase
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsUseSalesAdressInPurchase", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsUseSalesAdressInPurchase", value);
            }
        }

        /// <summary>
        /// An int with 4020 in both the attribute and the fallback. The setter accepts any int
        /// without a check.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Standardkonto für Belege")]
        [DefaultValue(4020)]
        [DisplayName("Standard Beleg Konto")]
        public int DocsDefaultAccount
        {
            get
            {
                return DataHandler.CInt(mclsIniFileHandler.GetValue("DocsDefaultAccount", 4020));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsDefaultAccount", value);
            }
        }

        /// <summary>
        /// A bool defaulting to true in both places. Changing the default needs both literals
        /// edited.
        /// </summary>
        [Category("Belegerfassung")]
        [Description("Muss Dokument vor dem Löschen ausgedruckt werden")]
        [DefaultValue(true)]
        [DisplayName("Druck bevor Löschen")]
        public bool DocsDefault_HasDocumentToBePrintedBeforeDeleting
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsDefault_HasDocumentToBePrintedBeforeDeleting", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsDefault_HasDocumentToBePrintedBeforeDeleting", value);
            }
        }

        #endregion
    }
}
