/*
 * Maps DATANORM catalogue lines onto typed records, one class per record type, in a V4 and a V5
 * namespace. Every record except the V4 header derives from DatanormFields, which keeps the split
 * fields in marrFields and reads them by fixed position through Get, Int and Flag. The per-type
 * properties only choose the index and, for coded fields, cast the number to an enum. A record is
 * either read from a line through the (rec, satzart) constructor or, for the V5 types with a
 * parameterless constructor, built empty and filled through the setters. The V4 header alone is
 * fixed-width and keeps the raw padded line instead of fields.
 */
using System;
using System.Globalization;

namespace ZallaFen.Datanorm
{
    /// <summary>
    /// A semicolon-separated DATANORM record read from a line or built field by field; fields
    /// are addressed by their position (0 is the record type). Unset fields read as null.
    /// </summary>
    public class DatanormFields : DatanormRecords
    {
        /// <summary>
        /// Splitting and the record-type check are left to the inherited SplitAndCheckRecord, which
        /// fills marrFields; each subclass passes its own type letter.
        /// </summary>
        public DatanormFields(string rec, string satzart)
        {
            this.SplitAndCheckRecord(rec, satzart);
        }

        /// <summary>
        /// Builds an empty record for writing: all count slots start as "", so unset fields read as
        /// empty text, and slot 0 holds the type letter. count must be at least 1, or the
        /// assignment to slot 0 throws.
        /// </summary>
        public DatanormFields(string satzart, int count)
        {
            this.marrFields = new string[count];
            for (int i = 0; i < count; i++) this.marrFields[i] = "";
            this.marrFields[0] = satzart;
        }

        protected object Get(int i)
        {
            return this.RecordPart(this.marrFields, i);
        }

        protected void Set(int i, object value)
        {
            // Writing past the end grows the array to i + 1, and Array.Resize leaves any new slots
            // between the old end and i null. Example: a 9-field P record set at position 12
            // becomes 13 long, with 9 to 11 null.
            if (i >= this.marrFields.Length) Array.Resize(ref this.marrFields, i + 1);
            // Semicolons in a value become commas because the semicolon separates fields; a kept
            // semicolon would shift every later field when the line is read back.
            this.marrFields[i] = DataHandler.CString(value).Replace(";", ",");
        }

        protected int Int(int i)
        {
            // Every enum cast below takes its number from here, so DataHandler.CInt decides what a
            // blank or non-numeric field becomes.
            return DataHandler.CInt(Get(i));
        }

        // Flags given as digits or as the letters S, R and W (value 3, 4, 5).
        protected int Flag(int i)
        {
            // The text is trimmed and upper-cased first, so " r" matches the R case and yields 4.
            // Anything other than S, R or W falls back to the numeric reading, so "2" still yields
            // 2.
            switch (DataHandler.CString(Get(i)).Trim().ToUpperInvariant())
            {
                case "S": return 3;
                case "R": return 4;
                case "W": return 5;
                default: return Int(i);
            }
        }
    }
}

namespace ZallaFen.Datanorm.V4
{
    /// <summary>
    /// The enum values mirror the numeric codes in the records. Casting an int to an enum never
    /// fails in C#, so an unknown code arrives as an unnamed value.
    /// </summary>
    public enum enuPreiskennzeichen { Preis1 = 1, Preis2 = 2 }
    public enum enuRabattkennzeichen { Rabattgruppe = 0, Multi = 1, MultiPer1000 = 2, Teuerungszuschlag = 3 }
    public enum enuBearbeitungsmerker { Rohstoff = 3, KundenmaterialVPE = 4, MaterialVPE = 6 }

    // Fixed-width header: date TTMMJJ at 3, two information texts of 40 characters from 9.
    public class RecordTypeV
    {
        /// <summary>
        /// Holds the raw header line, padded to 128 characters so every Substring below stays in
        /// range even when the line is short.
        /// </summary>
        private readonly string msRecord;

        public RecordTypeV(string rec)
        {
            // Only a null line or one not starting with V is rejected; the rest of the layout is
            // not checked.
            if (rec == null || !rec.StartsWith("V")) throw new Exception("Wrong format for this record-type !");
            msRecord = rec.PadRight(128);
        }

