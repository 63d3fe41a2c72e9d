/*
 * POP3 client built on the base class. Connect opens the socket, waits for the greeting and sends
 * USER, PASS and NOOP through Command, which is the only path to the server: it writes one line,
 * reads the reply, raises StatusChanged and BytesReceived, returns +OK replies and throws on
 * anything else. Retrieve caches one message's raw text with its number and calls ParseBody to
 * fill MimeParts. Header, Body, the header properties and the decode methods then read that cache,
 * and they throw until a message has been retrieved. Header fields are located by ParseContent.
 */
using System;
using System.Threading;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using ZallaFen;

// ===========================================================================

namespace CalreZa {
  public class POP3: CalreZa
  {
    public delegate void StatusChangedEvent(object sender, string msg);
    public delegate void BytesReceivedEvent(object sender, int bytes);
    public event StatusChangedEvent StatusChanged;
    public event BytesReceivedEvent BytesReceived;

    /// <summary>
    /// Zero means no message is loaded; Connect resets it. msMessage holds the reply without its
    /// status line, and mbNoBodyRetrieved is true after a headers-only TOP.
    /// </summary>
    private int miMessageNumber;
    private string msMessage;
    private IList marrMimeParts;
    private bool mbNoBodyRetrieved;

    /// <summary>
    /// Uses the standard POP3 port 110 and starts in demo mode.
    /// </summary>
    public POP3()
    {
      miMailPort = 110;
      marrMimeParts = new ArrayList();
      mbIsDemoVersion = true;
      mclsStringEncoding = new StringEncoding();
    }

    private void CheckForMessageAvailable()
    {
      if (miMessageNumber == 0)
        throw(new Exception("Please first retrieve a message !"));
    }

    /// <summary>
    /// Calling Disconnect first ends any earlier session with QUIT. The greeting is only waited
    /// for, not read, so its bytes stay in the stream and end up at the start of the USER reply. A
    /// -ERR reply to PASS throws from Command.
    /// </summary>
    public void Connect()
    {
      Disconnect();
      CheckMailServer(msMailServer);
      mobjTcpClient = new TcpClient(msMailServer , miMailPort);
      mobjStream = mobjTcpClient.GetStream();
      Thread.Sleep(WaitForAnswerMsec * 2);
      WaitForResponse(ref  mobjStream, WaitForAnswerMsec);
      Command("USER " + msLoginname);
      Command("PASS " + msPassword);
      Command("NOOP");
      // Any message cached from an earlier session is treated as not loaded.
      miMessageNumber = 0;
    }

