/*
 * Checks the library's file formats by writing or building small inputs and reading them back. It
 * covers GAEB 2000 text files and the rejection of GAEB 90 and XML, ONORM A 2063 lists in both
 * directions and their conversion into position tables, weekly and encoded recurrence series, and
 * PDF merging and image extraction. Files go under fresh temp directories, tests that read numbers
 * set the de-AT culture, and calls that may show a message box run inside Dialogs.Answer, which
 * answers OK and returns the texts shown, so an empty result means no box appeared.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;
using ZallaFen.GAEB;
using ZallaFen.Oenorm;

namespace Enterprise.Tests
{
    // The exchange formats and helpers of the library parts (GAEB, ONORM, recurrence, PDF).
    public class FormatsTests
    {
        /// <summary>
        /// A fresh GUID directory on every call, so
        /// Pdf_DamagedFileIsKeptWhenEmbeddedFilesCannotBeRemoved can expect its directory to hold
        /// only its own file.
        /// </summary>
        static string Temp(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void Gaeb2000_IsReadIntoSectionsAndFields()
        {
            string path = Temp("lv.d83");
            // The file opens six #begin sections: GAEB, LVInfo, two LVGlied, LVBereich and
            // Position; the two LVGlied lengths, 2 and 4, define how an OZ is split.
            File.WriteAllText(path, "#begin[GAEB]\r\n[Version]2000[end]\r\n#begin[LVInfo]\r\n[Bezeichnung]Rohbau[end]\r\n#begin[LVGlied]\r\n[Typ]Los[end]\r\n[Laenge]2[end]\r\n#end[LVGlied]\r\n#begin[LVGlied]\r\n[Typ]Position[end]\r\n[Laenge]4[end]\r\n#end[LVGlied]\r\n#end[LVInfo]\r\n#begin[LVBereich]\r\n[OZ]01[end]\r\n[Bezeichnung]Erdarbeiten[end]\r\n#begin[Position]\r\n[OZ]010010[end]\r\n[Menge]12,5[end]\r\n[Einheit]m3[end]\r\n#end[Position]\r\n#end[LVBereich]\r\n#end[GAEB]\r\n", Encoding.Default);
            var reader = new Reader(path);
            Assert.Equal(6, reader.Sections.Count);
            // Index 5 is the Position section, the last one opened.
            var pos = (Section)reader.Sections[5];
            Assert.True(pos.IsPosition);
            Assert.Equal(2, pos.Indent);
            // Field values come back as raw text, "12,5" with its decimal comma, not as numbers.
            Assert.Equal("12,5", pos.Fieldvalue("Menge"));
            Assert.Equal("m3", pos.Fieldvalue("Einheit"));
            // With lengths 2 and 4, "010010" splits into "01" and "0010", giving "01.0010".
            Assert.Equal("01.0010", reader.FormatOz("010010"));
        }

        [Fact]
        public void Gaeb90AndXml_AreRejected()
        {
            string g90 = Temp("lv.d83");
            // The GAEB 90 sample is a single 80-character line: "00", 72 spaces and "000001".
            File.WriteAllText(g90, "00" + new string(' ', 72) + "000001\r\n", Encoding.Default);
            Assert.Contains("GAEB90", Assert.ThrowsAny<Exception>(() => new Reader(g90)).Message);
            string xml = Temp("lv.x83");
            File.WriteAllText(xml, "<?xml version=\"1.0\"?><GAEB></GAEB>");
            // An XML GAEB file is rejected too, with a message saying that it is not a GAEB file.
            Assert.Contains("Keine GAEB Datei", Assert.ThrowsAny<Exception>(() => new Reader(xml)).Message);
        }

        [Fact]
        public void Oenorm_WrittenListIsReadBack()
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            // de-AT makes the comma the decimal separator; the previous culture is restored in
            // finally so that later tests on this thread keep theirs.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
            try
            {
                DataTable dt = Conversions.SchemaTableONLV();
                // Values are given by position in the column order of SchemaTableONLV; the POS row
                // carries "01A", the unit "PA" and, last, 2.5, which the checks below find again
                // as Positionsnummer, Einheit and Menge.
                dt.Rows.Add(null, "LG", "", "", "01", "", "", "", "Baustellengemeinkosten", "Allgemeine Vorbemerkung", "", "", "", "", "", 0, 0, 0, 0, 0, 0);
                dt.Rows.Add(null, "ULG", "", "", "01", "0101", "", "", "Einrichten", "", "Z", "", "", "", "", 0, 0, 0, 0, 0, 0);
                dt.Rows.Add(null, "POS", "", "", "01", "0101", "01A", "", "", "", "Z", "Baustelle einrichten", "Baustelle einrichten und vorhalten", "PA", "", 1, 0, 0, 0, 0, 2.5);
                string path = Temp("t.onlv");
                var writer = new Oenorm_A2063_Writer(path, dt) { Bezeichnung = "Testprojekt", Firma = "Muster GmbH", Vorhaben = "Neubau", Code = "LV1" };
                Assert.True(writer.CreateOenorm());

                // CanLoadDocument must be true before the Kenndaten and the records are read.
                var reader = new Oenorm_A2063_Reader(path);
                Assert.True(reader.CanLoadDocument);
                Assert.Equal("Testprojekt", reader.GetKennung(Oenorm_A2063_Reader.enuKenndaten.bezeichnung));
                Assert.Equal("Muster GmbH", reader.GetKennung(Oenorm_A2063_Reader.enuKenndaten.firma));
                DataTable records = reader.Records();
                Assert.Equal(3, records.Rows.Count);
                DataRow row = records.Rows[2];
                Assert.Equal("POS", row["Kennung"]);
                Assert.Equal("01A", row["Positionsnummer"]);
                Assert.Equal("PA", row["Einheit"]);
                Assert.Equal(2.5, Convert.ToDouble(row["Menge"]));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        // A company, a group heading and a short text with an ampersand, and a subgroup of three
        // positions under two basic texts: all of them are written and read back.
        [Fact]
        public void Oenorm_EveryPositionOfASubgroupIsWritten()
        {
            DataTable records = null;
            // A failed export shows its error in a box: answered, so the test fails instead of waiting.
            Dialogs.Answer(DialogResult.OK, () =>
            {
                // The culture is set inside the action, before the table is built and written, and
                // is not restored afterwards.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
                DataTable dt = Conversions.SchemaTableONLV();
                // The ampersands in the heading, the company and a short text must survive XML
                // escaping when written and unescaping when read.
                dt.Rows.Add(null, "LG", "", "", "01", "", "", "", "Erd- & Baumeisterarbeiten", "", "", "", "", "", "", 0, 0, 0, 0, 0, 0);
                dt.Rows.Add(null, "ULG", "", "", "01", "0101", "", "", "Einrichten", "", "Z", "", "", "", "", 0, 0, 0, 0, 0, 0);
                dt.Rows.Add(null, "POS", "", "", "01", "0101", "01A", "", "", "", "Z", "Baustelle einrichten", "Baustelle einrichten", "PA", "", 1, 0, 0, 0, 0, 1);
                dt.Rows.Add(null, "POS", "", "", "01", "0101", "01B", "", "", "", "Z", "Baustelle räumen & reinigen", "Baustelle räumen", "PA", "", 1, 0, 0, 0, 0, 1);
                // 01A and 01B share basic text 01, while 02A starts basic text 02, all of them
                // under subgroup 0101.
                dt.Rows.Add(null, "POS", "", "", "01", "0101", "02A", "", "", "", "Z", "Bauzaun", "Bauzaun aufstellen", "m", "", 1, 0, 0, 0, 0, 40);
                string path = Temp("t.onlv");
                Assert.True(new Oenorm_A2063_Writer(path, dt) { Bezeichnung = "Testprojekt", Firma = "Muster GmbH & Co KG", Vorhaben = "Neubau", Code = "LV1" }.CreateOenorm());
                var reader = new Oenorm_A2063_Reader(path);
                Assert.Equal("Muster GmbH & Co KG", reader.GetKennung(Oenorm_A2063_Reader.enuKenndaten.firma));
                records = reader.Records();
            });
            Assert.Equal("Erd- & Baumeisterarbeiten", records.Rows[0]["Ueberschrift"]);
            // DataTable.Select filters the rows read by Kennung, and the three position numbers
            // must come back in their written order.
            Assert.Equal(new[] { "01A", "01B", "02A" }, records.Select("Kennung = 'POS'").Select(r => r["Positionsnummer"].ToString()));
            Assert.Equal(new[] { "Baustelle einrichten", "Baustelle räumen & reinigen", "Bauzaun" }, records.Select("Kennung = 'POS'").Select(r => r["Kurztext"].ToString()));
        }

        // A list written with the "on:" prefix, whose position carries only its total price: the
        // position is read once, with the unit price as the total divided by the quantity.
        [Fact]
        public void Oenorm_PrefixedPositionWithTotalPriceIsReadOnce()
        {
            string path = Temp("p.onlv");
            // Every element carries the on: prefix bound to the A2063 namespace, and the
            // folgeposition has only lvmenge 4.00 and a total of 80.00, with no unit price.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><on:onlv xmlns:on=\"http://www.oenorm.at/schema/A2063/2009-06-01\"><on:metadaten><on:dateiname>p</on:dateiname></on:metadaten>"
                + "<on:entwurfs-lv><on:kenndaten><on:lvbezeichnung>LV</on:lvbezeichnung></on:kenndaten><on:gliederung-lg><on:lg-liste><on:lg nr=\"01\"><on:lg-eigenschaften><on:ueberschrift>Erdarbeiten</on:ueberschrift></on:lg-eigenschaften>"
                + "<on:ulg-liste><on:ulg nr=\"0101\"><on:ulg-eigenschaften><on:ueberschrift>Aushub</on:ueberschrift></on:ulg-eigenschaften><on:positionen><on:grundtextnr nr=\"01\"><on:grundtext><on:langtext><on:p>Baugrube</on:p></on:langtext></on:grundtext>"
                + "<on:folgeposition ftnr=\"A\"><on:pos-eigenschaften><on:stichwort>Baugrube ausheben</on:stichwort><on:einheit>m3</on:einheit><on:lvmenge>4.00</on:lvmenge><on:preis><on:gesamt>80.00</on:gesamt></on:preis></on:pos-eigenschaften></on:folgeposition>"
                + "</on:grundtextnr></on:positionen></on:ulg></on:ulg-liste></on:lg></on:lg-liste></on:gliederung-lg></on:entwurfs-lv></on:onlv>");
            DataTable records = null;
            Dialogs.Answer(DialogResult.OK, () =>
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
                records = new Oenorm_A2063_Reader(path).Records();
            });
            // Exactly three rows, so the position is neither skipped nor read twice.
            Assert.Equal(new[] { "LG", "ULG", "POS" }, records.Rows.Cast<DataRow>().Select(r => r["Kennung"].ToString()));
            // The position number joins grundtextnr "01" and ftnr "A".
            Assert.Equal("01A", records.Rows[2]["Positionsnummer"]);
            Assert.Equal("Baugrube ausheben", records.Rows[2]["Kurztext"]);
            // The unit price is derived: 80.00 / 4.00 = 20.
            Assert.Equal(20.0, Convert.ToDouble(records.Rows[2]["Pospreis"]));
            Assert.Equal(80.0, Convert.ToDouble(records.Rows[2]["Gesamtpreis"]));
        }

        // A standard list (ONLB) with two subgroups taken into positions with sums: one sum closes
        // each subgroup, none stands between its positions.
        [Fact]
        public void Oenorm_StandardListGetsOneSumPerSubgroup()
        {
            // The standard list has subgroup 0101 with two positions and subgroup 0102 with one,
            // each row numbered from 1 in RowIndex.
            DataTable lb = Conversions.SchemaTableONLB();
            foreach (var (kennung, ulg, text) in new[] { ("LG", "", "Erdarbeiten"), ("ULG", "0101", "Aushub"), ("POS", "0101", "Baugrube"), ("POS", "0101", "Graben"), ("ULG", "0102", "Verfuellen"), ("POS", "0102", "Baugrube verfuellen") })
            {
                DataRow row = lb.NewRow();
                row["RowIndex"] = lb.Rows.Count + 1;
                row["Kennung"] = kennung;
                row["Unterleistungsgruppe"] = ulg;
                row["Kurztext"] = text;
                lb.Rows.Add(row);
            }
            // pos supplies the target columns and their types for the converted rows.
            DataTable pos = new DataTable();
            foreach (var (name, type) in new[] { ("IdDoc", typeof(int)), ("IdDocType", typeof(int)), ("IdCompany", typeof(int)), ("Line", typeof(int)), ("PosType", typeof(string)), ("PosNr", typeof(string)),
                ("DescriptionLine1", typeof(string)), ("DescriptionLine2", typeof(string)), ("DescriptionDetails", typeof(string)), ("Measure", typeof(string)), ("Quantity", typeof(double)), ("SpecificationGuid", typeof(Guid)) })
                pos.Columns.Add(name, type);

            DataTable result = new Conversions().ConvertONLBToZenlaVikTable(lb, pos, 1, 10, 1, true);
            // LG becomes H, each ULG becomes T and each POS becomes A, and an S row follows the
            // last position of each subgroup, giving H, T, A, A, S, T, A, S.
            Assert.Equal(new[] { "H", "T", "A", "A", "S", "T", "A", "S" }, result.Rows.Cast<DataRow>().Select(r => r["PosType"].ToString()));
            // Row 4, the first sum, is labelled with the number of its subgroup.
            Assert.Equal("Summe 0101", result.Rows[4]["DescriptionLine1"]);
        }

        [Fact]
        public void Recurrence_SeriesGivesItsDates()
        {
            // The series starts on Wednesday, 3 January 2024, with 5 occurrences.
            var weekly = new CalvoLia.WeeklyRecurrenceSettings(new DateTime(2024, 1, 3), 5);
            // Every second week on Monday and Wednesday gives 3 Jan, then 15 and 17 Jan after the
            // skipped week of 8 Jan, then 29 and 31 Jan; Monday, 1 Jan, lies before the start.
            var values = weekly.GetValues(2, new CalvoLia.SelectedDayOfWeekValues { Monday = true, Wednesday = true });
            Assert.Equal(new[] { new DateTime(2024, 1, 3), new DateTime(2024, 1, 15), new DateTime(2024, 1, 17), new DateTime(2024, 1, 29), new DateTime(2024, 1, 31) }, values.Values);
            string info = values.GetSeriesInfo();
            // The series info string alone is enough to find the next date after 17 Jan: the
            // skipped week makes it 29 Jan, not 22 Jan.
            Assert.Equal(new DateTime(2024, 1, 29), CalvoLia.RecurrenceHelper.GetNextDate(new DateTime(2024, 1, 17), info));
            // A series parsed from its string form must yield three dates.
            Assert.Equal(3, CalvoLia.RecurrenceHelper.GetRecurrenceValues("D;20240101;;3;0;10;0;0;0").Values.Count);
        }

        [Fact]
        public void Pdf_FilesAreMerged()
        {
            string a = Temp("a.pdf"), b = Temp("b.pdf"), merged = Temp("m.pdf");
            // a gets one page and b two, so the merged file must have three.
            foreach (var (file, pages) in new[] { (a, 1), (b, 2) })
            {
                var doc = new PdfDocument();
                for (int i = 0; i < pages; i++) doc.AddPage();
                doc.Save(file);
            }
            Assert.True(SelriTo.PDFHelper.MergeFiles(a, b, merged, false));
            Assert.Equal(3, PdfReader.Open(merged, PdfDocumentOpenMode.Import).PageCount);
        }

        // A picture of a PDF, stored Flate-compressed, is read back as a bitmap of its size.
        [Fact]
        public void Pdf_FlateImageIsExtracted()
        {
            string pdf = Temp("bild.pdf");
            Assert.True(SelriTo.PDFHelper.GenerateFile(pdf, new System.Collections.Generic.List<System.Drawing.Image> { new System.Drawing.Bitmap(40, 20) }, ZallaFen.ExHandler.enuExHandling.ExThrow, false, false));
            System.Collections.Generic.List<System.Drawing.Image> images = null;
            // No message box may appear during extraction, and exactly one image of the bitmap's
            // size must come out.
            Assert.Empty(Dialogs.Answer(DialogResult.OK, () => images = SelriTo.PDFHelper.ExtractImages(pdf, false, ZallaFen.ExHandler.enuExHandling.ExThrow)));
            Assert.Equal(new System.Drawing.Size(40, 20), images.Single().Size);
        }

        // A damaged PDF whose embedded files cannot be removed stays as it was, under its name.
        [Fact]
        public void Pdf_DamagedFileIsKeptWhenEmbeddedFilesCannotBeRemoved()
        {
            string pdf = Temp("beschaedigt.pdf");
            // The text starts with a PDF header but has no PDF structure after it.
            File.WriteAllText(pdf, "%PDF-1.4 kaputt");
            // The call must return false rather than throw.
            Assert.False(SelriTo.PDFHelper.RemoveEmbeddedFiles(pdf, ZallaFen.ExHandler.enuExHandling.ExThrow));
            // The fresh temp directory must still hold only the file written, with no temporary or
            // renamed copy left beside it.
            Assert.Equal(new[] { pdf }, Directory.GetFiles(Path.GetDirectoryName(pdf)));
            Assert.Equal("%PDF-1.4 kaputt", File.ReadAllText(pdf));
        }

        // Grey pictures stored Flate-compressed, 8 and 1 bit per pixel, keep their pixels when read back.
        [Fact]
        public void Pdf_GreyFlateImagesKeepTheirPixels()
        {
            // Builds a one-page PDF by hand whose only resource is an image XObject /Im0 in
            // DeviceGray with the given size and bit depth and Flate-compressed pixels, and
            // returns the single bitmap that ExtractImages reads from it.
            System.Drawing.Bitmap Extract(int width, int height, int bits, byte[] data)
            {
                string pdf = Temp("grau.pdf");
                var doc = new PdfDocument();
                PdfPage page = doc.AddPage();
                var image = new PdfDictionary(doc);
                image.Elements["/Type"] = new PdfName("/XObject");
                image.Elements["/Subtype"] = new PdfName("/Image");
                image.Elements["/Width"] = new PdfInteger(width);
                image.Elements["/Height"] = new PdfInteger(height);
                image.Elements["/ColorSpace"] = new PdfName("/DeviceGray");
                image.Elements["/BitsPerComponent"] = new PdfInteger(bits);
                image.Elements["/Filter"] = new PdfName("/FlateDecode");
                image.CreateStream(new PdfSharp.Pdf.Filters.FlateDecode().Encode(data, PdfFlateEncodeMode.Default));
                doc.Internals.AddObject(image);
                var xObjects = new PdfDictionary(doc);
                xObjects.Elements["/Im0"] = image.Reference;
                page.Resources.Elements["/XObject"] = xObjects;
                doc.Save(pdf);
                System.Collections.Generic.List<System.Drawing.Image> images = null;
                Assert.Empty(Dialogs.Answer(DialogResult.OK, () => images = SelriTo.PDFHelper.ExtractImages(pdf, false, ZallaFen.ExHandler.enuExHandling.ExThrow)));
                return (System.Drawing.Bitmap)images.Single();
            }
            // 8×2 at 8 bits: row 0 runs from 0 to 255, so pixel (4,0) is 128; row 1 starts at byte
            // 8 (255, 200, 150, 100, 50), so pixel (4,1) is 50.
            var grey = Extract(8, 2, 8, new byte[] { 0, 32, 64, 96, 128, 160, 192, 255, 255, 200, 150, 100, 50, 25, 10, 0 });
            Assert.Equal(System.Drawing.Color.FromArgb(128, 128, 128).ToArgb(), grey.GetPixel(4, 0).ToArgb());
            Assert.Equal(System.Drawing.Color.FromArgb(50, 50, 50).ToArgb(), grey.GetPixel(4, 1).ToArgb());
            // 16×1 at 1 bit: 0x80 and 0x01 set the first and the last bit, read most significant
            // bit first, and a set bit comes back as white (R > 0), giving "1000000000000001".
            var blackWhite = Extract(16, 1, 1, new byte[] { 0x80, 0x01 });
            Assert.Equal("1000000000000001", string.Concat(Enumerable.Range(0, 16).Select(x => blackWhite.GetPixel(x, 0).R > 0 ? "1" : "0")));
        }
    }
}
