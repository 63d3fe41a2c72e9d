/*
 * Reads and writes CRLF-separated text as raw bytes in a single-byte code page, Windows-1252 by
 * default or OEM 437. Reader splits at CR LF and decodes each line with the chosen code page;
 * Writer encodes each string the same way and appends CR LF.
 */
namespace ZallaFen
{
using System.IO;
using System.Text;
using System;
using ZallaFen;

public class AnsiFileHandler
{
  #region Klassen
  public class Reader
  {
    private const byte EOF = 26;
    private const byte CR = 13;
    private const byte LF = 10;

    private FileInfo mFileInfo;
    private BinaryReader mBinReader;
    private long mlFileLength;
    /// <summary>
    /// Bytes consumed so far. ReadLine compares it with the length taken at construction to detect
    /// the end of the file.
    /// </summary>
    private int miBytesRead;
    private enuCodepages miCodepage = enuCodepages.windows_1252;

    public Reader(string path)
    {
      mFileInfo = new FileInfo(path);

      FileStream intFileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
      mBinReader = new BinaryReader(intFileStream);

      mlFileLength = mFileInfo.Length;
    }

    // Codepage
    public enuCodepages Codepage
    {
      get { return miCodepage; }
      set { miCodepage = value; }
    }

    public long FileLength
    {
      get { return mlFileLength; }
    }

    public void Dispose()
    {
      try
      {
        if (mBinReader != null) mBinReader.Close();
      }
      catch { }
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Collects bytes up to the next CR LF pair; a CR not followed by LF stays in the line. For
    /// example, a file holding a, CR, LF gives "a" and then null, while a trailing second CR LF
    /// would give "" before the null.
    /// </summary>
    public string ReadLine()
    {
      byte bytCharacter;
      // A line holds at most 4096 bytes; longer lines raise.
      byte[] bytRecord = new byte[4096];
      int lngCharCounter = 0;
      long lngStartBytes = miBytesRead;
      try
      {
        do
				{
          if (miBytesRead >= this.mlFileLength)
					{
            break;
					}
					else
					{
            bytCharacter = mBinReader.ReadByte();

            // CRLF ?
            if (bytCharacter == CR && mBinReader.PeekChar() == LF)
						{
              bytCharacter = mBinReader.ReadByte();
              miBytesRead += 2;
              break;
						}

            bytRecord[lngCharCounter] = bytCharacter;
            miBytesRead += 1;
            lngCharCounter += 1;
					}
				}
        while (true);

        // Only the end of the file returns null; an empty line returns an empty string.
        if (lngCharCounter == 0 && miBytesRead == lngStartBytes) return null;

        // Decode string with codepage
        return Encoding.GetEncoding((int)Codepage).GetString(bytRecord, 0, lngCharCounter);
      }
      catch (Exception)
			{
        throw;
			}
    }
  }

  public class Writer
  {
    private const byte CR = 13;
    private const byte LF = 10;

    private FileInfo mFileInfo;
    private BinaryWriter mBinWriter;
    private enuCodepages miCodepage = enuCodepages.windows_1252;

    public Writer(string path)
    {
      mFileInfo = new FileInfo(path);

      // FileMode.Create replaces any existing file at the path.
      FileStream intFileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
      mBinWriter = new BinaryWriter(intFileStream);
    }

    // Codepage
    public enuCodepages Codepage
    {
      get { return miCodepage; }
      set { miCodepage = value; }
    }

    public void Dispose()
    {
      try
      {
        if (mBinWriter != null) mBinWriter.Close();
      }
      catch { }
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Every line, including the last, ends with CR LF.
    /// </summary>
    public void WriteLine(string rec)
    {
      // string auf ansi umwandeln
      byte[] bytChars = Encoding.GetEncoding((int)Codepage).GetBytes(rec);

      // schreiben
      mBinWriter.Write(bytChars);
      mBinWriter.Write(CR);
      mBinWriter.Write(LF);
    }
  }
  #endregion

  #region Codepages
  /// <summary>
  /// The values are the code page numbers passed to Encoding.GetEncoding.
  /// </summary>
  public enum enuCodepages
  {
    windows_1252 = 1252,      /* ANSI Latin 1 */
    german_437 = 437          /* OEM DOS */
  }
  #endregion
}
}