    /// <summary>
    /// Sends one command line and collects the reply. The end of the reply is decided by silence:
    /// reading stops when no data is available after one WaitForAnswerMsec pause. A TOP or RETR
    /// reply also reads on until its terminating dot line has arrived.
    /// </summary>
    private string Command(string sCommand)  
    {
      CheckConnection();
      string sOutput = "";

      // The command goes out as ASCII with the CRLF that POP3 requires at the end of a line.
      byte[] readBuffer = Encoding.ASCII.GetBytes(sCommand + "\r\n");
      mobjStream.Write(readBuffer , 0 , readBuffer.Length);
      // The fixed pause comes first, then the poll; the poll throws on timeout if no reply arrives
      // at all.
      Thread.Sleep(WaitForAnswerMsec * 2);
      WaitForResponse(ref  mobjStream, WaitForAnswerMsec);

      if (!mobjStream.CanRead)
        throw (new Exception("Cannot read from this NetworkStream !"));

      // The buffer size is the socket's receive size unless one was set.
      Byte[] receiveBuffer = new byte[ReceiveBufferSize];
      int ReceivedBytes = 0;
      int TotalReceivedBytes = 0;
      bool bIsFinished = false;
      // Clearing here means only a Cancel set while this loop runs stops it.
      mbCancel = false;

      // TOP & RETR commands might be relevant for event BytesReceived
      bool bEventRelevant = ((BytesReceived != null) && (sCommand.StartsWith("TOP") || sCommand.StartsWith("RETR")));

      do
      {
        // Read blocks until some data arrives. The loop relies on DataAvailable and the dot check
        // to decide when to stop calling it.
        ReceivedBytes = mobjStream.Read(receiveBuffer , 0 , receiveBuffer.Length);
        TotalReceivedBytes += ReceivedBytes;
        sOutput += Encoding.Default.GetString(receiveBuffer , 0 , ReceivedBytes);
        // Reports the running total of bytes, not the size of this chunk.
        if (bEventRelevant)
          BytesReceived(this, TotalReceivedBytes); 
        Thread.Sleep(WaitForAnswerMsec);
        bIsFinished = !mobjStream.DataAvailable;
        // For example, a RETR reply "+OK ...\r\nSubject: x\r\n" that pauses mid-transfer shows no
        // data, but without the final "\r\n.\r\n" the loop keeps reading. A zero-byte read still
        // ends it.
        if (bIsFinished && ReceivedBytes > 0 && (sCommand.StartsWith("TOP") || sCommand.StartsWith("RETR"))
            && sOutput.StartsWith("+OK") && !sOutput.EndsWith("\r\n.\r\n"))
          bIsFinished = false;
        if (mbCancel)
          bIsFinished = true;
      }

      while  (!bIsFinished);

      mobjStream.Flush();

      // A cancelled read is turned into a -ERR reply, so the command throws below.
      if (mbCancel)
        sOutput = "-ERR Canceled by user !";

      // Listeners receive at most the first 128 characters of the reply.
      if (StatusChanged != null)
        if ((sOutput.Length) > 128)
          StatusChanged(this, sOutput.Substring(0, 128));
        else
          StatusChanged(this, sOutput);


      if (sOutput.StartsWith("+OK"))
        return sOutput;
      if (sOutput.StartsWith("-ERR"))
        throw (new Exception(sOutput));
      // Reached for any reply that starts with neither +OK nor -ERR, including an empty one.
      throw (new Exception("-ERR Message not completely received (try to increase SleepInterval or BufferSize) !"));
    }

    /// <summary>
    /// Decodes one encoded word of the form "=?charset?Q?text?=" or "=?charset?B?text?=". Splitting
    /// on '?' gives "=", the charset, the Q or B flag and the text. A string that does not start
    /// with "=?" is returned unchanged, and only the fourth segment is decoded, so any text around
    /// it is dropped. Errors such as too few segments are swallowed. TrimEnd with an empty array
    /// trims trailing white space.
    /// </summary>
    private string DecodeString(string sEncoded)
    {
      string sReturn = sEncoded;
      try
      {
        char[] c1 = new char[]{'?'};
        string[] sA = sReturn.Split(c1);

        if (sA[0].Equals("="))
        {
          byte[] arData;
          System.Text.Encoding enc = mclsStringEncoding.EncodingX(sA[1]);
          if (sA[2].ToUpper() == "Q")
          {
            arData = mclsStringEncoding.DecodeFromQuotedPrintableString(sA[3], true);
            sReturn = enc.GetString(arData, 0, arData.Length).TrimEnd(new char[] { });
          }
          else if (sA[2].ToUpper() == "B")
          {
            arData = mclsStringEncoding.DecodeFromBase64String(sA[3]);
            sReturn = enc.GetString(arData).TrimEnd(new char[] { }) ;
          }
        }
      }
      catch
      {
      }
      return RemoveEndingWhiteSpaces(sReturn);
    }

    /// <summary>
    /// Removes only trailing '\0' characters.
    /// </summary>
    private string RemoveEndingWhiteSpaces(string sString)
    {
      string sReturn = sString;
      try
      {
        while (sReturn.EndsWith("\0"))
        {
          sReturn = sReturn.Substring(0, sReturn.Length - 1);
        }
      }
      catch 
      {
      }
      return sReturn;
    }

    /// <summary>
    /// A -ERR reply throws from Command. Under POP3 the server removes the marked message only when
    /// the session ends with QUIT.
    /// </summary>
    public void Delete(int MessageNumber)  
    {
      Command("DELE " + MessageNumber);
    }

    /// <summary>
    /// A LIST reply "+OK 3 1200" splits into "+OK", "3" and "1200", giving 1200. A -ERR reply, a
    /// timeout or a short reply all give 0.
    /// </summary>
    public int MessageSize(int MessageNumber)
    {
      int iRet;
      try
      {
        string sList = Command("LIST " + MessageNumber.ToString()).Trim().Replace("\0"," ");
        string[] s = sList.Split(' ');
        iRet = Convert.ToInt32(s[2]);
      }
      catch 
      {
        iRet = 0;
      }
      return iRet;
    }