        public DateTime Datum
        {
            get
            {
                DateTime d;
                // Parsed exactly as ddMMyy with the invariant culture; a blank or invalid date
                // yields DateTime.MinValue instead of throwing.
                return DateTime.TryParseExact(msRecord.Substring(2, 6), "ddMMyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
            }
        }

        /// <summary>
        /// The zero-based indexes 8 and 48 are the positions 9 and 49. Trimming makes a missing
        /// text, which is only padding, read as an empty string.
        /// </summary>
        public string Informationstext1 { get { return msRecord.Substring(8, 40).Trim(); } }
        public string Informationstext2 { get { return msRecord.Substring(48, 40).Trim(); } }
    }

    // A;Verarbeitungskennzeichen;ArtikelNr;Textkennzeichen;Kurztext1;Kurztext2;Preiskennzeichen;Preiseinheit;Mengeneinheit;Preis;Rabattgruppe;Hauptwarengruppe
    public class RecordTypeA : DatanormFields
    {
        public RecordTypeA(string rec) : base(rec, "A") { }
        public object ArtikelNr { get { return Get(2); } }
        public object Kurztext1 { get { return Get(4); } }
        public object Kurztext2 { get { return Get(5); } }
        /// <summary>
        /// Positions 1 and 3 have no property here; the price flag is read as a plain number,
        /// without the letter mapping of Flag.
        /// </summary>
        public enuPreiskennzeichen Preiskennzeichen { get { return (enuPreiskennzeichen)Int(6); } }
        public object Preiseinheit { get { return Get(7); } }
        public object Mengeneinheit { get { return Get(8); } }
        public object Preis { get { return Get(9); } }
        public object Rabattgruppe { get { return Get(10); } }
        public object Hauptwarengruppe { get { return Get(11); } }
    }

    // B;Verarbeitungskennzeichen;ArtikelNr;Matchcode
    public class RecordTypeB : DatanormFields
    {
        public RecordTypeB(string rec) : base(rec, "B") { }
        public object Verarbeitungskennzeichen { get { return Get(1); } }
        public object ArtikelNr { get { return Get(2); } }
        public object Matchcode { get { return Get(3); } }
    }

    // P;A; then up to three articles: ArtikelNr;Preiskennzeichen;Preis;Rabattkennzeichen;Rabatt (three times)
    public class RecordTypeP : DatanormFields
    {
        public RecordTypeP(string rec) : base(rec, "P") { }
        /// <summary>
        /// Each article block is nine fields wide, so article k starts at 2 + (k - 1) * 9. Article
        /// 2 therefore has its number at 11, its price flag at 12 and its discount flag at 14. The
        /// Preis and RabattMulti properties below use the same offsets written out: 4, 13, 22 and
        /// 6, 15, 24.
        /// </summary>
        private string Nr(int k) { return DataHandler.CString(Get(2 + (k - 1) * 9)); }
        private enuPreiskennzeichen Pk(int k) { return (enuPreiskennzeichen)Int(3 + (k - 1) * 9); }
        private enuRabattkennzeichen Rk(int k) { return (enuRabattkennzeichen)Int(5 + (k - 1) * 9); }
        public string ArtikelNr_1 { get { return Nr(1); } }
        public string ArtikelNr_2 { get { return Nr(2); } }
        public string ArtikelNr_3 { get { return Nr(3); } }
        public enuPreiskennzeichen Preiskennzeichen_1 { get { return Pk(1); } }
        public enuPreiskennzeichen Preiskennzeichen_2 { get { return Pk(2); } }
        public enuPreiskennzeichen Preiskennzeichen_3 { get { return Pk(3); } }
        public object Preis_1 { get { return Get(4); } }
        public object Preis_2 { get { return Get(13); } }
        public object Preis_3 { get { return Get(22); } }
        public enuRabattkennzeichen Rabattkennzeichen_1_1 { get { return Rk(1); } }
        public enuRabattkennzeichen Rabattkennzeichen_2_1 { get { return Rk(2); } }
        public enuRabattkennzeichen Rabattkennzeichen_3_1 { get { return Rk(3); } }
        public object RabattMulti_1_1 { get { return Get(6); } }
        public object RabattMulti_2_1 { get { return Get(15); } }
        public object RabattMulti_3_1 { get { return Get(24); } }
    }

