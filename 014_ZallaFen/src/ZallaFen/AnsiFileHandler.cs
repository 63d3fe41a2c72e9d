/*
 * Reads and writes text files line by line as single-byte codepage text, using CR LF as the line
 * separator. Reader counts consumed bytes against the length captured when it opens, gathers bytes
 * until CR LF, then decodes them with the chosen codepage. Writer encodes each string and appends
 * CR LF. Both default to codepage 1252, and Dispose closes the stream.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace ZallaFen
{
  public class AnsiFileHandler
  {
    public AnsiFileHandler()
    {
    }

    public class Reader
    {
      private const byte EOF = (byte)26;
      private const byte CR = (byte)13;
      private const byte LF = (byte)10;

      private BinaryReader mBinReader;
      /// <summary>
      /// Taken once at construction; reading stops at this byte count.
      /// </summary>
      private long mlFileLength;
      /// <summary>
      /// Bytes consumed so far, line terminators included; reaching mlFileLength signals end of
      /// file.
      /// </summary>
      private int miBytesRead;

      private enuCodepages miCodepage = enuCodepages.windows_1252;

      public Reader(string path)
      {
        FileInfo fi = new System.IO.FileInfo(path);
        FileStream fs = new System.IO.FileStream(path, FileMode.Open, FileAccess.Read);

        mBinReader = new System.IO.BinaryReader(fs);
        mlFileLength = fi.Length;
      }

      public enuCodepages Codepage
      {
        set
        {
          miCodepage = value;
        }
        get
        {
          return miCodepage;
        }
      }

      public long FileLength
      {
        get
        {
          return mlFileLength;
        }
      }

      public void Dispose()
      {
        try
        {
          if (mBinReader != null)
          {
            mBinReader.Close();
          }
        }
        catch
        { }

        GC.SuppressFinalize(this);
      }

      public string ReadLine()
      {
        try
        {
          byte b;
          // Starts at 4096 bytes and doubles when full, so a 5000-byte line resizes once to 8192.
          byte[] line = new byte[4096];
          int i = 0;
          int start = miBytesRead;

          while (miBytesRead < mlFileLength)
          {
            if (miBytesRead >= mlFileLength)
            {
              break;
            }

            b = mBinReader.ReadByte();

            // Only CR immediately followed by LF ends a line; both bytes are consumed and counted
            // but left out of the text, while a lone CR stays in the line.
            if (b == CR && (mBinReader.PeekChar() == LF))
            {
              b = mBinReader.ReadByte();
              miBytesRead += 2;
              break;
            }

            if (i == line.Length)
              Array.Resize(ref line, line.Length * 2);
            line[i] = b;
            miBytesRead++;

            i++;

          }

          // Null means nothing was consumed, i.e. end of file; a blank line still consumes its two
          // terminator bytes and returns an empty string.
          if (i == 0 && miBytesRead == start)
          {
            return null;
          }
          else
          {
            // The enum value is the codepage number, e.g. 1252.
            return System.Text.Encoding.GetEncoding((Int32)Codepage).GetString(line, 0, i);
          }
        }

        catch
        {
          throw;
        }
      }
    }

    public class Writer
    {
      private const byte CR = (byte)13;
      private const byte LF = (byte)10;

      private BinaryWriter mBinWriter;

      private enuCodepages miCodepage = enuCodepages.windows_1252;

      public Writer(string path)
      {
        FileInfo fi = new System.IO.FileInfo(path);
        // FileMode.Create replaces any existing file at path.
        FileStream fs = new System.IO.FileStream(path, FileMode.Create, FileAccess.Write);
        mBinWriter = new System.IO.BinaryWriter(fs);
      }

      public enuCodepages Codepage
      {
        set
        {
          miCodepage = value;
        }
        get
        {
          return miCodepage;
        }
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
        catch
        { }

        GC.SuppressFinalize(this);
      }

      public void WriteLine(string rec)
      {
        // The CR LF written after the encoded text matches the terminator Reader splits on.
        byte[] data = System.Text.Encoding.GetEncoding((Int32)Codepage).GetBytes(rec);
        mBinWriter.Write(data);
        mBinWriter.Write(CR);
        mBinWriter.Write(LF);
      }
    }

    public enum enuCodepages
    {
      windows_1252 = 1252,
      german_437 = 437,
    }

  }
}