    /// <summary>
    /// Splits a multipart Body at "--" plus the boundary. For a Body of "--b\r\nContent-Type:
    /// text/plain\r\n\r\nhi\r\n--b--", the part headers start at 0+3+2=5 and the content starts
    /// after the blank line, giving "hi". After that part no further "\r\n--b" follows, so the
    /// closing "--b--" adds no part.
    /// </summary>
    private void ParseBody()
    {
      // Any exception ends the parse silently, and the parts added so far are kept.
      try
      {
        if (marrMimeParts != null)
          marrMimeParts.Clear();

        if (IsMimeDocument && Body.Length > 0)
        {
          string sSearch;
          int iBegin = 0;
          int iEnd;

          string sBoundary;
          sBoundary =  "--" + Boundary;

          int iBeginContent = Body.IndexOf(sBoundary);
          while (iBeginContent != -1)
          {
            // Expects a CRLF directly after the boundary.
            iBeginContent = iBeginContent + sBoundary.Length + 2;// length of boundary + length of CR/LF
            iEnd = Body.IndexOf("\r\n\r\n", iBeginContent) + 4;
            iBegin = Body.IndexOf("\r\n" + sBoundary, iBeginContent);
            // A part with no following boundary runs to the end of Body.
            if (iBegin == -1)
              iBegin = Body.Length;
            string sMimePart = Body.Substring(iBeginContent, iEnd - iBeginContent);
            MimePart oMimePart = new MimePart();

            string sContentType = ParseContent("content-type", sMimePart);
            int idx = sContentType.IndexOf(";");
            if (idx == -1)
              oMimePart.ContentType = sContentType;
            else
              oMimePart.ContentType = sContentType.Substring(0, idx).Trim();

            // Searches the part's whole header block, lowercased, and uses the first match. The
            // value runs to the end of that line.
            sSearch = "charset=";
            idx = sMimePart.ToLower().IndexOf(sSearch);
            if (idx == -1)
            {
              sSearch = "charset =";
              idx = sMimePart.ToLower().IndexOf(sSearch);
            }
            if (idx != -1)
            {
              idx += sSearch.Length;
              int end = sMimePart.IndexOf("\r\n", idx);
              oMimePart.Charset = RemoveQuotes(sMimePart.Substring(idx, end - idx));
            }

            sContentType = ParseContent("content-transfer-encoding", sMimePart);
            oMimePart.Encoding = sContentType;

            // "name=" also matches inside "filename=", so whichever comes first in the part
            // headers is used. A trailing ';' is removed before the encoded word is decoded.
            sSearch = "name=";
            idx = sMimePart.ToLower().IndexOf(sSearch);
            if (idx == -1)
            {
              sSearch = "name =";
              idx = sMimePart.ToLower().IndexOf(sSearch);
            }
            if (idx != -1)
            {
              idx += sSearch.Length;
              int end = sMimePart.IndexOf("\r\n", idx);
              string sTemp = RemoveQuotes(sMimePart.Substring(idx, end - idx));
              if (sTemp.EndsWith(";"))
                sTemp = sTemp.Substring(0, sTemp.Length-1);
              oMimePart.Filename = DecodeString(sTemp.Trim());
            }

            // The content is stored still encoded; MimePart decodes it on demand.
            oMimePart.Content = Body.Substring(iEnd, iBegin - iEnd);
            MimeParts.Add(oMimePart);

            // Moves past the CRLF so the next loop pass starts at the dashes of the boundary that
            // was just found.
            iBeginContent = iBegin + 2; // 2 = 2 blanks of Mimetype-Boundaries
            iBegin = Body.IndexOf("\r\n" + sBoundary, iBeginContent);
            if (iBegin == -1)
              iBeginContent = -1;
          }
        }
      }
      catch 
      {
      }
    }

