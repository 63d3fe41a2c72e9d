/*
 * Maps row tables between a document-row layout (Line, PosType, DescriptionLine1, Quantity and
 * price columns) and two position layouts whose empty tables are built by the static schema
 * methods. The two forward converters walk the input in order, turn each PosType letter into a
 * Kennung and keep only rows that received one. The reverse converters clone a caller-supplied
 * target schema, turn Kennung back into PosType, and can insert subtotal rows, shifting every
 * later Line to make room. All four loops share one field holding the index of the row just
 * handled, and each pass calls OnProgress, which also pumps the Windows message queue.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ZallaFen.SDSys;
using ZallaFen.SDHelpers;

namespace ZallaFen.Oenorm
{
    /// <summary>
    /// Converts row tables between the ZenlaVik document-row layout and the ONLV/ONLB layouts, and
    /// raises Progress once per input row.
    /// </summary>
    public class Conversions
    {
        /// <summary>
        /// Handlers run on the converting thread between rows; read CurrentProgress inside them to
        /// learn which input row was just processed.
        /// </summary>
        public event EventHandler Progress;
        /// <summary>
        /// Zero-based index of the input row most recently converted, written by every conversion
        /// method; it keeps its last value between calls and is not reset when the input table is
        /// empty.
        /// </summary>
        private int miCurrentProgress;

        public Conversions()
        {

        }

        /// <summary>
        /// An index, not a count: for an input of 10 rows the last value seen is 9, so a progress
        /// bar must compare against Rows.Count - 1 or add one.
        /// </summary>
        public int CurrentProgress
        {
            get { return miCurrentProgress; }
        }

        /// <summary>
        /// Builds an empty ONLV table. The column names must match those read in
        /// ConvertONLVToZenlaVikTable.
        /// </summary>
        public static DataTable SchemaTableONLV()
        {
            // The table name differs from the LB schema's, which a DataSet needs if both tables
            // are placed in the same one.
            DataTable dtRecords = new DataTable("LVPositionen");

            DataColumn dcRowIndex;
            DataColumn dcKennung;
            DataColumn dcHauptgruppe;
            DataColumn dcObergruppe;
            DataColumn dcLeistungsgruppe;
            DataColumn dcUnterleistungsgruppe;
            DataColumn dcPositionsnummer;
            DataColumn dcPosition;
            DataColumn dcUeberschrift;
            DataColumn dcVorbemerkung;
            DataColumn dcHerkunftskennzeichen;
            DataColumn dcKurztext;
            DataColumn dcLangtext;
            DataColumn dcEinheit;
            DataColumn dcPositionstyp;
            DataColumn dcLeistungsteil;
            DataColumn dcPreisanteil1;
            DataColumn dcPreisanteil2;
            DataColumn dcGesamtpreis;
            DataColumn dcPospreis;
            DataColumn dcMenge;

            // Type.GetType("System.Int32") resolves to the same type as typeof(int); RowIndex is
            // the only integer column and carries the source Line number.
            dcRowIndex = new DataColumn("RowIndex", Type.GetType("System.Int32"));
            dtRecords.Columns.Add(dcRowIndex);

            dcKennung = new DataColumn("Kennung", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcKennung);

            dcHauptgruppe = new DataColumn("Hauptgruppe", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcHauptgruppe);

            dcObergruppe = new DataColumn("Obergruppe", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcObergruppe);

            dcLeistungsgruppe = new DataColumn("Leistungsgruppe", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcLeistungsgruppe);

            dcUnterleistungsgruppe = new DataColumn("Unterleistungsgruppe", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcUnterleistungsgruppe);

            dcPositionsnummer = new DataColumn("Positionsnummer", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcPositionsnummer);


            dcPosition = new DataColumn("Position", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcPosition);

            dcUeberschrift = new DataColumn("Ueberschrift", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcUeberschrift);

            dcVorbemerkung = new DataColumn("Vorbemerkung", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcVorbemerkung);

            dcHerkunftskennzeichen = new DataColumn("Herkunftskennzeichen", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcHerkunftskennzeichen);


            dcKurztext = new DataColumn("Kurztext", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcKurztext);

            dcLangtext = new DataColumn("Langtext", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcLangtext);

            dcEinheit = new DataColumn("Einheit", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcEinheit);

            dcPositionstyp = new DataColumn("Positionstyp", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcPositionstyp);


            // Leistungsteil and the four price columns, like Menge, are doubles; only this layout
            // has them, and ConvertONLVToZenlaVikTable checks for the Pospreis column before
            // reading any of them.
            dcLeistungsteil = new DataColumn("Leistungsteil", Type.GetType("System.Double"));
            dtRecords.Columns.Add(dcLeistungsteil);

            dcPreisanteil1 = new DataColumn("Preisanteil1", Type.GetType("System.Double"));
            dtRecords.Columns.Add(dcPreisanteil1);

            dcPreisanteil2 = new DataColumn("Preisanteil2", Type.GetType("System.Double"));
            dtRecords.Columns.Add(dcPreisanteil2);

            dcGesamtpreis = new DataColumn("Gesamtpreis", Type.GetType("System.Double"));
            dtRecords.Columns.Add(dcGesamtpreis);

            dcPospreis = new DataColumn("Pospreis", Type.GetType("System.Double"));
            dtRecords.Columns.Add(dcPospreis);

            dcMenge = new DataColumn("Menge", Type.GetType("System.Double"));
            dtRecords.Columns.Add(dcMenge);

            return dtRecords;
        }


        /// <summary>
        /// Builds an empty table with the same text and grouping columns as the LV schema plus a
        /// string LBVersion column, but without Leistungsteil and the four price columns, so a
        /// table from here makes ConvertONLVToZenlaVikTable skip its price block.
        /// </summary>
        public static DataTable SchemaTableONLB()
        {
            DataTable dtRecords = new DataTable("LBPositionen");

            DataColumn dcRowIndex;
            DataColumn dcKennung;
            DataColumn dcHauptgruppe;
            DataColumn dcObergruppe;
            DataColumn dcLeistungsgruppe;
            DataColumn dcUnterleistungsgruppe;
            DataColumn dcPositionsnummer;
            DataColumn dcPosition;
            DataColumn dcUeberschrift;
            DataColumn dcVorbemerkung;
            DataColumn dcHerkunftskennzeichen;
            DataColumn dcKurztext;
            DataColumn dcLangtext;
            DataColumn dcEinheit;
            DataColumn dcPositionstyp;
            DataColumn dcMenge;
            DataColumn dcLBVersion;

            dcRowIndex = new DataColumn("RowIndex", Type.GetType("System.Int32"));
            dtRecords.Columns.Add(dcRowIndex);

            dcKennung = new DataColumn("Kennung", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcKennung);

            dcHauptgruppe = new DataColumn("Hauptgruppe", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcHauptgruppe);

            dcObergruppe = new DataColumn("Obergruppe", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcObergruppe);

            dcLeistungsgruppe = new DataColumn("Leistungsgruppe", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcLeistungsgruppe);

            dcUnterleistungsgruppe = new DataColumn("Unterleistungsgruppe", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcUnterleistungsgruppe);

            dcPositionsnummer = new DataColumn("Positionsnummer", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcPositionsnummer);


            dcPosition = new DataColumn("Position", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcPosition);

            dcUeberschrift = new DataColumn("Ueberschrift", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcUeberschrift);

            dcVorbemerkung = new DataColumn("Vorbemerkung", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcVorbemerkung);

            dcHerkunftskennzeichen = new DataColumn("Herkunftskennzeichen", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcHerkunftskennzeichen);


            dcKurztext = new DataColumn("Kurztext", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcKurztext);

            dcLangtext = new DataColumn("Langtext", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcLangtext);

            dcEinheit = new DataColumn("Einheit", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcEinheit);

            dcPositionstyp = new DataColumn("Positionstyp", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcPositionstyp);

            // LBVersion is added before Menge, so the last columns sit in a different order than
            // in the LV table; the conversions in this class address columns by name, not by
            // position.
            dcLBVersion = new DataColumn("LBVersion", Type.GetType("System.String"));
            dtRecords.Columns.Add(dcLBVersion);

            dcMenge = new DataColumn("Menge", Type.GetType("System.Double"));
            dtRecords.Columns.Add(dcMenge);

            return dtRecords;
        }

        /// <summary>
        /// Converts ZenlaVik positions to ONLV positions
        /// </summary>
        /// <param name="dtRecords">ZenlaVik position-table as dataset containing tblDocRow<br />
        /// Should be loaded sorted by line!</param>
        /// <returns>DataTable containing ONLV positions</returns>
        public DataTable ConvertZenlaVikTableToONLV(DataTable dtRecords)
        {
            // A fresh empty schema table per call; the input rows are only read, never modified.
            DataTable dtONLV = SchemaTableONLV();
            DataRow dr;

            // i indexes input rows; the output can hold fewer rows because unmapped types are not
            // added.
            for (int i = 0; i < dtRecords.Rows.Count; i++)
            {
                // NewRow only creates a detached row with the schema; nothing appears in dtONLV
                // until Rows.Add below, so rows that fail the Kennung check are simply discarded.
                dr = dtONLV.NewRow();

                // RowIndex keeps the source Line so the reverse conversion can rebuild Line values
                // from it.
                dr["RowIndex"] = dtRecords.Rows[i]["Line"];

                dr["Kurztext"] = dtRecords.Rows[i]["DescriptionLine1"];
                dr["Langtext"] = dtRecords.Rows[i]["DescriptionDetails"];
                dr["Menge"] = dtRecords.Rows[i]["Quantity"];
                dr["Einheit"] = dtRecords.Rows[i]["Measure"];
                dr["Position"] = dtRecords.Rows[i]["PosNr"];

                // Defaults set on every row: origin mark "+" and Leistungsteil 1; only the G case
                // changes the mark afterwards.
                dr["Herkunftskennzeichen"] = "+";
                dr["Leistungsteil"] = 1;

                // Letters map as H to LG, T to ULG, A, M and G to POS with prices, and L to an
                // empty POS; any other letter leaves Kennung unset.
                switch (dtRecords.Rows[i]["PosType"].ToString())
                {
                    case "H":
                        //Hauptgruppe
                        dr["Kennung"] = "LG";
                        // Heading rows carry their text twice, in Kurztext/Langtext from above and
                        // in Ueberschrift/Vorbemerkung; the reverse conversion reads Ueberschrift
                        // when Kurztext is empty and Vorbemerkung when Langtext is empty.
                        dr["Ueberschrift"] = dtRecords.Rows[i]["DescriptionLine1"];
                        dr["Vorbemerkung"] = dtRecords.Rows[i]["DescriptionDetails"];
                        break;
                    case "T":
                        //Titel/Untergruppe
                        dr["Kennung"] = "ULG";
                        dr["Ueberschrift"] = dtRecords.Rows[i]["DescriptionLine1"];
                        dr["Vorbemerkung"] = dtRecords.Rows[i]["DescriptionDetails"];
                        break;
                    case "A":
                    case "M":
                    case "G":
                        //Position arbeit/material
                        dr["Kennung"] = "POS";
                        // Pospreis is the full line amount, quantity times the adjusted piece
                        // price, not a unit price, and Gesamtpreis stays unset. Example: Quantity
                        // 2, PiecePrice 50, PlusMinusPercent 10 gives 110.
                        dr["Pospreis"] = CalcPosPriceFromDataRow(dtRecords.Rows[i]);
                        // Preisanteil1 is the labour share, and Preisanteil2 is the total minus
                        // the labour share.
                        dr["Preisanteil1"] = CalcLoanFromDataRow(dtRecords.Rows[i]);
                        dr["Preisanteil2"] = CalcMaterialFromDataRow(dtRecords.Rows[i]);

                        

                        // Within the shared A/M/G branch, G differs only by the "-" origin mark;
                        // its prices are computed the same way.
                        if (dtRecords.Rows[i]["PosType"].ToString() == "G")
                        {
                            dr["Herkunftskennzeichen"] = "-";
                        }
                       
                        break;
                    case "L":
                        //Leerposition
                        dr["Positionstyp"] = "E";
                        dr["Kennung"] = "POS";
                        break;
                }
                // Only rows whose PosType maps to a Kennung are kept. Other ZenlaVik types produce no
                // output row, but progress still advances.
                if (DataHandler.CString(dr["Kennung"]) != "")
                {
                    dtONLV.Rows.Add(dr);
                }

                // Set after the add decision, so handlers see the index of every input row whether
                // or not it was kept.
                miCurrentProgress = i;
                OnProgress();
            }

            return dtONLV;
        }

        /// <summary>
        /// Converts ZenlaVik positions to ONLB positions
        /// </summary>
        /// <param name="dtRecords">ZenlaVik position-table as dataset containing tblDocRow<br />
        /// Should be loaded sorted by line!</param>
        /// <returns>DataTable containing ONLB positions</returns>
        public DataTable ConvertZenlaVikTableToONLB(DataTable dtRecords)
        {
            // Mirrors the LV conversion but leaves Menge unset and computes no prices, matching a
            // schema without price columns.
            DataTable dtONLB = SchemaTableONLB();
            DataRow dr;

            for (int i = 0; i < dtRecords.Rows.Count; i++)
            {
                dr = dtONLB.NewRow();

                dr["RowIndex"] = dtRecords.Rows[i]["Line"];

                dr["Kurztext"] = dtRecords.Rows[i]["DescriptionLine1"];
                dr["Langtext"] = dtRecords.Rows[i]["DescriptionDetails"];
                dr["Einheit"] = dtRecords.Rows[i]["Measure"];

                dr["Herkunftskennzeichen"] = "+";

                dr["Position"] = dtRecords.Rows[i]["PosNr"];

                // Same letter mapping as the LV conversion, except that L rows get no
                // Positionstyp, so reading them back yields PosType A rather than L.
                switch (dtRecords.Rows[i]["PosType"].ToString())
                {
                    case "H":
                        //Hauptgruppe
                        dr["Kennung"] = "LG";
                        dr["Ueberschrift"] = dtRecords.Rows[i]["DescriptionLine1"];
                        dr["Vorbemerkung"] = dtRecords.Rows[i]["DescriptionDetails"];
                        break;
                    case "T":
                        //Titel/Untergruppe
                        dr["Kennung"] = "ULG";
                        dr["Ueberschrift"] = dtRecords.Rows[i]["DescriptionLine1"];
                        dr["Vorbemerkung"] = dtRecords.Rows[i]["DescriptionDetails"];
                        break;
                    case "A":
                    case "M":
                    case "G":
                        //Position arbeit/material
                        dr["Kennung"] = "POS";
                        if (dtRecords.Rows[i]["PosType"].ToString() == "G")
                        {
                            dr["Herkunftskennzeichen"] = "-";
                        }
                        break;
                    case "L":
                        //Leerposition
                        dr["Kennung"] = "POS";
                        break;
                }
                if (DataHandler.CString(dr["Kennung"]) != "")
                {
                    dtONLB.Rows.Add(dr);
                }

                miCurrentProgress = i;
                OnProgress();
            }
            return dtONLB;

        }

        /// <summary>
        /// Overload without subtotals: forwards with buildSums false, so no S rows are inserted.
        /// </summary>
        public DataTable ConvertONLBToZenlaVikTable(DataTable dtOnlvRecords, DataTable dtZenlaVikSchemaTable, int IdDoc, int IdDocType, int IdCompany)
        {
            return ConvertONLBToZenlaVikTable(dtOnlvRecords, dtZenlaVikSchemaTable, IdDoc, IdDocType, IdCompany, false);
        }
        /// <summary>
        /// Reads an LB table back into document rows. Quantity is always 0 and no prices are set;
        /// with buildSums true, subtotal rows of PosType S close each subgroup that ends with an
        /// ordinary position, and one more closes the whole list.
        /// </summary>
        public DataTable ConvertONLBToZenlaVikTable(DataTable dtOnlbRecords, DataTable dtZenlaVikSchemaTable, int IdDoc, int IdDocType, int IdCompany, bool buildSums)
        {
            // Clone copies columns, MaxLength values and constraints but no rows, so the schema
            // table itself is left unchanged.
            DataTable dtRecords = dtZenlaVikSchemaTable.Clone();
            // Holds the PosType assigned on the previous pass; it is reassigned on every pass,
            // including passes whose row was not added.
            string lastPosType = "";
            string positiontyp = "";


            // Number of subtotal rows inserted so far; it is added to each later RowIndex, so
            // source line numbers shift down by one per inserted subtotal.
            int iLineAddAfterSum = 0;
            // Null until the first pass ends; it serves both as the row being built and as the
            // flag that at least one input row was seen.
            DataRow lastDR = null;
            for (int i = 0; i < dtOnlbRecords.Rows.Count; i++)
            {
                // Inserts a subtotal row before each incoming row that is a subgroup (ULG), provided
                // the previous kept row was a plain position. The label uses the previous input
                // row's subgroup, so i is at least 1 here because lastDR is only set after the
                // first pass.
                if (buildSums && lastDR != null && dtOnlbRecords.Rows[i]["Kennung"].ToString() == "ULG" && lastPosType == "A")
                {
                    lastDR = dtRecords.NewRow();

                    lastDR["IdDoc"] = IdDoc;
                    lastDR["IdDocType"] = IdDocType;
                    lastDR["IdCompany"] = IdCompany;

                    lastDR["Line"] = DataHandler.CInt(dtOnlbRecords.Rows[i]["RowIndex"]) + iLineAddAfterSum;
                    lastDR["PosType"] = "S";
                    // The label comes from the previous input row's Unterleistungsgruppe, that is,
                    // from the group being closed.
                    lastDR["DescriptionLine1"] = "Summe " + dtOnlbRecords.Rows[i - 1]["Unterleistungsgruppe"].ToString();
                    dtRecords.Rows.Add(lastDR);
                    iLineAddAfterSum++;
                }

                lastDR = dtRecords.NewRow();

                lastDR["IdDoc"] = IdDoc;
                lastDR["IdDocType"] = IdDocType;
                lastDR["IdCompany"] = IdCompany;
                lastDR["Line"] = DataHandler.CInt(dtOnlbRecords.Rows[i]["RowIndex"]) + iLineAddAfterSum;

                // Kurztext is cut to the target column's MaxLength before assignment, because a
                // string column with a MaxLength rejects longer values.
                lastDR["DescriptionLine1"] = StringUtilities.Truncate(dtOnlbRecords.Rows[i]["Kurztext"].ToString(), dtRecords.Columns["DescriptionLine1"].MaxLength);
                // The long text goes through the reader's special-character replacement first; if
                // that yields nothing, the preliminary remark is used instead, which is how group
                // headings keep their Vorbemerkung text.
                lastDR["DescriptionDetails"] = Oenorm_A2063_Reader.ReplaceAllSpecailChars(dtOnlbRecords.Rows[i]["Langtext"].ToString());

                if (lastDR["DescriptionDetails"].ToString() == "")
                    lastDR["DescriptionDetails"] = dtOnlbRecords.Rows[i]["Vorbemerkung"];


                // Non-empty details are trimmed and end with exactly one line break. Example: "
                // Beton  " becomes "Beton" followed by Environment.NewLine.
                if (!String.IsNullOrEmpty(DataHandler.CString(lastDR["DescriptionDetails"])))
                    lastDR["DescriptionDetails"] = lastDR["DescriptionDetails"].ToString().Trim() + Environment.NewLine;

                lastDR["Measure"] = StringUtilities.Truncate(dtOnlbRecords.Rows[i]["Einheit"].ToString(), dtRecords.Columns["Measure"].MaxLength);
                // LB rows carry no quantities here, so every converted row starts at 0 whatever
                // the Menge column holds.
                lastDR["Quantity"] = 0;

                lastDR["PosNr"] = dtOnlbRecords.Rows[i]["Position"];

                // Positionstyp decides between an ordinary and an empty position below; a DBNull
                // value gives "" through ToString and so an ordinary position.
                positiontyp = dtOnlbRecords.Rows[i]["Positionstyp"].ToString();

                switch (dtOnlbRecords.Rows[i]["Kennung"].ToString())
                {
                    case "LG":
                        lastDR["PosType"] = "H";
                        // Ueberschrift is used only as a fallback when Kurztext produced an empty
                        // first line.
                        if (String.IsNullOrEmpty(DataHandler.CString(lastDR["DescriptionLine1"])))
                            lastDR["DescriptionLine1"] = StringUtilities.Truncate(dtOnlbRecords.Rows[i]["Ueberschrift"].ToString(), dtRecords.Columns["DescriptionLine1"].MaxLength);
                        break;
                    case "ULG":
                        lastDR["PosType"] = "T";
                        if (String.IsNullOrEmpty(DataHandler.CString(lastDR["DescriptionLine1"])))
                            lastDR["DescriptionLine1"] = StringUtilities.Truncate(dtOnlbRecords.Rows[i]["Ueberschrift"].ToString(), dtRecords.Columns["DescriptionLine1"].MaxLength);
                        break;
                    case "POS":
                        // Any non-empty Positionstyp makes the row L; only E and W add a
                        // DescriptionLine2 label, and other codes leave it unset.
                        if (positiontyp == "")
                        {
                            lastDR["PosType"] = "A";
                        }
                        else
                        {
                            lastDR["PosType"] = "L";
                            switch (positiontyp)
                            {
                                case "E":
                                    lastDR["DescriptionLine2"] = "Eventualposition";
                                    break;
                                case "W":
                                    lastDR["DescriptionLine2"] = "Wahlposition";
                                    break;
                            }
                        }
                        break;
                }
                // Each row built here gets a fresh Guid, so converting the same input twice
                // produces different identifiers; subtotal rows get none.
                lastDR["SpecificationGuid"] = Guid.NewGuid();

                // A row whose Kennung matched no case gets no PosType from the switch and is
                // dropped when that value reads as empty, yet lastPosType still takes it, so such
                // a row between an A position and a ULG prevents the subtotal.
                lastPosType = lastDR["PosType"].ToString();
                if (lastDR["PosType"].ToString() != "")
                    dtRecords.Rows.Add(lastDR);

                miCurrentProgress = i;
                OnProgress();

            }

            // After the loop a closing subtotal is appended whenever there was at least one input
            // row, whatever the type of the last row.
            if (buildSums && lastDR != null)
            {
                lastDR = dtRecords.NewRow();

                lastDR["IdDoc"] = IdDoc;
                lastDR["IdDocType"] = IdDocType;
                lastDR["IdCompany"] = IdCompany;

                // Line is derived from the input row count, not from RowIndex: with 5 input rows
                // and one earlier subtotal it is 4 + 1 + 1 = 6, which lands right after the last
                // row only when RowIndex values run from 0 to Count - 1.
                lastDR["Line"] = miCurrentProgress + iLineAddAfterSum + 1;
                lastDR["PosType"] = "S";
                // The label is taken from the last input row's Unterleistungsgruppe.
                lastDR["DescriptionLine1"] = "Summe " + dtOnlbRecords.Rows[dtOnlbRecords.Rows.Count - 1]["Unterleistungsgruppe"].ToString();
                dtRecords.Rows.Add(lastDR);
                iLineAddAfterSum++;
            }

            return dtRecords;
        }

        /// <summary>
        /// Overload without subtotals: forwards with buildSums false.
        /// </summary>
        public DataTable ConvertONLVToZenlaVikTable(DataTable dtOnlvRecords, DataTable dtZenlaVikSchemaTable, int IdDoc, int IdDocType, int IdCompany)
        {
            return ConvertONLVToZenlaVikTable(dtOnlvRecords, dtZenlaVikSchemaTable, IdDoc, IdDocType, IdCompany, false);
        }

        /// <summary>
        /// Converts ONLV-Records into ZenlaVik format based on ZenlaVik schema table
        /// </summary>
        /// <param name="dtOnlvRecords">ONLV Records</param>
        /// <param name="dtZenlaVikSchemaTable"></param>
        /// <param name="IdDoc"></param>
        /// <param name="IdDocType"></param>
        /// <param name="IdCompany"></param>
        /// <returns></returns>
        public DataTable ConvertONLVToZenlaVikTable(DataTable dtOnlvRecords, DataTable dtZenlaVikSchemaTable, int IdDoc, int IdDocType, int IdCompany, bool buildSums)
        {
            DataTable dtRecords = dtZenlaVikSchemaTable.Clone();
            DataRow lastDR = null;

            string lastPosType = "";
            string positiontyp = "";
            int iLineAddAfterSum = 0;

            for (int i = 0; i < dtOnlvRecords.Rows.Count; i++)
            {
                // Same subtotal rule as the LB reader. Example: input LG, ULG, POS, ULG with
                // RowIndex 1 to 4 yields H 1, T 2, A 3, then S 4 and T 5, ahead of the closing
                // subtotal.
                if (buildSums && lastDR != null && dtOnlvRecords.Rows[i]["Kennung"].ToString() == "ULG" && lastPosType == "A")
                {
                    lastDR = dtRecords.NewRow();

                    lastDR["IdDoc"] = IdDoc;
                    lastDR["IdDocType"] = IdDocType;
                    lastDR["IdCompany"] = IdCompany;

                    lastDR["Line"] = DataHandler.CInt(dtOnlvRecords.Rows[i]["RowIndex"]) + iLineAddAfterSum;
                    lastDR["PosType"] = "S";
                    lastDR["DescriptionLine1"] = "Summe " + dtOnlvRecords.Rows[i - 1]["Unterleistungsgruppe"].ToString();

                    dtRecords.Rows.Add(lastDR);
                    iLineAddAfterSum++;
                }

                lastDR = dtRecords.NewRow();

                lastDR["IdDoc"] = IdDoc;
                lastDR["IdDocType"] = IdDocType;
                lastDR["IdCompany"] = IdCompany;
                lastDR["Line"] = DataHandler.CInt(dtOnlvRecords.Rows[i]["RowIndex"]) + iLineAddAfterSum;


                lastDR["DescriptionLine1"] = StringUtilities.Truncate(dtOnlvRecords.Rows[i]["Kurztext"].ToString(), dtRecords.Columns["DescriptionLine1"].MaxLength);
                lastDR["DescriptionDetails"] = Oenorm_A2063_Reader.ReplaceAllSpecailChars(dtOnlvRecords.Rows[i]["Langtext"].ToString());
                if (lastDR["DescriptionDetails"].ToString() == "")
                    lastDR["DescriptionDetails"] = dtOnlvRecords.Rows[i]["Vorbemerkung"];

                if (!String.IsNullOrEmpty(DataHandler.CString(lastDR["DescriptionDetails"])))
                    lastDR["DescriptionDetails"] = lastDR["DescriptionDetails"].ToString().Trim() + Environment.NewLine;

                lastDR["Measure"] = StringUtilities.Truncate(DataHandler.CString(dtOnlvRecords.Rows[i]["Einheit"]), dtRecords.Columns["Measure"].MaxLength);
                // Quantity comes from Menge here, unlike the LB reader, which sets it to 0.
                lastDR["Quantity"] = DataHandler.CDouble(dtOnlvRecords.Rows[i]["Menge"]);

                lastDR["PosNr"] = dtOnlvRecords.Rows[i]["Position"];
                // The literal string "NULL" in Position is treated as no position number.
                if (DataHandler.CString(lastDR["PosNr"]) == "NULL")
                { lastDR["PosNr"] = ""; }

                positiontyp = dtOnlvRecords.Rows[i]["Positionstyp"].ToString();

                switch (dtOnlvRecords.Rows[i]["Kennung"].ToString())
                {
                    //LG -> H titel
                    //ULG -> T gruppe
                    //POS -> A 

                    case "LG":
                        lastDR["PosType"] = "H";
                        if (String.IsNullOrEmpty(DataHandler.CString(lastDR["DescriptionLine1"])))
                            lastDR["DescriptionLine1"] = StringUtilities.Truncate(dtOnlvRecords.Rows[i]["Ueberschrift"].ToString(), dtRecords.Columns["DescriptionLine1"].MaxLength);
                        break;
                    case "ULG":
                        lastDR["PosType"] = "T";
                        if (String.IsNullOrEmpty(DataHandler.CString(lastDR["DescriptionLine1"])))
                            lastDR["DescriptionLine1"] = StringUtilities.Truncate(dtOnlvRecords.Rows[i]["Ueberschrift"].ToString(), dtRecords.Columns["DescriptionLine1"].MaxLength);
                        break;
                    case "POS":
                        if (positiontyp == "")
                        {
                            lastDR["PosType"] = "A";
                        }
                        else
                        {
                            lastDR["PosType"] = "L";
                            switch (positiontyp)
                            {
                                case "E":
                                    lastDR["DescriptionLine2"] = "Eventualposition";
                                    break;
                                case "W":
                                    lastDR["DescriptionLine2"] = "Wahlposition";
                                    break;
                            }
                        }

                        // The price block runs only when the input has a Pospreis column, so an
                        // LB-shaped table skips it. Preisanteil2 goes to the article price,
                        // Preisanteil1 to the salary price, Pospreis to the piece price and
                        // Gesamtpreis to the line price, for both A and L positions.
                        if (dtOnlvRecords.Columns.Contains("Pospreis"))
                        {
                            lastDR["SalesPriceArticle"] = DataHandler.CDouble(dtOnlvRecords.Rows[i]["Preisanteil2"]);
                            lastDR["SalesPriceSalary"] = DataHandler.CDouble(dtOnlvRecords.Rows[i]["Preisanteil1"]);
                            lastDR["PiecePrice"] = DataHandler.CDouble(dtOnlvRecords.Rows[i]["Pospreis"]);
                            lastDR["LinePrice"] = DataHandler.CDouble(dtOnlvRecords.Rows[i]["Gesamtpreis"]);
                        }

                        break;
                }

                lastDR["SpecificationGuid"] = Guid.NewGuid();

                lastPosType = DataHandler.CString(lastDR["PosType"]);

                // Besides empty values, a PosType reading as the literal "NULL" also keeps the row
                // out of the result.
                if (!String.IsNullOrEmpty(lastPosType) && lastPosType != "NULL")
                    dtRecords.Rows.Add(lastDR);

                miCurrentProgress = i;
                OnProgress();
            }

            if (buildSums && lastDR != null)
            {
                lastDR = dtRecords.NewRow();

                lastDR["IdDoc"] = IdDoc;
                lastDR["IdDocType"] = IdDocType;
                lastDR["IdCompany"] = IdCompany;

                // Same count-based Line as in the LB reader; PosNr is also cleared explicitly on
                // this subtotal row.
                lastDR["Line"] =  miCurrentProgress + iLineAddAfterSum + 1;
                lastDR["PosType"] = "S";
                lastDR["PosNr"] = "";  
                lastDR["DescriptionLine1"] = "Summe " + dtOnlvRecords.Rows[dtOnlvRecords.Rows.Count - 1]["Unterleistungsgruppe"].ToString();
                
                dtRecords.Rows.Add(lastDR);
                iLineAddAfterSum++;
            } 

            return dtRecords;
        }


        /// <summary>
        /// Line amount for a document row: Quantity times PiecePrice raised by PlusMinusPercent.
        /// Example: 2 × (50 × 110 / 100) = 110; a percent of -100 gives 0. Any exception, such as
        /// one for a missing column, returns 0.
        /// </summary>
        private static double CalcPosPriceFromDataRow(DataRow dr)
        {
            try
            {
                return DataHandler.CDouble(dr["Quantity"]) * ((DataHandler.CDouble(dr["PiecePrice"])) * (100 + DataHandler.CDouble(dr["PlusMinusPercent"])) / 100);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Labour share from the hourly rate and the minutes. Example: SalaryPerHour 40 and Minutes
        /// 90 give 40 × 90 / 60 = 60.
        /// </summary>
        private static double CalcLoanFromDataRow(DataRow dr)
        {
            try
            {
                return DataHandler.CDouble(dr["SalaryPerHour"]) * DataHandler.CDouble(dr["Minutes"]) / 60;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Material share is what remains of the line amount after labour; with the figures above,
        /// 110 - 60 = 50. Each helper catches its own exceptions, so if the labour columns are
        /// missing this returns the full line amount, and the result turns negative when labour
        /// exceeds the line amount.
        /// </summary>
        private static double CalcMaterialFromDataRow(DataRow dr)
        {
            try
            {
                return CalcPosPriceFromDataRow(dr) - CalcLoanFromDataRow(dr);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Copies the delegate to a local first, so a handler removed on another thread between the
        /// null check and the call cannot cause a NullReferenceException.
        /// </summary>
        private void OnProgress()
        {
            EventHandler eh = Progress;

            if (eh != null)
                eh(this, EventArgs.Empty);

            // DoEvents processes pending window messages, user input included, before the loop
            // continues, so UI event handlers can run in the middle of a conversion.
            Application.DoEvents(); //Das Programm hängt sonst online.
            //Required when importing into main gui!
        }
    }
}
