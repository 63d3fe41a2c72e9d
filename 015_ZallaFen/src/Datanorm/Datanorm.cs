/*
 * Reads and writes DATANORM files as CR LF records in codepage 437, built on AnsiFileHandler. The
 * Reader takes the first record in its constructor as the lead record (Vorlaufsatz) and reads the
 * version from it, so later ReadLine calls start at the second record. The Writer counts each
 * record it writes, and WriteEofRecord appends a closing E record that carries that count, so it
 * should be the last write before Dispose.
 */
using System;
using System.IO;

namespace ZallaFen.Datanorm
{
    public class Reader : IDisposable
    {
        protected AnsiFileHandler.Reader mAnsiReader;

        protected const string cMsgWrongFileFormat = "File is not conform with the DATANORM specification !";
        protected const string cMsgVersionNotSupported = "Only files conforming to DATANORM Version 4 or 5 are supported !";

        private string msVorlaufsatz;
        private int miVersion;

        public Reader(string path)
        {
            mAnsiReader = new AnsiFileHandler.Reader(path);
            // Set before the first ReadLine so that the lead record is already decoded as codepage
            // 437.
            mAnsiReader.Codepage = AnsiFileHandler.enuCodepages.german_437;
            msVorlaufsatz = this.ReadLine();

            // A lead record not starting with "V" is rejected. Otherwise "05" at positions 2–3
            // gives version 5, "04" at positions 123–124 gives version 4, and anything else
            // throws.
            if (!this.msVorlaufsatz.StartsWith("V"))
            {
                throw new Exception(path + "\n" + cMsgWrongFileFormat);
            }
            else if (this.msVorlaufsatz.Substring(2, 2) == "05")
            {
                miVersion = 5;
            }
            else if (this.msVorlaufsatz.Substring(123, 2) == "04")
            {
                miVersion = 4;
            }
            else
            {
                throw new Exception(path + "\n" + cMsgVersionNotSupported);
            }
        }

        // Properties
        public string Vorlaufsatz
        {
            get { return msVorlaufsatz; }
        }

        public long FileLength
        {
            get { return mAnsiReader.FileLength; }
        }

        public int Version
        {
            get { return miVersion; }
        }

        // Methods
        public string ReadLine()
        {
            string line;
            line = mAnsiReader.ReadLine();
            // An empty record comes back as null, the same as end of file, so a loop that reads
            // until null stops at the first blank record.
            if (line == "")
            {
                return null;
            }
            else
            {
                return line;
            }
        }

        public void Dispose()
        {
            // Errors from closing the file are swallowed, so Dispose does not throw.
            try
            {
                if ((mAnsiReader != null))
                {
                    mAnsiReader.Dispose();
                }
            }
            catch
            {
            }

            GC.SuppressFinalize(this);
        }

    }

    public class Writer:IDisposable
    {
        protected AnsiFileHandler.Writer mAnsiWriter;

        private int miRecordsWrought;

        public Writer(string path)
        {
            mAnsiWriter = new AnsiFileHandler.Writer(path);
            mAnsiWriter.Codepage = AnsiFileHandler.enuCodepages.german_437;
            miRecordsWrought = 0;
        }

        public void WriteLine(string rec)
        {
            mAnsiWriter.WriteLine(rec);
            miRecordsWrought++;
        }

        public void WriteEofRecord()
        {
            // The counter goes up before writing, so the count includes the E record itself: after
            // three WriteLine calls the record is "E;4;".
            miRecordsWrought++;
            mAnsiWriter.WriteLine("E;"+miRecordsWrought.ToString()+";");
        }

        public void Dispose()
        {
            try
            {
                if ((mAnsiWriter != null))
                {
                    mAnsiWriter.Dispose();
                }
            }
            catch
            {
            }

            GC.SuppressFinalize(this);
        }
    }
}