    /// <summary>
    /// In demo mode a full retrieve works only for message 1; headers can be fetched for any
    /// message.
    /// </summary>
    public void Retrieve(int MessageNumber, bool HeadersOnly)
    {
      if (mbIsDemoVersion && (!HeadersOnly) && (MessageNumber != 1))
        throw (new Exception("In the DEMOVERSION only message 1 can be retrieved !"));

      // A message already loaded is not fetched again, unless only its headers were loaded and
      // the body is now requested.
      if (miMessageNumber != MessageNumber || (mbNoBodyRetrieved && !HeadersOnly))
      {
        string sMsg = "";
        if (!HeadersOnly)
        {
          sMsg = Command("RETR " + MessageNumber.ToString());
          mbNoBodyRetrieved = false;
        }
        else
        {
          // TOP with 0 asks for the headers and no body lines.
          sMsg = Command("TOP " + MessageNumber.ToString() + " 0");	
          mbNoBodyRetrieved = true;
        }
        // Drops the "+OK ..." status line so msMessage starts with the first header.
        int iBeginMsg = sMsg.IndexOf("\r\n");
        msMessage = sMsg.Substring(iBeginMsg + 2);

        miMessageNumber = MessageNumber;

        ParseBody();
      }
    }

    /// <summary>
    /// QUIT is sent only while a stream exists, and any error, including a -ERR reply, is
    /// swallowed. The finally block always clears both fields, so CheckConnection fails until the
    /// next Connect.
    /// </summary>
    public void Disconnect() 
    {
      try
      {
        if (mobjTcpClient !=null)
        {
          if (mobjStream !=null)
          {
            Command("QUIT");
            mobjStream.Close();
          }
          mobjTcpClient.Close();
        }
      }
      catch 
      {
      }
      finally
      {
        mobjStream = null;
        mobjTcpClient = null;
      }
    }

    /// <summary>
    /// Throws when no message has been retrieved.
    /// </summary>
    public string HeaderValue(string ParamName) 
    {
      CheckForMessageAvailable();
      return ParseContent(ParamName, this.Header, ":");
    }

    private string ParseContent(string ParamName, string Content) 
    {
      return ParseContent(ParamName, Content, ":");
    }

    /// <summary>
    /// Finds the first case-insensitive 'name:' or 'name :' starting a line in Content (other
    /// delimiters match anywhere) and returns the rest of that
    /// line, trimmed and with quotes blanked. Folded continuation lines are not joined. A name that
    /// is not found returns an empty string.
    /// </summary>
    private string ParseContent(string ParamName, string Content, string ParamDelimiter) 
    {
      try
      {
        string sParam;
        // A trailing delimiter in the name is dropped, so "Subject:" and "Subject" behave the
        // same.
        if	(ParamName.EndsWith(ParamDelimiter))
          sParam = ParamName.Substring(0, ParamName.Length - ParamDelimiter.Length);
        else
          sParam = ParamName;
	
        string sLower = Content.ToLower();
        string sPrefix = "";
        if (ParamDelimiter == ":")
        {
          // For ':', both the content and the search get a leading CRLF. Because the two extra
          // characters cancel out, the index found in sLower is the index of the name itself in
          // Content, and the first header line can match too.
          sLower = "\r\n" + sLower;
          sPrefix = "\r\n";
        }
        string sSearch = sParam.ToLower() + ParamDelimiter;
        int iBeginIndex = sLower.IndexOf(sPrefix + sSearch);
        if (iBeginIndex == -1)
        {
          sSearch = sParam.ToLower() + " " + ParamDelimiter;
          iBeginIndex = sLower.IndexOf(sPrefix + sSearch);
        }
        if (iBeginIndex == -1)
          return "";
        // Moves to the first character after the delimiter. For example, in "multipart/mixed;
        // boundary=\"abc\"" searched with "=", the rest of the line "\"abc\"" becomes "abc".
        iBeginIndex += sSearch.Length;
        // The value ends at the next CRLF or at the end of Content.
        int iEndIndex = Content.IndexOf("\r\n", iBeginIndex);
        if (iEndIndex == -1)
          iEndIndex = Content.Length;
        return RemoveQuotes(Content.Substring(iBeginIndex, iEndIndex-iBeginIndex).Trim());
      }
      catch
        {
          return "";
        }
    }

