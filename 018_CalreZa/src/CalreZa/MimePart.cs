/*
 * One part of a multipart message, as filled in by POP3.ParseBody: its header values as strings,
 * plus Content still in its transfer encoding. ContentDecoded turns Content into bytes according
 * to the Encoding string. DecodeToFile writes those bytes to disk, and DecodeToString converts
 * them to text with the part's Charset.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Text;
using ZallaFen;


// ===========================================================================

namespace CalreZa {
  public class MimePart
  {
    private StringEncoding mclsStringEncoding;

    protected string msContentType = "";
    protected string msEncoding = "";
    protected string msCharset = "";
    protected string msFilename = "";
    protected string msContent = "";

    public MimePart()
    {
      mclsStringEncoding = new StringEncoding();
    }

    public string Charset {get {return msCharset;} set {msCharset = value;}}
    public string Content { get {return msContent;} set {msContent = value;} }

    /// <summary>
    /// Matches Encoding without regard to case; any value other than base64 or quoted-printable
    /// takes the default code-page bytes of the raw text. Any decoding failure is swallowed and
    /// gives null. Encoding here is the property, which is why the default branch names
    /// System.Text.Encoding in full.
    /// </summary>
    public byte[] ContentDecoded
    {
      get
      {
        byte[] arRet = null;
        try
        {
          switch (Encoding.ToLower())
          {
            case "base64":
              arRet = mclsStringEncoding.DecodeFromBase64String(msContent);
              break;
            case "quoted-printable":
              arRet = mclsStringEncoding.DecodeFromQuotedPrintableString(msContent);
              break;
            default:
              arRet = System.Text.Encoding.Default.GetBytes(msContent);
              break;
          }
        }
        catch
        {
        }
        return arRet;
      }
    }

    public string ContentType {get {return msContentType;} set {msContentType = value;}}
    public string Encoding {get {return msEncoding;} set {msEncoding = value;}}
    public string Filename {get {return msFilename;} set {msFilename = value;}}

    /// <summary>
    /// True as soon as ParseBody found a name= value in the part's headers.
    /// </summary>
    public bool IsAttachedFile
    {
      get
      {
        if (msFilename.Length == 0)
          return false;
        return true;
      }
    }

    /// <summary>
    /// FileInfo.Create overwrites an existing file. Null data from a failed decode throws in Write
    /// and is rethrown as a plain Exception.
    /// </summary>
    public void DecodeToFile(string Path)
    {
      try
      {
        byte[] arData = ContentDecoded;
        FileInfo loFile = new FileInfo (Path);
        FileStream loOut = loFile.Create();
        loOut.Write (arData , 0 , arData.Length);
        loOut.Close();
      }
      catch (Exception e)
      {
        throw new Exception(e.Message, e.InnerException);
      }
    }
    /// <summary>
    /// Trailing NUL characters are trimmed. Any failure, including null data or an unknown charset,
    /// returns "".
    /// </summary>
    public string DecodeToString()
    {
      try
      {
        byte[] arData = ContentDecoded;
        return mclsStringEncoding.EncodingX(Charset).GetString(arData, 0, arData.Length).TrimEnd(new char[] {'\0'});
      }
      catch
      {
        return "";
      }
    }

  }
}
// ===========================================================================
