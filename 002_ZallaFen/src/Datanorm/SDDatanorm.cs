/*
 * Reads and writes DATANORM text files line by line through an ANSI file handler, and lets record
 * classes split a semicolon-separated line into fields. Reader opens a file with a code page,
 * windows-1252 unless another is given, and reads the first line at once as the header record. It
 * derives format version 4 or 5 from that header and throws for any other file; later ReadLine
 * calls return the lines after it. Writer counts each line it writes, so WriteEofRecord can close
 * the file with an "E" record holding that count.
 */
using System;
using System.Runtime;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace ZallaFen.Datanorm
{
    //-----------------------------------------------------------------------------------------
    //                    Common classes
    //-----------------------------------------------------------------------------------------

    public class Reader : IDisposable
    {
        protected AnsiFileHandler.Reader mAnsiReader = null;

        // Fehlertexte
        protected const string cMsgWrongFileFormat = "File is not conform with the DATANORM specification !";
        protected const string cMsgVersionNotSupported = "Only files conforming to DATANORM Version 4 or 5 are supported !";

        // Attribute
        private string msVorlaufsatz;
        private int miVersion;

        //  CONSTRUCTOR
        // -----------------
        public Reader(string path)
        {
            this.InitReader(path, AnsiFileHandler.enuCodepages.windows_1252);
        }
        public Reader(string path, AnsiFileHandler.enuCodepages codePage)
        {
            this.InitReader(path, codePage);
        }


        //  PROPERTIES
        // ------------
        public AnsiFileHandler.enuCodepages CodePage
        {
            get
            {
                return this.mAnsiReader.Codepage;
            }
        }
        public string Vorlaufsatz
        {
            get
            {
                return this.msVorlaufsatz;
            }
        }
        public long FileLength
        {
            get
            {
                return this.mAnsiReader.FileLength;
            }
        }

        // Eigenschaft Version
        // Das angegebene Property gibt an, ob es sich um eine Datanorm4 oder Datanorm5 Datei handelt
        public int Version
        {
            get
            {
                return miVersion;
            }
        }

        //  METHODS
        // ---------
        private void InitReader(string path, AnsiFileHandler.enuCodepages codePage)
        {
            // The code page is assigned before the first ReadLine, so the header line is already
            // read with it.
            this.mAnsiReader = new AnsiFileHandler.Reader(path);
            this.mAnsiReader.Codepage = codePage;

            // Vorlaufsatz einlesen
            this.msVorlaufsatz = this.ReadLine();
            int actLength = msVorlaufsatz.Length;


            //nur Datanorm4 und 5 unterstützen
            //mögliche Versionsangabe feststellen
            if (msVorlaufsatz.StartsWith("V"))
            {
                // A version 5 header has "05" at index 2 and 3, but a version 4 header can show it
                // there too, so the "04" mark decides: a 128-character header with "04" at index
                // 123 yields 4, and anything else there yields 5.
                if (msVorlaufsatz.Substring(2, 2) == "05")
                {
                    // Versionskennung 5 erscheint in Datanorm5 an Stelle 3 (1. Zeichen nach der Satzarten-Kennung)
                    if (actLength >= 125)
                    {
                        // Versionskennung von Datanorm4 erscheint an Stelle 124
                        if (msVorlaufsatz.Substring(123, 2) == "04")
                        {
                            miVersion = 4;
                        }
                        else
                        {
                            // voraussichtlich Datanorm5, aber nicht sicher
                            miVersion = 5;
                        }
                    }
                    else
                    {
                        // Steht am Ende des kürzeren Satzes die Kennung 04,
                        // ist es eine DN4-Datei
                        if (msVorlaufsatz.Substring(actLength - 2, 2) == "04")
                        {
                            // A header shorter than 125 characters is judged by its last two
                            // characters: a 90-character line ending in "04" yields 4, and any
                            // other ending yields 5.
                            miVersion = 4;
                        }
                        else
                        {
                            // wahrscheinlich DN5 - aber nicht sicher
                            miVersion = 5;
                        }
                    }
                }
                else
                {
                    // Without "05" at index 2, only "04" at index 123 (the 124th character) is
                    // accepted; any other value throws with the path and the version message.
                    if (msVorlaufsatz.Substring(123, 2) == "04")
                    {
                        @miVersion = 4;
                    }
                    else
                    {
                        throw new Exception(path + "\n" + cMsgVersionNotSupported);
                    }
                }
            }
            else
            {
                throw new Exception(path + "\n" + cMsgWrongFileFormat);
            }
        }

        /// <summary>
        /// An empty line from the underlying reader is returned as null; every other value,
        /// including null, passes through unchanged.
        /// </summary>
        public string ReadLine()
        {
            string s = this.mAnsiReader.ReadLine();
            if (s == "")
            {
                return null;
            }
            return s;
        }

        /// <summary>
        /// Any exception while closing the underlying reader is discarded, so disposing does not
        /// fail on that call; SuppressFinalize runs either way.
        /// </summary>
        public void Dispose()
        {
            {
                try
                {
                    if (this.mAnsiReader != null)
                    {
                        this.mAnsiReader.Dispose();
                    }
                }
                catch
                {
                }

            }
            GC.SuppressFinalize(this);
        }
    }


    /// <summary>
    /// Always writes windows-1252 and counts every line it writes, the end record included,
    /// starting from zero for each instance.
    /// </summary>
    public class Writer : IDisposable
    {
        protected AnsiFileHandler.Writer mAnsiWriter = null;
        private int miRecordsWrought;

        public Writer(string path)
        {
            this.mAnsiWriter = new AnsiFileHandler.Writer(path);
            this.mAnsiWriter.Codepage = AnsiFileHandler.enuCodepages.windows_1252;
            this.miRecordsWrought = 0;
        }

        public void WriteLine(string rec)
        {
            this.mAnsiWriter.WriteLine(rec);
            this.miRecordsWrought += 1;
        }
        /// <summary>
        /// The counter is raised before writing, so the end record counts itself: after three
        /// WriteLine calls it writes "E;4;".
        /// </summary>
        public void WriteEofRecord()
        {
            this.miRecordsWrought += 1;
            this.mAnsiWriter.WriteLine("E;" + this.miRecordsWrought.ToString() + ";");
        }
        public void Dispose()
        {
            {
                try
                {
                    if (this.mAnsiWriter != null)
                    {
                        this.mAnsiWriter.Dispose();
                    }
                }
                catch
                {
                }

            }
            GC.SuppressFinalize(this);
        }
    }


    public class DatanormRecords
    {
        protected char[] delimiter = ";".ToCharArray();

        // Fehlertexte
        protected const string cMsgWrongRecordFormat = "Wrong format for this record-type !";

        // Attribute
        protected string[] marrFields;
        protected object msSatzartenkennzeichen;

        // Methoden
        protected void SplitAndCheckRecord(string rec, string satzart)
        {
            // String.Split keeps empty fields, so each value stays at its position even when
            // fields in between are blank.
            this.marrFields = rec.Split(this.delimiter);
            this.msSatzartenkennzeichen = this.RecordPart(this.marrFields, 0);
            // The fields are stored before this check, so after a mismatch exception marrFields
            // still holds the rejected record.
            if (DataHandler.CString(this.msSatzartenkennzeichen) != satzart)
            {
                throw new Exception(DatanormRecords.cMsgWrongRecordFormat);
            }
        }
        /// <summary>
        /// Returns null for a null array, an index past the end, or an empty field; index 5 of a
        /// three-field record gives null.
        /// </summary>
        protected string RecordPart(string[] arrFields, int i)
        {
            string sRet = null;
            if ((arrFields != null) && i < arrFields.Length && arrFields[i] != "")
            {
                sRet = arrFields[i];
            }
            return sRet;
        }
        /// <summary>
        /// Puts ';' after every field, so n fields give n separators: fields A, 1 and x become
        /// "A;1;x;".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("");
            for (int i = 0; i < this.marrFields.Length; i++)
            {
                sb.Append(this.marrFields[i] + ";");
            }
            return sb.ToString();
        }
    }
}