    /// <summary>
    /// With headers, this writes the cached reply as it is, including RETR's final dot line;
    /// without them it writes Body. Either way the text is converted with the default code page,
    /// and any existing file is overwritten.
    /// </summary>
    public void SaveToFile(string Path, bool IncludeHeaders)
    {
      CheckForMessageAvailable();
      FileInfo loFile=new FileInfo (Path);
      FileStream loOut=loFile.Open(FileMode.Create, FileAccess.Write);
      byte[] arData = null;
      if (IncludeHeaders)
        arData = System.Text.Encoding.Default.GetBytes(msMessage);
      else
        arData = System.Text.Encoding.Default.GetBytes(Body);
      loOut.Write (arData , 0 , arData.Length);
      loOut.Close();
    }

    /// <summary>
    /// Decodes the whole body by the top-level Content-Transfer-Encoding. The finally block closes
    /// the stream even when the write fails.
    /// </summary>
    public void DecodeToFile(string Path)
    {
      FileInfo loFile=null;
      FileStream loOut=null;
      try
      {
        CheckForMessageAvailable();
        loFile  = new FileInfo (Path);
        loOut = loFile.Open(FileMode.Create, FileAccess.Write);
        byte[] arData = BodyDecoded;
        loOut.Write (arData , 0 , arData.Length);
      }
      catch (Exception e)
      {
        throw new Exception(e.Message, e.InnerException);
      }
      finally
      {
        if (loOut !=null)
          loOut.Close();
      }
    }

    /// <summary>
    /// The decoded bytes are read back with the system default code page, whatever charset the
    /// message names.
    /// </summary>
    public string DecodeToString()
    {
      byte[] arData = BodyDecoded;
      return System.Text.Encoding.Default.GetString(arData, 0, arData.Length);
    }

    /// <summary>
    /// A missing Content-Transfer-Encoding header gives "", which takes the default branch of raw
    /// code-page bytes.
    /// </summary>
    private byte[] BodyDecoded
    {
      get
      {
        StringEncoding clsEncoding = new StringEncoding();
        string sHeader = HeaderValue("Content-Transfer-Encoding");
        byte[] arData = null;
        try
        {
          switch (sHeader.ToLower())
          {
            case "base64":
              arData = clsEncoding.DecodeFromBase64String(this.Body);
              break;
            case "quoted-printable":
              arData = clsEncoding.DecodeFromQuotedPrintableString(this.Body);
              break;
            default:
              arData = System.Text.Encoding.Default.GetBytes(this.Body);			
              break;
          }
        }
        catch (Exception e)
        {
          throw new Exception(e.Message, e.InnerException);
        }
        return arData;
      }
    }

    public IList MimeParts {get {return marrMimeParts;}}

    /// <summary>
    /// Takes the text after the first blank line, up to the last "\r\n.\r\n" if one follows. For
    /// "H: v\r\n\r\nhello\r\n.\r\n", the body starts at 4+4=8 and the end marker sits at 13, giving
    /// "hello". After a headers-only retrieve this returns "".
    /// </summary>
    public string Body
    {
      get 
      {
        CheckForMessageAvailable();
        int iBeginBody = msMessage.IndexOf("\r\n\r\n");
        if (mbNoBodyRetrieved || iBeginBody == -1)
          return "";
        iBeginBody += 4;
        int iEndBody = msMessage.LastIndexOf("\r\n.\r\n");
        if (iEndBody > iBeginBody)
          return(msMessage.Substring(iBeginBody,iEndBody - iBeginBody));
        return (msMessage.Substring(iBeginBody)) ;
      }
    }

    /// <summary>
    /// Everything before the first blank line, or "" when there is none.
    /// </summary>
    public string Header
    {
      get 
      {
        CheckForMessageAvailable();
        int iBeginBody = msMessage.IndexOf("\r\n\r\n");
        if (iBeginBody != -1)
          return(msMessage.Substring(0,iBeginBody));
        return "";
      }
    }

    /// <summary>
    /// Looks up "boundary" with '=' as the delimiter, so it matches anywhere in the header, not
    /// only at the start of a line.
    /// </summary>
    public string Boundary
    {
      get 
      {
        if (IsMimeDocument)
          return ParseContent("boundary", this.Header, "=");
        return "";
      }
    }

    public string ContentType	{get {return HeaderValue("content-type");}	}
    public string Date {get {return HeaderValue("date");}	}