    // R;Verarbeitungskennzeichen;Rabattgruppe;Rabattkennzeichen;Rabatt;Bezeichnung
    public class RecordTypeR : DatanormFields
    {
        public RecordTypeR(string rec) : base(rec, "R") { }
        public object Rabattgruppe { get { return Get(2); } }
        public enuRabattkennzeichen Rabattkennzeichen { get { return (enuRabattkennzeichen)Int(3); } }
        public object RabattMulti { get { return Get(4); } }
        public object Rabattgruppenbezeichnung { get { return Get(5); } }
    }

    // S;Verarbeitungskennzeichen;Hauptwarengruppe;Bezeichnung;Warengruppe;Bezeichnung
    public class RecordTypeS : DatanormFields
    {
        public RecordTypeS(string rec) : base(rec, "S") { }
        public object Hauptwarengruppe { get { return Get(2); } }
        public object HauptWgrBezeichnung { get { return Get(3); } }
        public object Warengruppe { get { return Get(4); } }
        public object WgrBezeichnung { get { return Get(5); } }
    }

    // T;Verarbeitungskennzeichen;ArtikelNr;Zeile;Text
    public class RecordTypeT : DatanormFields
    {
        public RecordTypeT(string rec) : base(rec, "T") { }
        public string ArtikelNr_1 { get { return DataHandler.CString(Get(2)); } }
        public object Zeile { get { return Get(3); } }
        /// <summary>
        /// Rejoins everything from position 4 with semicolons, because a text that contains
        /// semicolons was split into several fields, and trims trailing empty fields. Example: the
        /// fields T, N, 100, 1, "a", "b", "" give "a;b". With fewer than 4 fields, Min and Max make
        /// the start equal to the array length and the count 0, giving "".
        /// </summary>
        public string TextFull { get { return string.Join(";", this.marrFields, Math.Min(4, this.marrFields.Length), Math.Max(0, this.marrFields.Length - 4)).TrimEnd(';'); } }
    }

    // Z;ArtikelNr;Bearbeitungsmerker;Rohstoffmerker;Gewicht;Umrechnungsfaktor
    public class RecordTypeZ : DatanormFields
    {
        public RecordTypeZ(string rec) : base(rec, "Z") { }
        /// <summary>
        /// ArtikelNr sits at position 1 here, one place earlier than in the other V4 records.
        /// </summary>
        public object ArtikelNr { get { return Get(1); } }
        public enuBearbeitungsmerker Bearbeitungsmerker { get { return (enuBearbeitungsmerker)Int(2); } }
        public object Rohstoffmerker_B3_B4_B6 { get { return Get(3); } }
        /// <summary>
        /// The B4 and B6 properties read the same positions; the Bearbeitungsmerker at position 2
        /// tells which meaning applies.
        /// </summary>
        public object Gewicht_B4 { get { return Get(4); } }
        public object Gewicht_B6 { get { return Get(4); } }
        public object UmrechnungsfaktorGewicht_B4 { get { return Get(5); } }
        public object UmrechnungsfaktorGewicht_B6 { get { return Get(5); } }
    }
}

namespace ZallaFen.Datanorm.V5
{
    public enum enuPreiskennzeichen { Preis1 = 1, Preis2 = 2, PreisS = 3, PreisR = 4, PreisW = 5 }
    public enum enuRabattkennzeichen { Rabattgruppe = 0, Multi = 1, MultiPer1000 = 2, Teuerungszuschlag = 3 }
    public enum enuBearbeitungsmerker { B2ohneVPE = 2, B3mitVPE = 3 }
    public enum enuLeistungssatz { Leistungssatz = 1 }

