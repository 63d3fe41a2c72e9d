using System;
using System.IO;
using System.Text;

namespace ZallaFen
{
    /// <summary>
    /// Provides methods to propper handle reading and writing of ANSI file records.
    /// </summary>
    public class AnsiFileHandler
    {

        /// <summary>
        /// Codepages used at the moment.
        /// </summary>
        public enum enuCodepages
        {
            windows_1252 = 1252,
            german_437 = 437
        }

        /// <summary>
        /// Provides methods to read records from a ANSI file.
        /// </summary>
        public class Reader
        {
            private const byte EOF = 26;  // Ende of File char in ANSI
            private const byte CR = 13;    // carriage return
            private const byte LF = 10;    // line feed

            private BinaryReader mBinReader;
            private long mlFileLength;
            private int miBytesRead;
            private enuCodepages miCodepage = enuCodepages.windows_1252;

            /// <summary>
            /// Prepares reading the ANSI file with the specified path.
            /// </summary>
            /// <param name="path">Path of the file to be read.</param>
            public Reader(string path)
            {
                // The length is taken once when the file is opened. ReadLine compares its running
                // byte count against this value rather than asking the stream whether it has
                // reached the end.
                FileInfo fi = new FileInfo(path);
                // The file is opened read-only. Nothing else in this class closes it, so callers
                // must call Dispose.
                FileStream fstream = new FileStream(path, FileMode.Open, FileAccess.Read);
                mBinReader = new BinaryReader(fstream);
                mlFileLength = fi.Length;
            }

            // Properties
            public enuCodepages Codepage
            {
                get { return miCodepage; }
                set { miCodepage = value; }
            }

            public long FileLength
            {
                get { return mlFileLength; }
            }

            /// <summary>
            /// Closes the ANSI file.
            /// </summary>
            public void Dispose()
            {
                try
                {
                    if (mBinReader != null)
                    {
                        mBinReader.Close();
                    }
                }
                catch { }
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Reads the next record from the file.
            /// </summary>
            public string ReadLine()
            {
                try
                {
                    byte[] bytesBuffer = new byte[4096];
                    byte bStream;
                    // This counts the bytes stored for the current record only. The CR LF
                    // terminator is never stored.
                    int lReturn = 0;  // number of bytes in record
                    int lStart = miBytesRead;
                    bool Ready;
                    // Once every byte has been consumed, the loop is skipped and the method
                    // returns null.
                    if (miBytesRead >= mlFileLength)
                    {
                        Ready = true;
                    }
                    else
                    {
                        Ready = false;
                    }
                    while (!Ready)
                    {
                        if (miBytesRead >= mlFileLength)
                        {
                            Ready = true;
                        }
                        else
                        {
                            bStream = mBinReader.ReadByte();
                            // Only a CR immediately followed by LF ends a record. A lone CR or a
                            // lone LF stays in the record text.
                            if (bStream == CR && mBinReader.PeekChar() == LF)
                            {
                                bStream = mBinReader.ReadByte();
                                // Both terminator bytes count towards the position, so the
                                // position stays in step with the file length.
                                miBytesRead += 2;
                                Ready = true;
                            }
                            else
                            {
                                if (lReturn == bytesBuffer.Length)
                                    Array.Resize(ref bytesBuffer, bytesBuffer.Length * 2);
                                bytesBuffer[lReturn] = bStream;
                                miBytesRead += 1;
                                lReturn += 1;
                            }
                        }
                    }
                    // Only the end of the file comes back as null; an empty record gives an empty
                    // string.
                    if (lReturn == 0 && miBytesRead == lStart)
                    {
                        return null;
                    }
                    else
                    {
                        // The bytes are decoded only once the whole record has been collected,
                        // using the Codepage chosen at that moment. For example, a reader set to
                        // 437 decodes its bytes as DOS German text.
                        return System.Text.Encoding.GetEncoding((int)Codepage).GetString(bytesBuffer, 0, lReturn);
                    }
                }
                catch (Exception)
                {
                    // A read or decoding failure is thrown, so it is not taken for the end of the file.
                    throw;
                }
            }

        }

        /// <summary>
        /// Provides methods to write records to a new ANSI file.
        /// </summary>
        public class Writer
        {
            private const byte CR = 13;  // carriage return
            private const byte LF = 10;  // line feed

            private BinaryWriter mBinWriter;
            private enuCodepages miCodepage = enuCodepages.windows_1252;

            public Writer(string path)
            {
                FileInfo fi = new FileInfo(path);
                // FileMode.Create empties an existing file at this path, so every Writer starts
                // from a blank file.
                FileStream fstream = new FileStream(path, FileMode.Create, FileAccess.Write);
                mBinWriter = new BinaryWriter(fstream);
            }

            // Properties
            public enuCodepages Codepage
            {
                get { return miCodepage; }
                set { miCodepage = value; }
            }

            public void Dispose()
            {
                try
                {
                    if (mBinWriter != null)
                    {
                        mBinWriter.Close();
                    }
                }
                catch { }
                GC.SuppressFinalize(this);
            }

            public void WriteLine(string rec)
            {
                // Characters that the chosen codepage cannot represent are handled by the
                // encoding's default replacement behaviour.
                byte[] bytesBuffer = System.Text.Encoding.GetEncoding((int)Codepage).GetBytes(rec);
                mBinWriter.Write(bytesBuffer);
                // Every record ends with CR LF, which matches the only terminator the Reader
                // recognises.
                mBinWriter.Write(CR);
                mBinWriter.Write(LF);
            }
        }

    }


}