    /// <summary>
    /// Removes a trailing comment in parentheses and the character before it, then swaps the listed
    /// named time zones for numeric offsets. It parses the result as "ddd, d MMM yyyy HH:mm:ss
    /// zz00" in en-US and adjusts it to UTC. Any failure returns DateTime.MinValue.
    /// </summary>
    public DateTime DateAsGMTDateTime
    {
      get
        {
          DateTime dtReturn = DateTime.MinValue;

          try
          {
            string sDate = Date.Trim();
            int idx = sDate.IndexOf("(");
            if (idx != -1)
              sDate = sDate.Substring(0, idx-1).Trim();

            string[] array = sDate.Split(' ');

            // The zone is taken as the last space-separated token.
            string szone = array[array.Length - 1];
            switch (szone)
            {
              case "UT": sDate = sDate.Replace("UT", "+0000"); break;
              case "GMT": sDate = sDate.Replace("GMT", "+0000"); break;
              case "EST": sDate = sDate.Replace("EST", "-0500"); break;
              case "EDT": sDate = sDate.Replace("EDT", "-0400"); break;
              case "CST": sDate = sDate.Replace("CST", "-0600"); break;
              case "CDT": sDate = sDate.Replace("CDT", "-0500"); break;
              case "MST": sDate = sDate.Replace("MST", "-0700"); break;
              case "MDT": sDate = sDate.Replace("MDT", "-0600"); break;
              case "PST": sDate = sDate.Replace("PST", "-0800"); break;
              case "PDT": sDate = sDate.Replace("PDT", "-0700"); break;
            }

            IFormatProvider oCultureUS = new CultureInfo ("en-US", true);
            string[] sExpectedFormats = new string[1];
            sExpectedFormats[0] = "ddd, d MMM yyyy HH:mm:ss zz00";
            dtReturn = DateTime.ParseExact(sDate, sExpectedFormats, oCultureUS, DateTimeStyles.AdjustToUniversal);
          }
          catch 
          {
          }
          return dtReturn;
        }
    }

    public string From {get {return HeaderValue("from");}	}

    /// <summary>
    /// True when the content type contains "multipart" anywhere, regardless of case.
    /// </summary>
    public bool IsMimeDocument
    {
      get
      {
        if (ContentType.ToLower().IndexOf("multipart") == -1)
          return false;
        return true;
      }
    }

    public bool HasInlineAttachment
    {
      get
        {
          if (InlineAttachmentFilename == "")
            return false;
          return true;
        }
    }

    /// <summary>
    /// Searches the top-level header for the first "name=", which also matches "filename=". The
    /// value to the end of that line has its quotes removed and any encoded word decoded. Any
    /// failure gives "".
    /// </summary>
    public string InlineAttachmentFilename
    {
      get
        {
          try
          {
            string sSearch = "name=";
            int iBeginIndex = this.Header.ToLower().IndexOf(sSearch);
            if (iBeginIndex == -1)
            {
              sSearch = "name =";
              iBeginIndex = this.Header.ToLower().IndexOf(sSearch);
            }
            if (iBeginIndex != -1)
            {
              iBeginIndex += sSearch.Length;
              int iEndIndex = this.Header.IndexOf("\r\n", iBeginIndex);
              if (iEndIndex == -1)
                iEndIndex = this.Header.Length;
              string sReturn = RemoveQuotes(this.Header.Substring(iBeginIndex, iEndIndex-iBeginIndex));
              return DecodeString(sReturn);
            }
            return "";
          }
          catch
          {
            return "";
          }
        }
    }


    /// <summary>
    /// A STAT reply "+OK 5 4000" gives 5. Any failure gives 0.
    /// </summary>
    public int MessageCount
    {
      get
      {
        try
        {
          string sStat = Command("STAT").Trim().Replace("\0"," ");
          string[] s = sStat.Split(' ');
          return System.Convert.ToInt32(s[1]);
        }
        catch 
        {
          return 0;
        }
      }
    }

    /// <summary>
    /// The encoded word is decoded, and in demo mode the demo notice is appended after a space.
    /// </summary>
    public string Subject
    {
      get 
        {
          string sReturn = DecodeString(HeaderValue("subject"));
          if (mbIsDemoVersion)
            return sReturn + " " + cDemoMessage;
          return sReturn;
        }
    }

    public string To {get {return HeaderValue("to");}	}


  }
}
