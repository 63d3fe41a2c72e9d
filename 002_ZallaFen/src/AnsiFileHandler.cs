using System;
using System.IO;
using System.Text;

namespace ZallaFen
{
    /// <summary>
    /// Stellt Methoden zum Lesen und Schreiben von Textdateien mit dem Zeilenende CR/LF bereit.
    /// </summary>
    public class AnsiFileHandler
    {
        /// <summary>
        /// Enumerationstyp der gültigen / unterstützten Zeichentabellen / Codepages
        /// </summary>
        public enum enuCodepages
        {
            /// <summary>
            /// ANSI/Windows-Codepage 1252 "Westeuropäisch (Windows)"
            /// </summary>
            windows_1252 = 1252,
            /// <summary>
            /// DOS-Codepage 437 (USA)
            /// </summary>
            german_437 = 437, cp437 = german_437,
            /// <summary>
            /// UTF-8
            /// </summary>
            utf8 = 65001
        }

        /// <summary>
        /// Liest eine Textdatei zeilenweise.
        /// Der Datensatzbegriff ist ein Sequenzieller Zugriff auf den Datenstrom von Byte für Byte. 
        /// Wird ein Bytewert 13 gelesen und liegt danach das 10er Byte an als Inhalt, wird der Satzzeiger um 2 erhöht (CR/LF). 
        /// </summary>
        public class Reader
        {
            private const Byte EOF = 0x1A;
            private const Byte CR = 0x0D;
            private const Byte LF = 0x0A;
            private enuCodepages miCodepage = enuCodepages.windows_1252;
            /// <summary>
            /// BinaryReader uses UTF-8 by default. PeekChar therefore decodes a character rather
            /// than returning a raw byte, which matters when a CR is followed by a non-ASCII byte.
            /// </summary>
            private System.IO.BinaryReader mBinReader = null;
            private Int64 mlFileLength = 0;
            /// <summary>
            /// The byte counter is an Int32 while the file length is an Int64, so files of 2 GB or
            /// more are out of range.
            /// </summary>
            private Int32 miBytesRead = 0;

            #region Konstruktor / Destruktor

            /// <summary>
            /// Konstruktor der Klasse.
            /// </summary>
            /// <param name="path">Dateiname</param>
            public Reader(string path)
            {
                System.IO.FileInfo FI = new System.IO.FileInfo(path);
                System.IO.FileStream mfsX = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                mBinReader = new System.IO.BinaryReader(mfsX);
                mlFileLength = FI.Length;
            }

            #endregion

            /// <summary>
            /// Codepage, die verwendet wird.
            /// </summary>
            public enuCodepages Codepage
            {
                get { return miCodepage; }
                set { miCodepage = value; }
            }

            /// <summary>
            /// Ermittelte Länge der Datei.
            /// </summary>
            public Int64 FileLength
            {
                get { return mlFileLength; }
            }

            /// <summary>
            /// Schließt die geladene Datei (Dispose).
            /// </summary>
            public void Dispose()
            {
                try
                {
                    if (mBinReader != null) { mBinReader.Close(); }
                }
                catch { ; }
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Liest eine Zeile, die durch den Zeilenschaltercode CR/LF (13, 10) oder das Dateiende begrenzt ist.
            /// </summary>
            /// <returns></returns>
            public String ReadLine()
            {
                try
                {
                    Byte iValue;
                    bool lbExitDoLoop;
                    // The buffer starts at 4096 bytes and grows for longer lines.
                    Byte[] lbRecord = new Byte[4096];
                    int iBytesContent;
                    iBytesContent = 0;

                    // At end of file the method returns null.
                    if (miBytesRead >= mlFileLength)
                        return null;
                    else
                        lbExitDoLoop = false;
                    while (!lbExitDoLoop)
                    {
                        if (miBytesRead >= mlFileLength)
                        { lbExitDoLoop = true; }
                        else
                        {
                            iValue = mBinReader.ReadByte();
                            // Wenn CR + LF erkannt wird dann wird dieser Datensatz beendet: CR und LF("/r" + "/n"):
                            if (iValue == CR && mBinReader.PeekChar() == LF)
                            {
                                iValue = mBinReader.ReadByte();
                                miBytesRead += 2; //Um 2 erhöhen (2 Bytes: CR/LF)
                                lbExitDoLoop = true;
                            }
                            else
                            {
                                if (iBytesContent == lbRecord.Length)
                                    Array.Resize(ref lbRecord, lbRecord.Length * 2);
                                lbRecord[iBytesContent] = iValue;
                                miBytesRead += 1;
                                iBytesContent += 1;
                            }
                        }
                    }
                    // An empty line between two CR/LF pairs gives an empty string; null only means end of file.
                    if (iBytesContent == 0)
                        return String.Empty;
                    else
                        return System.Text.Encoding.GetEncoding((Int32)this.Codepage).GetString(lbRecord, 0, iBytesContent);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Schreibt eine Textdatei mit dem Zeilenende CR/LF.
        /// Die Methode "WriteLine" setzt bei jedem Aufruf das Zeilenendezeichen automatisch hinzu.
        /// </summary>
        public class Writer
        {
            private const Byte CR = 0x0D;
            private const Byte LF = 0x0A;
            private enuCodepages miCodepage = enuCodepages.windows_1252;
            private System.IO.BinaryWriter mBinWriter = null;

            #region Konstruktor / Destruktor

            /// <summary>
            /// Konstruktor der Klasse.
            /// </summary>
            /// <param name="path">Dateiname</param>
            public Writer(string path)
            {
                System.IO.FileInfo FI = new System.IO.FileInfo(path);
                System.IO.FileStream mfsX = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                mBinWriter = new System.IO.BinaryWriter(mfsX);
            }


            /// <summary>
            /// Konstruktor der Klasse, mit der bestimmt werden kann, ob eine Datei angehängt wird.
            /// </summary>
            /// <param name="path">Dateiname</param>
            /// <param name="mode">Modus der Datei</param>
            public Writer(string path, System.IO.FileMode mode)
            {
                System.IO.FileInfo FI = new System.IO.FileInfo(path);
                System.IO.FileStream mfsX = new System.IO.FileStream(path, mode, System.IO.FileAccess.Write);
                mBinWriter = new System.IO.BinaryWriter(mfsX);
            }

            #endregion

            /// <summary>
            /// Codepage, die verwendet wird.
            /// </summary>
            public enuCodepages Codepage
            {
                get { return miCodepage; }
                set { miCodepage = value; }
            }

            /// <summary>
            /// Schließt die geladene Datei (Dispose).
            /// </summary>
            public void Dispose()
            {
                try
                {
                    if (mBinWriter != null) { mBinWriter.Close(); }
                }
                catch { ; }
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Schreibt ein Textzeile.
            /// </summary>
            /// <param name="rec">Text</param>
            public void WriteLine(string rec)
            {
                byte[] byRecord = System.Text.Encoding.GetEncoding((Int32)this.Codepage).GetBytes(rec);
                mBinWriter.Write(byRecord);
                mBinWriter.Write(CR); mBinWriter.Write(LF);
            }


            public void WriteText(string text)
            {
                // Splits only on Environment.NewLine. A trailing newline in text produces an extra
                // empty line, which is written as a bare CR/LF.
                string[] lines = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                for (int y = 0; y < lines.Length; y++)
                {
                    this.WriteLine(lines[y]);
                }
            }
        }
    }
}
