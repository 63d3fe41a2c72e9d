/*
 * Shared base for a mail client. It holds the connection settings (server, port, login, password,
 * buffer sizes, timeouts), the TcpClient with its NetworkStream, and helpers that subclasses call.
 * A subclass opens mobjTcpClient and mobjStream; CheckConnection guards any use of the stream, and
 * WaitForResponse polls it until data arrives or TimeoutSec runs out. CharsetName, ContentTypeName
 * and EncodingName turn the enums into MIME header tokens, and give an empty string for values
 * they don't know. Dispose closes the client.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Reflection;
 using ZallaFen;

// ===========================================================================

namespace CalreZa {
  /// <summary> Base class for POP3 class </summary>
  public class CalreZa: IDisposable
  {
    /// <summary>
    /// The aliases share their integer values with the main names, so casting or mapping either one
    /// gives the same charset token.
    /// </summary>
    public enum enuCharsets
    {
      Not_Specified = -1,
      System_Default = 0,
      ISO_8859_1 = 1,
      ISO_8859_2 = 2,
      ISO_8859_3 = 3,
      ISO_8859_4 = 4,
      ISO_8859_5 = 5,
      ISO_8859_6 = 6,
      ISO_8859_7 = 7,
      ISO_8859_8 = 8,
      ISO_8859_9 = 9,
      ISO_8859_10 = 10,
      UTF_8 = 11,
      US_ASCII = 12,
      // name the main program uses
      UTF8 = UTF_8

    }

    public enum enuContentTypes 
    {
      TextPlain = 0,
      TextHtml = 1,
      // names the main program uses: HTML is text/html; MultipartMixed is the plain text part, as Send() wraps
      // text and attachments in multipart/mixed itself
      HTML = TextHtml,
      MultipartMixed = TextPlain
    }

    public enum enuEncodings
    {
      Not_Specified = -1,
      bit7 = 1,
      bit8 = 2,
      base64 = 3,
      quoted_printable = 4,
      // name the main program uses
      _8bit = bit8
    }

    /// <summary>
    /// Both stay null until a subclass connects; CheckConnection tests only the stream.
    /// </summary>
    protected TcpClient mobjTcpClient;
    protected NetworkStream mobjStream;
    protected string msMailServer;
    protected int miMailPort;
    protected int miReceiveBufferSize;
    protected int miSendBufferSize;
    protected string msLoginname;
    protected string msPassword;

    /// <summary>
    /// POP3.Subject appends this text while the demo flag is set.
    /// </summary>
    protected const string cDemoMessage = "Mail sent/retrieved by a DEMOVERSION of CalreZa !";
    /// <summary>
    /// Starts true. Only the VerifyingCode setter clears it, and it does so whatever value is
    /// assigned.
    /// </summary>
    protected bool mbIsDemoVersion = true;

    /// <summary>
    /// miTimeoutSec is the number of seconds WaitForResponse waits in total. miWaitForAnswerMSec is
    /// the pause in milliseconds between polls and reads.
    /// </summary>
    protected int miTimeoutSec = 120;
    protected int miWaitForAnswerMSec = 200;

    protected StringEncoding mclsStringEncoding;

    public CalreZa()
    {
    }

    /// <summary>
    /// Writes the public mbCancel field. POP3.Command resets that field when it starts, so only a
    /// Cancel set during its read loop has any effect.
    /// </summary>
    public bool Cancel {set {mbCancel = value;}}
    public string MailServer {set {msMailServer = value;}}
    public int Mailport {set {miMailPort = value;}}
    public string Loginname {set {msLoginname = value;}}
    public string VerifyingCode {set {mbIsDemoVersion = false;}}

    /// <summary>
    /// A stored value of zero or less falls back to the socket's own size once connected; before
    /// connecting the stored value is returned, so an unset size reads as 0.
    /// </summary>
    public int ReceiveBufferSize
    {
      get 
      {
        if (miReceiveBufferSize <= 0 && mobjTcpClient !=null)
          return mobjTcpClient.ReceiveBufferSize;
        return miReceiveBufferSize;
      }
      set { miReceiveBufferSize = value;}
    }

    public int SendBufferSize
    {
      get 
      {
        if (miSendBufferSize <= 0 && mobjTcpClient !=null)
          return mobjTcpClient.SendBufferSize;
        return miSendBufferSize;
      }
      set { miSendBufferSize = value;}
    }

    /// <summary>
    /// Version of the assembly that contains this class.
    /// </summary>
    public string Release
    {
      get
      {
        return Assembly.GetExecutingAssembly().GetName().Version.ToString();
      }
    }

    public string Password {set {msPassword = value;}}
    public int TimeoutSec {set {miTimeoutSec = value;}}

    /// <summary>
    /// A stored value of zero or less reads as 200, so the poll pauses are never zero. For example,
    /// setting -5 gives 200.
    /// </summary>
    public int WaitForAnswerMsec 
    {
      get 
      {
        if (miWaitForAnswerMSec <= 0)
          return 200;
        return miWaitForAnswerMSec;
      }
      set { miWaitForAnswerMSec = value;}
    }

    /// <summary>
    /// System_Default uses the WebName of the platform default encoding. Not_Specified and any
    /// unlisted value give "".
    /// </summary>
    protected string CharsetName(enuCharsets iCharset)
    {
      switch (iCharset)
      {
        case enuCharsets.System_Default:
          return Encoding.Default.WebName;
        case enuCharsets.ISO_8859_1:
          return "iso-8859-1";
        case enuCharsets.ISO_8859_2:
          return "iso-8859-2";
        case enuCharsets.ISO_8859_3:
          return "iso-8859-3";
        case enuCharsets.ISO_8859_4:
          return "iso-8859-4";
        case enuCharsets.ISO_8859_5:
          return "iso-8859-5";
        case enuCharsets.ISO_8859_6:
          return "iso-8859-6";
        case enuCharsets.ISO_8859_7:
          return "iso-8859-7";
        case enuCharsets.ISO_8859_8:
          return "iso-8859-8";
        case enuCharsets.ISO_8859_9:
          return "iso-8859-9";
        case enuCharsets.ISO_8859_10:
          return "iso-8859-10";
        case enuCharsets.UTF_8:
          return "utf-8";
        case enuCharsets.US_ASCII:
          return "us-ascii";
        default:
          return "";
      }
    }

    protected string ContentTypeName(enuContentTypes iContentType)
    {
      switch (iContentType)
      {
        case enuContentTypes.TextHtml:
          return "text/html";
        case enuContentTypes.TextPlain:
          return "text/plain";
        default:
          return "";
      }
    }

    protected string EncodingName(enuEncodings iEncoding)
    {
      switch (iEncoding)
      {
        case enuEncodings.base64:
          return "base64";
        case enuEncodings.bit7:
          return "7bit";
        case enuEncodings.bit8:
          return "8bit";
        case enuEncodings.quoted_printable:
          return "quoted-printable";
        default:
          return "";
      }
    }

    /// <summary>
    /// Throws when no stream is open, i.e. before Connect or after Disconnect.
    /// </summary>
    protected void CheckConnection()
    {
      if (mobjStream == null)
        throw (new Exception("Please first connect to the server !"));
    }

    /// <summary>
    /// Accepts a list separated by commas or semicolons, and every entry must contain '@'. For
    /// example, "a@x;b" splits into "a@x" and "b", and "b" throws. A trailing separator leaves an
    /// empty entry, which also throws, and so does an empty string.
    /// </summary>
    protected void CheckMailAdress(string sMailadress)
    {
      bool bIsIncorrect = true;

      if (sMailadress.Length == 0)
        bIsIncorrect = true;
      else
      {
        string[] oArray = sMailadress.Replace(";", ",").Split(',');
        bIsIncorrect = false;
        foreach (string s in oArray)
        {
          if (s.IndexOf("@") == -1)
          {
            bIsIncorrect = true;
            break;
          }
        }
      }
      if (bIsIncorrect)
        throw (new Exception("Incorrect format for a mail-adress !"));
    }

    protected void CheckMailServer(string sMailserver)
    {
      if (sMailserver.Length == -1)
        throw (new Exception("Mailserver missing or incorrect !"));
    }

    protected void xDisplayDemoMessage()
    {
      try
      {
        if (mbIsDemoVersion)
        {
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Turns every double quote into a space and then trims. Quotes at the ends vanish, but inner
    /// ones become spaces: "\"a\"b\"" gives "a b". A null input throws inside Replace, is caught,
    /// and null is returned.
    /// </summary>
    protected string RemoveQuotes(string sOrg)
    {
      try
      {
        return sOrg.Replace('"',' ').Trim();
      }
      catch
      {
        return sOrg;
      }
    }

    /// <summary>
    /// Polls DataAvailable every interval milliseconds against the wall clock. It throws "Timeout
    /// !" once more than miTimeoutSec seconds pass with no data, and returns without reading
    /// anything.
    /// </summary>
    protected void WaitForResponse(ref NetworkStream stream, int interval)
    {
      DateTime now = DateTime.Now;
      while (!stream.DataAvailable)
      {
        TimeSpan ts = DateTime.Now.Subtract(now);
        if (ts.TotalSeconds > miTimeoutSec)
          throw (new Exception("Timeout !"));
        Thread.Sleep(interval);
      }
    }

    /// <summary>
    /// Closes only the client. It sends no QUIT and leaves the fields set; POP3.Disconnect does the
    /// full shutdown.
    /// </summary>
    public void Dispose()
    {
      if (mobjTcpClient != null)
        mobjTcpClient.Close();
      GC.SuppressFinalize(this);
    }

    public bool mbCancel = false;


  }
}
// ===========================================================================