    // V;050;Datenkennzeichen;Datum JJJJMMTT;Waehrung;Dateninhaltsbeschreibung;Copyright
    public class RecordTypeV : DatanormFields
    {
        /// <summary>
        /// Built for writing with seven empty fields and position 1 preset to "050".
        /// </summary>
        public RecordTypeV() : base("V", 7) { Set(1, "050"); }
        public RecordTypeV(string rec) : base(rec, "V") { }
        public object Datenkennzeichen { get { return Get(2); } set { Set(2, value); } }
        public DateTime DatumErstellung
        {
            get
            {
                DateTime d;
                // Tries yyyyMMdd first and ddMMyyyy second; an empty or unparsable field gives
                // DateTime.MinValue. The setter always writes the yyyyMMdd form.
                return DateTime.TryParseExact(DataHandler.CString(Get(3)), new[] { "yyyyMMdd", "ddMMyyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
            }
            set { Set(3, value.ToString("yyyyMMdd", CultureInfo.InvariantCulture)); }
        }
        public object Waehrungskennzeichen { get { return Get(4); } set { Set(4, value); } }
        public string Dateninhaltsbeschreibung { get { return DataHandler.CString(Get(5)); } set { Set(5, value); } }
        public string CopyrightMitteilung { get { return DataHandler.CString(Get(6)); } set { Set(6, value); } }
    }

    // A;Verarbeitungsmerker;ArtikelNr;Textkennzeichen;Kurztext1;Kurztext2;Preiskennzeichen;Preiseinheit;Mengeneinheit;Preis;Rabattgruppe;Hauptwarengruppe;Warengruppe;EAN;Matchcode
    public class RecordTypeA : DatanormFields
    {
        /// <summary>
        /// Fifteen empty fields, positions 0 to 14, which covers every property below up to
        /// Matchcode.
        /// </summary>
        public RecordTypeA() : base("A", 15) { }
        public RecordTypeA(string rec) : base(rec, "A") { }
        public object Verarbeitungsmerker { get { return Get(1); } set { Set(1, value); } }
        public object ArtikelNr { get { return Get(2); } set { Set(2, value); } }
        public object TextkennzeichenAsObject { get { return Get(3); } set { Set(3, value); } }
        public object Kurztext1 { get { return Get(4); } set { Set(4, value); } }
        public object Kurztext2 { get { return Get(5); } set { Set(5, value); } }
        /// <summary>
        /// Read through Flag, so both digits and the letters S, R and W map onto the enum. Writing
        /// goes through PreiskennzeichenAsObject, which stores the value as given.
        /// </summary>
        public enuPreiskennzeichen Preiskennzeichen { get { return (enuPreiskennzeichen)Flag(6); } }
        public object PreiskennzeichenAsObject { get { return Get(6); } set { Set(6, value); } }
        public object Preiseinheit { get { return Get(7); } set { Set(7, value); } }
        public object Mengeneinheit { get { return Get(8); } set { Set(8, value); } }
        public object Preis { get { return Get(9); } set { Set(9, value); } }
        public object Rabattgruppe { get { return Get(10); } set { Set(10, value); } }
        public object Hauptwarengruppe { get { return Get(11); } set { Set(11, value); } }
        public object Warengruppe { get { return Get(12); } set { Set(12, value); } }
        public object EAN { get { return Get(13); } set { Set(13, value); } }
        public object Matchcode { get { return Get(14); } set { Set(14, value); } }
    }

    // B;Verarbeitungsmerker;ArtikelNr
    public class RecordTypeB : DatanormFields
    {
        public RecordTypeB(string rec) : base(rec, "B") { }
        public string Verarbeitungsmerker { get { return DataHandler.CString(Get(1)); } }
        public object ArtikelNr { get { return Get(2); } }
    }

    // C;Verarbeitungsmerker;ArtikelNr;Verwendungszweck;DIN-Gewicht kg;Handelsgewicht kg
    public class RecordTypeC : DatanormFields
    {
        public RecordTypeC(string rec) : base(rec, "C") { }
        public object ArtikelNr { get { return Get(2); } }
        public enuLeistungssatz Verwendungszweck { get { return (enuLeistungssatz)Int(3); } }
        public object DINGewichtInKg { get { return Get(4); } }
        public object HandelsGewichtInKg { get { return Get(5); } }
    }

    // P;Verarbeitungsmerker;ArtikelNr;Preiskennzeichen;Preiseinheit;Preis;Rabattkennzeichen;Rabatt;Rabattgruppe
    public class RecordTypeP : DatanormFields
    {
        /// <summary>
        /// Nine fields with position 1 preset to "A". The record has no property for position 1, so
        /// this preset is what a built record writes there.
        /// </summary>
        public RecordTypeP() : base("P", 9) { Set(1, "A"); }
        public RecordTypeP(string rec) : base(rec, "P") { }
        public object ArtikelNr { get { return Get(2); } set { Set(2, value); } }
        public enuPreiskennzeichen Preiskennzeichen { get { return (enuPreiskennzeichen)Flag(3); } }
        public object PreiskennzeichenAsObject { get { return Get(3); } set { Set(3, value); } }
        public object Preiseinheit { get { return Get(4); } set { Set(4, value); } }
        public object Preis { get { return Get(5); } set { Set(5, value); } }
        /// <summary>
        /// The discount flag is read with Int, not Flag, so letters in this field are not mapped.
        /// </summary>
        public enuRabattkennzeichen Rabattkennzeichen_1 { get { return (enuRabattkennzeichen)Int(6); } }
        public object Rabattkennzeichen_1_AsObject { get { return Get(6); } set { Set(6, value); } }
        public object RabattMulti_1 { get { return Get(7); } set { Set(7, value); } }
        public object Rabattgruppe { get { return Get(8); } set { Set(8, value); } }
    }

    // R;Verarbeitungsmerker;Rabattgruppe;Rabattkennzeichen;Rabatt/Multi/Zuschlag;Bezeichnung
    public class RecordTypeR : DatanormFields
    {
        /// <summary>
        /// Six fields with position 1 preset to "A", as in the P record.
        /// </summary>
        public RecordTypeR() : base("R", 6) { Set(1, "A"); }
        public RecordTypeR(string rec) : base(rec, "R") { }
        public object Rabattgruppe { get { return Get(2); } set { Set(2, value); } }
        public enuRabattkennzeichen Rabattkennzeichen { get { return (enuRabattkennzeichen)Int(3); } }
        public object RabattkennzeichenAsObject { get { return Get(3); } set { Set(3, value); } }
        public object RabattMultiZuschlag { get { return Get(4); } set { Set(4, value); } }
        public object Rabattgruppenbezeichnung { get { return Get(5); } set { Set(5, value); } }
    }

    // S;Verarbeitungsmerker;Hauptwarengruppe;Warengruppe;Bezeichnung
    public class RecordTypeS : DatanormFields
    {
        /// <summary>
        /// Five fields with position 1 preset to "A"; Warengruppe and Bezeichnung follow directly
        /// at 3 and 4.
        /// </summary>
        public RecordTypeS() : base("S", 5) { Set(1, "A"); }
        public RecordTypeS(string rec) : base(rec, "S") { }
        public object Hauptwarengruppe { get { return Get(2); } set { Set(2, value); } }
        public object Warengruppe { get { return Get(3); } set { Set(3, value); } }
        public object Bezeichnung { get { return Get(4); } set { Set(4, value); } }
    }

    // T;Verarbeitungsmerker;TextNr;ZeilenNr;Unterkennzeichen;Textzeile
    public class RecordTypeT : DatanormFields
    {
        public RecordTypeT(string rec) : base(rec, "T") { }
        public object TextNr { get { return Get(2); } }
        public object ZeilenNr { get { return Get(3); } }
        public object Unterkennzeichen { get { return Get(4); } }
        public object Textzeile { get { return Get(5); } }
    }

    // Z;Verarbeitungsmerker;ArtikelNr;Bearbeitungsmerker;Rohstoffmerker;Gewichtsanteil;Umrechnungsfaktor
    public class RecordTypeZ : DatanormFields
    {
        public RecordTypeZ(string rec) : base(rec, "Z") { }
        public object ArtikelNr { get { return Get(2); } }
        /// <summary>
        /// The B2 and B3 properties below share positions 5 and 6; the Bearbeitungsmerker read here
        /// decides which meaning applies.
        /// </summary>
        public enuBearbeitungsmerker Bearbeitungsmerker { get { return (enuBearbeitungsmerker)Int(3); } }
        public object Rohstoffmerker_B2_B3 { get { return Get(4); } }
        public object Gewichtsanteil_B2 { get { return Get(5); } }
        public object Gewichtsanteil_B3 { get { return Get(5); } }
        public object Umrechnungsfaktor2_B2 { get { return Get(6); } }
        public object Umrechnungsfaktor2_B3 { get { return Get(6); } }
    }
}
