/*
 * Exposes settings for bills of materials and costing, an AEG export, objects and document
 * formatting as properties of the partial IniValues class, each one backed by a key in
 * mclsIniFileHandler. Every getter calls GetValue with a key and a fallback and converts the
 * result to the property's type, and every setter passes the value to SetValue under the same key,
 * so this class keeps no copy of its own and each read goes back to the handler. The Category,
 * Description, DisplayName and DefaultValue attributes describe the properties to designers such
 * as a PropertyGrid, which group them by the German category names. The key strings are the stored
 * names, so changing one detaches its property from values already saved.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZallaFen;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using System.Reflection;
using static ZallaFen.Controls.IO.SDTextControl;
using DevExpress.XtraGrid.Columns;

namespace ZenlaVik
{
    public partial class IniValues
    {
        #region Stückliste
        /// <summary>
        /// Label for the second additional sales cost in the costing. The key has no Manufacturing_
        /// prefix, unlike the property name, and must stay as written to keep finding existing
        /// values.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Sonderkosten 2 Vertrieb - Bezeichnung")]
        [DefaultValue("Fracht")]
        [DisplayName("Sonderkosten Vertrieb Bez1")]
        public string Manufacturing_AdditionalExpense2Text
        {
            get
            {
                // ToString is called on whatever GetValue returns, so a value of any stored type
                // comes back as its text. "Fracht" appears both here and in DefaultValue, which
                // lets a property grid show an unchanged setting as the default.
                return mclsIniFileHandler.GetValue("AdditionalExpense2Text", "Fracht").ToString();
            }
            set
            {
                // The value is passed on without any length or content check, so an empty string
                // is stored just as given.
                mclsIniFileHandler.SetValue("AdditionalExpense2Text", value);
            }
        }

        /// <summary>
        /// Cash discount percentage for the costing, kept as a float. The fallback is the int 2,
        /// which Convert.ToSingle turns into 2.0.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Skonto in %")]
        [DefaultValue(2)]
        [DisplayName("Skonto %")]
        public float Manufacturing_DiscountPc
        {
            get
            {
                // If GetValue hands back a string, Convert.ToSingle parses it with the current
                // culture, so "2,5" under a German culture yields 2.5. A non-numeric string throws
                // a FormatException rather than falling back to 2.
                return Convert.ToSingle(mclsIniFileHandler.GetValue("DiscountPc", 2));
            }
            set
            {
                // No range is enforced here, so a negative value or one above 100 is stored
                // unchanged.
                mclsIniFileHandler.SetValue("DiscountPc", value);
            }
        }

        /// <summary>
        /// Commission percentage for the costing. It follows the same float read and write path as
        /// the discount, with a fallback of 0.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Provision in %")]
        [DefaultValue(0)]
        [DisplayName("Provision %")]
        public float Manufacturing_CommissionPc
        {
            get
            {
                return Convert.ToSingle(mclsIniFileHandler.GetValue("CommissionPc", 0));
            }
            set
            {
                mclsIniFileHandler.SetValue("CommissionPc", value);
            }
        }

        /// <summary>
        /// Rebate percentage for the costing. The key "RebatPc" is the stored name and is kept
        /// exactly as spelled.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Rabatt in %")]
        [DefaultValue(0)]
        [DisplayName("Rabatt %")]
        public float Manufacturing_RebatPc
        {
            get
            {
                return Convert.ToSingle(mclsIniFileHandler.GetValue("RebatPc", 0));
            }
            set
            {
                mclsIniFileHandler.SetValue("RebatPc", value);
            }
        }

        /// <summary>
        /// Surcharge percentage applied to merchandise articles in the costing, with a fallback of
        /// 20.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Zuschlag für Handelsartikel in %")]
        [DefaultValue(20)]
        [DisplayName("Zuschlag Handelsartikel")]
        public float Manufacturing_MerchandiseArticlesPc
        {
            get
            {
                return Convert.ToSingle(mclsIniFileHandler.GetValue("MerchandiseArticlesPc", 20));
            }
            set
            {
                mclsIniFileHandler.SetValue("MerchandiseArticlesPc", value);
            }
        }

        /// <summary>
        /// Departments 1 to 3 each come as a pair: a label property and an hourly labour cost
        /// property, linked only by the number in their keys.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Fertigungsabteilung 1 Bezeichnung")]
        [DefaultValue("Fertigung")]
        [DisplayName("Fertigung Bezeichnung1")]
        public string Manufacturing_Department1Text
        {
            get
            {
                return mclsIniFileHandler.GetValue("Department1Text", "Fertigung").ToString();
            }
            set
            {
                mclsIniFileHandler.SetValue("Department1Text", value);
            }
        }

        /// <summary>
        /// Hourly labour cost for department 1, read as a float with the same culture-dependent
        /// parsing as the percentages above.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Fertigungsabteilung 1 Lohnkosten/h")]
        [DefaultValue(22)]
        [DisplayName("Fertigung Lohnkosten1")]
        public float Manufacturing_Department1CostingPerHour
        {
            get
            {
                return Convert.ToSingle(mclsIniFileHandler.GetValue("Department1CostingPerHour", 22));
            }
            set
            {
                mclsIniFileHandler.SetValue("Department1CostingPerHour", value);
            }
        }

        /// <summary>
        /// Label for department 2, with a fallback of "Montage".
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Fertigungsabteilung 2 Bezeichnung")]
        [DefaultValue("Montage")]
        [DisplayName("Fertigung Bezeichnung2")]
        public string Manufacturing_Department2Text
        {
            get
            {
                return mclsIniFileHandler.GetValue("Department2Text", "Montage").ToString();
            }
            set
            {
                mclsIniFileHandler.SetValue("Department2Text", value);
            }
        }

        /// <summary>
        /// Hourly labour cost for department 2, with a fallback of 22, matching department 1.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Fertigungsabteilung 2 Lohnkosten/h")]
        [DefaultValue(22)]
        [DisplayName("Fertigung Lohnkosten2")]
        public float Manufacturing_Department2CostingPerHour
        {
            get
            {
                return Convert.ToSingle(mclsIniFileHandler.GetValue("Department2CostingPerHour", 22));
            }
            set
            {
                mclsIniFileHandler.SetValue("Department2CostingPerHour", value);
            }
        }

        /// <summary>
        /// Department 3 starts with an empty label and, below, a rate of 0. These are the only
        /// department defaults that carry no preset text or cost.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Fertigungsabteilung 3 Bezeichnung")]
        [DefaultValue("")]
        [DisplayName("Fertigung Bezeichnung3")]
        public string Manufacturing_Department3Text
        {
            get
            {
                return mclsIniFileHandler.GetValue("Department3Text", "").ToString();
            }
            set
            {
                mclsIniFileHandler.SetValue("Department3Text", value);
            }
        }

        /// <summary>
        /// Hourly labour cost for department 3, with a fallback of 0.
        /// </summary>
        [Category("Stückliste"), Description("Kalkulation - Fertigungsabteilung 3 Lohnkosten/h")]
        [DefaultValue(0)]
        [DisplayName("Fertigung Lohnkosten3")]
        public float Manufacturing_Department3CostingPerHour
        {
            get
            {
                return Convert.ToSingle(mclsIniFileHandler.GetValue("Department3CostingPerHour", 0));
            }
            set
            {
                mclsIniFileHandler.SetValue("Department3CostingPerHour", value);
            }
        }

        /// <summary>
        /// Decides where article purchase and sales prices come from. True takes them from the
        /// costing, false takes the sums of the position prices. Here the key equals the property
        /// name, unlike the costing keys above.
        /// </summary>
        [Category("Stückliste"), Description("Stückliste - Übernahme der EK und VK Preise: bei Ja aus der Kalkulation, bei Nein aus der Summe der EK bzw. VK Positionspreisen")]
        [DefaultValue(true)]
        [DisplayName("Artikel mit Kalkulationswerten updaten")]
        public bool Manufacturing_UpdateArticleFromCalculation
        {
            get
            {
                // DataHandler.CBoolean turns the stored value into a bool, with true as the
                // fallback.
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Manufacturing_UpdateArticleFromCalculation", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("Manufacturing_UpdateArticleFromCalculation", value);
            }
        }

        /// <summary>
        /// Sits in the bill of materials category despite its Docs_ prefix. Per the description,
        /// true books stock on the main article and false books the bill of materials.
        /// </summary>
        [Category("Stückliste"), Description("Lagerbuchungen von Stücklistenartikeln. Bei Ja wird Haupatartikel, bei Nein Stückliste")]
        [DefaultValue(true)]
        [DisplayName("Stücklistenbuchung im Dokument")]
        public bool Docs_BookingsAssembly
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Docs_BookingsAssembly", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("Docs_BookingsAssembly", value);
            }
        }
        #endregion

        #region AEG-Export
        /// <summary>
        /// Target path for the AEG export file. StringLength(150) is only an attribute here: the
        /// setter itself does not cut or reject longer paths.
        /// </summary>
        [Category("AEG Export"), Description("Pfad für die AEG Export Datei")]
        [DefaultValue("")]
        [DisplayName("AEG Exportpfad")]
        [StringLength(150)]
        public string PathForAEGExport
        {
            get
            {
                // Unlike the costing labels, the string settings from here on go through
                // DataHandler.CString instead of ToString.
                return DataHandler.CString(mclsIniFileHandler.GetValue("PathForAEGExport", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("PathForAEGExport", value);
            }
        }

        /// <summary>
        /// The WorkCode, PNC, AW and WW export fields share one pattern: free text stored under a
        /// key equal to the property name, with an empty fallback.
        /// </summary>
        [Category("AEG Export"), Description("AEG Export: Feld WorkCode")]
        [DefaultValue("")]
        [DisplayName("Feld WorkCode")]
        public string AEGExportFieldWorkCode
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("AEGExportFieldWorkCode", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("AEGExportFieldWorkCode", value);
            }
        }

        /// <summary>
        /// Attribute order differs from the property above but has no effect, since the attributes
        /// are read by type.
        /// </summary>
        [Category("AEG Export"), Description("AEG Export: Feld PNC")]
        [DisplayName("Feld PNC")]
        [DefaultValue("")]
        public string AEGExportFieldPNC
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("AEGExportFieldPNC", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("AEGExportFieldPNC", value);
            }
        }

        /// <summary>
        /// Text for the AW field of the AEG export, empty unless set.
        /// </summary>
        [Category("AEG Export"), Description("AEG Export: Feld AW")]
        [DisplayName("Feld AW")]
        [DefaultValue("")]
        public string AEGExportFieldAW
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("AEGExportFieldAW", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("AEGExportFieldAW", value);
            }
        }

        /// <summary>
        /// Text for the WW field of the AEG export, empty unless set.
        /// </summary>
        [Category("AEG Export"), Description("AEG Export: Feld WW")]
        [DisplayName("Feld WW")]
        [DefaultValue("")]
        public string AEGExportFieldWW
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("AEGExportFieldWW", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("AEGExportFieldWW", value);
            }
        }

        /// <summary>
        /// The property is called Country but holds the federal state, as the description says. Its
        /// fallback "Vlb" is kept as plain text and is not checked against a list.
        /// </summary>
        [Category("AEG Export"), Description("AEG Export: Bundesland")]
        [DisplayName("Bundesland")]
        [DefaultValue("Vlb")]
        public string AEGExportFieldCountry
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("AEGExportFieldCountry", "Vlb"));
            }
            set
            {
                mclsIniFileHandler.SetValue("AEGExportFieldCountry", value);
            }
        }

        /// <summary>
        /// True exports the net price as the material price, and false exports the gross price.
        /// </summary>
        [Category("AEG Export"), Description("AEG Export: Materialpreis = Nettopreis; bei nein Materialpreis = Bruttopreis")]
        [DefaultValue(true)]
        [DisplayName("Materialpreis")]
        public bool AEGExportMaterialCosts
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("AEGExportMaterialCosts", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("AEGExportMaterialCosts", value);
            }
        }
        #endregion

        #region Objekte
        /// <summary>
        /// Path to the XML file that lists the producers for objects. Its fallback starts with a
        /// backslash and is stored as given, and this class does not resolve it against any base
        /// folder.
        /// </summary>
        [Category("Objekte"), Description("Pfad für die XML Datei, in welchem die Hersteller für die Anlagen/Objekte festgelegt wurden")]
        [DefaultValue(@"\Layout\Herstellervorlage.xml")]
        [DisplayName("Herstellervorlage")]
        [StringLength(200)]
        public string PathForObjectProducers
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("PathForObjectProducers", @"\Layout\Herstellervorlage.xml"));
            }
            set
            {
                mclsIniFileHandler.SetValue("PathForObjectProducers", value);
            }
        }

        /// <summary>
        /// When true, the service report text is built from the error codes.
        /// </summary>
        [Category("Objekte"), Description("Servicebericht - Text wird aus den Fehlercodes erstellt")]
        [DefaultValue(true)]
        [DisplayName("Servicetext")]
        public bool ServiceTextFromErrorCodes
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ServiceTextFromErrorCodes", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("ServiceTextFromErrorCodes", value);
            }
        }

        /// <summary>
        /// When true, the object description is built from its group and type. The display name
        /// "Anlagenbezeichnung" is also used by ObjectsMenueCaption further down.
        /// </summary>
        [Category("Objekte"), Description("Bezeichnung - Text wird aus Anlagengruppe und -typ erstellt")]
        [DisplayName("Anlagenbezeichnung")]
        [DefaultValue(false)]
        public bool DescriptionFromGroups
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DescriptionFromGroups", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DescriptionFromGroups", value);
            }
        }

        /// <summary>
        /// When true, all nodes of the object detail tree open on their own.
        /// </summary>
        [Category("Objekte"), Description("Automatisch alle Knoten der Liste öffnen")]
        [DisplayName("Anlagendetails Liste")]
        [DefaultValue(true)]
        public bool ObjectDetailTreeViewExpandNodes
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("ObjectDetailTreeViewExpandNodes", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("ObjectDetailTreeViewExpandNodes", value);
            }
        }

        /// <summary>
        /// Path to an XML file that defines a selection list for the Security5 field.
        /// StringLength(200) is metadata only, as with the other paths.
        /// </summary>
        [Category("Objekte"), Description("Pfad für die XML Datei, in welchem ein Auswahlfeld für das Feld Security5 festgelegt wird")]
        [DefaultValue("")]
        [DisplayName("Security5")]
        [StringLength(200)]
        public string PathForObjectSecurity5
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("PathForObjectSecurity5", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("PathForObjectSecurity5", value);
            }
        }

        /// <summary>
        /// The stored key carries a leading "P" that the property name lacks. Code that reads the
        /// INI file directly has to use "PObjectDetails_SerialNumber".
        /// </summary>
        [Category("Objekte"), Description("Bezeichnung Seriennummer")]
        [DisplayName("Bezeichnung Seriennummer")]
        [DefaultValue("Seriennummer")]
        public string ObjectDetails_SerialNumber
        {
            get
            {
                // The value is a caption for the serial number field, not a serial number itself.
                return DataHandler.CString(mclsIniFileHandler.GetValue("PObjectDetails_SerialNumber", "Seriennummer"));
            }
            set
            {
                mclsIniFileHandler.SetValue("PObjectDetails_SerialNumber", value);
            }
        }

        /// <summary>
        /// A caption again, not a date. The property name speaks of putting into operation, while
        /// the default text shown is "Kaufdatum".
        /// </summary>
        [Category("Objekte"), Description("Bezeichnung Kaufdatum")]
        [DefaultValue("Kaufdatum")]
        [DisplayName("Bezeichnung Kaufdatum")]
        public string ObjectDetails_DateOfPuttingIntoOperation
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("ObjectDetails_DateOfPuttingIntoOperation", "Kaufdatum"));
            }
            set
            {
                mclsIniFileHandler.SetValue("ObjectDetails_DateOfPuttingIntoOperation", value);
            }
        }

        /// <summary>
        /// Caption for the guarantee end date field.
        /// </summary>
        [Category("Objekte"), Description("Bezeichnung Garantie bis")]
        [DisplayName("Bezeichnung Garantie bis")]
        [DefaultValue("Garantie bis")]
        public string ObjectDetails_GuaranteeUntil
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("ObjectDetails_GuaranteeUntil", "Garantie bis"));
            }
            set
            {
                mclsIniFileHandler.SetValue("ObjectDetails_GuaranteeUntil", value);
            }
        }

        /// <summary>
        /// Caption for the last maintenance field.
        /// </summary>
        [Category("Objekte"), Description("Bezeichnung letzte Wartung")]
        [DisplayName("Bezeichnung letzte Wartung")]
        [DefaultValue("Letzte Wartung")]
        public string ObjectDetails_LastMaintenance
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("ObjectDetails_LastMaintenance", "Letzte Wartung"));
            }
            set
            {
                mclsIniFileHandler.SetValue("ObjectDetails_LastMaintenance", value);
            }
        }

        /// <summary>
        /// Caption for the next maintenance field.
        /// </summary>
        [Category("Objekte"), Description("Bezeichnung nächste Wartung")]
        [DisplayName("Bezeichnung nächste Wartung")]
        [DefaultValue("Nächste Wartung")]
        public string ObjectDetails_NextMaintenance
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("ObjectDetails_NextMaintenance", "Nächste Wartung"));
            }
            set
            {
                mclsIniFileHandler.SetValue("ObjectDetails_NextMaintenance", value);
            }
        }

        /// <summary>
        /// Caption for the cost centre field.
        /// </summary>
        [Category("Objekte"), Description("Bezeichnung Kostenstelle")]
        [DefaultValue("Kostenstelle")]
        [DisplayName("Bezeichnung Kostenstelle")]
        public string ObjectDetails_CostCenter
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("ObjectDetails_CostCenter", "Kostenstelle"));
            }
            set
            {
                mclsIniFileHandler.SetValue("ObjectDetails_CostCenter", value);
            }
        }

        /// <summary>
        /// Target path for the Procorner export, filed under objects rather than under its own
        /// category.
        /// </summary>
        [Category("Objekte"), Description("Pfad für die ProCorner Export Datei")]
        [DefaultValue("")]
        [DisplayName("Procorner Exportpfad")]
        [StringLength(150)]
        public string PathForProcornerExport
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("PathForProcornerExport", ""));
            }
            set
            {
                mclsIniFileHandler.SetValue("PathForProcornerExport", value);
            }
        }

        /// <summary>
        /// Per the description, false hides the price columns in the main object view so the view
        /// loads faster.
        /// </summary>
        [Category("Objekte"), Description("Preisspalten in der Hauptansicht der Objekte anzeigen (Nein beschleunigt die Ansicht)")]
        [DefaultValue(true)]
        [DisplayName("Objekt Preisspalten")]
        public bool Objects_UsePricesInMainWindow
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Objects_UsePricesInMainWindow", true));
            }
            set
            {
                mclsIniFileHandler.SetValue("Objects_UsePricesInMainWindow", value);
            }
        }

        /// <summary>
        /// Caption for the producer field.
        /// </summary>
        [Category("Objekte"), Description("Bezeichnung für Feld Hersteller")]
        [DefaultValue("Hersteller")]
        [DisplayName("Bezeichnung Hersteller")]
        public string ProducerDescription
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("ProducerDescription", "Hersteller"));
            }
            set
            {
                mclsIniFileHandler.SetValue("ProducerDescription", value);
            }
        }

        /// <summary>
        /// Caption for the driving time field, with "min." as part of the default text.
        /// </summary>
        [Category("Objekte"), Description("Bezeichnung für Feld Fahrtzeit")]
        [DisplayName("Bezeichnung Fahrtzeit")]
        [DefaultValue("Fahrtzeit min.")]
        public string ObjectsDrivingTimeDescription
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("ObjectsDrivingTimeDescription", "Fahrtzeit min."));
            }
            set
            {
                mclsIniFileHandler.SetValue("ObjectsDrivingTimeDescription", value);
            }
        }

        /// <summary>
        /// Caption for the data sheet tab.
        /// </summary>
        [Category("Objekte"), Description("Bezeichnung für Reiter Datenblatt")]
        [DefaultValue("Datenblatt")]
        [DisplayName("Reiter Datenblatt")]
        public string ObjectsTabPageDataSheetDescription
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("ObjectsTabPageDataSheetDescription", "Datenblatt"));
            }
            set
            {
                mclsIniFileHandler.SetValue("ObjectsTabPageDataSheetDescription", value);
            }
        }

        /// <summary>
        /// The colour is kept as a single Int32 and read through DataHandler.CInt. The attribute
        /// default and the GetValue fallback hold the same number.
        /// </summary>
        [Category("Objekte"), Description("Farbe für Objekte im Geräte / Objektverleih")]
        [DefaultValue(-16777216)]
        [DisplayName("Objektfarbe im Verleih")]
        public Int32 ObjectsColorInInstrumentsBooking
        {
            get
            {
                return DataHandler.CInt(mclsIniFileHandler.GetValue("ObjectsColorInInstrumentsBooking", -16777216));
            }
            set
            {
                mclsIniFileHandler.SetValue("ObjectsColorInInstrumentsBooking", value);
            }
        }

        /// <summary>
        /// Number of days proposed as an object's guarantee period. Per the description, 0 means
        /// nothing is proposed.
        /// </summary>
        [Category("Objekte"), Description("Standardwert für Anzahl Tage, für die Garantiedauer der Anlage (bei 0 kein Vorschlag)")]
        [DefaultValue(365)]
        [DisplayName("Garantiedauer")]
        public Int32 ObjectsDefaultGuaranteeDays
        {
            get
            {
                return DataHandler.CInt(mclsIniFileHandler.GetValue("ObjectsDefaultGuaranteeDays", 365));
            }
            set
            {
                mclsIniFileHandler.SetValue("ObjectsDefaultGuaranteeDays", value);
            }
        }

        /// <summary>
        /// Name given to a newly created object.
        /// </summary>
        [Category("Objekte"), Description("Standardwert Objektname bei Neuanlage")]
        [DefaultValue("Neues Objekt")]
        [DisplayName("Neuer Objektname")]
        public string ObjectsDefaultName
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("ObjectsDefaultName", "Neues Objekt"));
            }
            set
            {
                mclsIniFileHandler.SetValue("ObjectsDefaultName", value);
            }
        }

        /// <summary>
        /// Menu caption for objects. It shares its display name with DescriptionFromGroups, so only
        /// the description tells the two apart in a grid.
        /// </summary>
        [Category("Objekte"), Description("Menübezeichnung der Objekte")]
        [DefaultValue("Objekte/Anlagen")]
        [DisplayName("Anlagenbezeichnung")]
        public string ObjectsMenueCaption
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("ObjectsMenueCaption", "Objekte/Anlagen"));
            }
            set
            {
                mclsIniFileHandler.SetValue("ObjectsMenueCaption", value);
            }
        }

        /// <summary>
        /// Number of years of documents shown for an object. Negative or zero values are not
        /// blocked by the setter.
        /// </summary>
        [Category("Objekte"), Description("Anzahl Jahre, die bei den Dokumenten angezeigt werden")]
        [DefaultValue(5)]
        [DisplayName("Objekt Dokumente Anzahl Jahre")]
        public Int32 ObjectsDocumentYears
        {
            get
            {
                return DataHandler.CInt(mclsIniFileHandler.GetValue("ObjectsDocumentYears", 5));
            }
            set
            {
                mclsIniFileHandler.SetValue("ObjectsDocumentYears", value);
            }
        }
        #endregion

        #region Belegerfassung Formatierungen
        /// <summary>
        /// Printer name used when rendering the report. "Standard" is stored as an ordinary name
        /// string.
        /// </summary>
        [Category("Belegerfassung Formatierungen"), Description("Name des Druckers, der für das Rendern des Berichtes verwendet wird")]
        [DefaultValue("Standard")]
        [DisplayName("Formattierungsdrucker")]
        public string DocsFormatting_UsedFormattingPrinter
        {
            get
            {
                return DataHandler.CString(mclsIniFileHandler.GetValue("DocsFormatting_UsedFormattingPrinter", "Standard"));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsFormatting_UsedFormattingPrinter", value);
            }
        }

        /// <summary>
        /// Per the description, turning this on uses the template's formatting for the detail table
        /// and can slow down document building.
        /// </summary>
        [Category("Belegerfassung Formatierungen"), Description("Formatierung der Detailtabelle aus der Vorlage verwenden. Dokumentaufbau kann dadurch länger dauern")]
        [DefaultValue(false)]
        [DisplayName("Template für Detailtabelle verwenden")]
        public bool DocsFormatting_UseTemplateInDetailtable
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsFormatting_UseTemplateInDetailtable", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsFormatting_UseTemplateInDetailtable", value);
            }
        }

        /// <summary>
        /// Bold formatting for groups. The matching underline and italic settings follow, and the
        /// same three exist again for main groups.
        /// </summary>
        [Category("Belegerfassung Formatierungen"), Description("Gruppen fett formatieren")]
        [DefaultValue(false)]
        [DisplayName("Gruppen fett")]
        public bool DocsFormatting_UseBoldOnGroups
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsFormatting_UseBoldOnGroups", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsFormatting_UseBoldOnGroups", value);
            }
        }

        /// <summary>
        /// Unlike the bool style flags, underlining is an enum value from SDTextControl's
        /// txFontUnderlineStyle, stored as a number.
        /// </summary>
        [Category("Belegerfassung Formatierungen"), Description("Gruppen unterstrichen formatieren")]
        [DefaultValue(txFontUnderlineStyle.Single)]
        [DisplayName("Gruppen unterstrichen")]
        public txFontUnderlineStyle DocsFormatting_UseUnderlineOnGroups
        {
            get
            {
                // The stored value is converted to Int16 and then to the enum. The fallback passed
                // to GetValue is the int value of Single, so an unset key gives Single. A stored
                // text such as "Single" cannot be parsed by Convert.ToInt16 and throws.
                txFontUnderlineStyle style = (txFontUnderlineStyle)Enum.ToObject(typeof(txFontUnderlineStyle), Convert.ToInt16(mclsIniFileHandler.GetValue("DocsFormatting_UseUnderlineOnGroups", (int)txFontUnderlineStyle.Single)));
                // Enum.ToObject accepts numbers that name no member. IsDefined catches them, so a
                // stored 99 that matches no member reads back as Single.
                return Enum.IsDefined(typeof(txFontUnderlineStyle), style) ? style : txFontUnderlineStyle.Single;
            }
            set
            {
                // Saved as an Int16 number, not as the member name, which keeps the getter's
                // Convert.ToInt16 able to read it back. A member whose value does not fit in Int16
                // would throw an OverflowException here.
                mclsIniFileHandler.SetValue("DocsFormatting_UseUnderlineOnGroups", Convert.ToInt16(value));
            }
        }

        /// <summary>
        /// Italic formatting for groups.
        /// </summary>
        [Category("Belegerfassung Formatierungen"), Description("Gruppen kursiv formatieren")]
        [DefaultValue(false)]
        [DisplayName("Gruppen kursiv")]
        public bool DocsFormatting_UseItalicOnGroups
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsFormatting_UseItalicOnGroups", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsFormatting_UseItalicOnGroups", value);
            }
        }

        /// <summary>
        /// Bold formatting for main groups.
        /// </summary>
        [Category("Belegerfassung Formatierungen"), Description("Hauptgruppen fett formatieren")]
        [DefaultValue(false)]
        [DisplayName("Hauptgruppen fett")]
        public bool DocsFormatting_UseBoldOnMainGroups
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsFormatting_UseBoldOnMainGroups", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsFormatting_UseBoldOnMainGroups", value);
            }
        }

        /// <summary>
        /// Same enum handling as the group underline, under its own key.
        /// </summary>
        [Category("Belegerfassung Formatierungen"), Description("Hauptgruppen unterstrichen formatieren")]
        [DefaultValue(txFontUnderlineStyle.Single)]
        [DisplayName("Hauptgruppen unterstrichen")]
        public txFontUnderlineStyle DocsFormatting_UseUnderlineOnMainGroups
        {
            get
            {
                // The same read path as for groups: an Int16 conversion with Single as the
                // fallback for a missing key.
                txFontUnderlineStyle style = (txFontUnderlineStyle)Enum.ToObject(typeof(txFontUnderlineStyle), Convert.ToInt16(mclsIniFileHandler.GetValue("DocsFormatting_UseUnderlineOnMainGroups", (int)txFontUnderlineStyle.Single)));
                // Undefined numbers again fall back to Single.
                return Enum.IsDefined(typeof(txFontUnderlineStyle), style) ? style : txFontUnderlineStyle.Single;
            }
            set
            {
                // Stored as an Int16 number, matching the getter above.
                mclsIniFileHandler.SetValue("DocsFormatting_UseUnderlineOnMainGroups", Convert.ToInt16(value));
            }
        }

        /// <summary>
        /// Italic formatting for main groups.
        /// </summary>
        [Category("Belegerfassung Formatierungen"), Description("Hauptgruppen kursiv formatieren")]
        [DefaultValue(false)]
        [DisplayName("Hauptgruppen kursiv")]
        public bool DocsFormatting_UseItalicOnMainGroups
        {
            get
            {
                return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsFormatting_UseItalicOnMainGroups", false));
            }
            set
            {
                mclsIniFileHandler.SetValue("DocsFormatting_UseItalicOnMainGroups", value);
            }
        }
        #endregion

    }
}
