using System;
using System.Collections;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using ZallaFen;

namespace CalreZa
{
	/// <summary>
	/// SMTP client that collects addresses, subject, body and attachments, then sends them over one
	/// TCP connection opened by Connect().
	/// </summary>
	public class SMTP : CalreZa
	{
		// Only needed for one period.
		private string msFrom = "";

		// A mail adress or more than one divided by ','
		private string msSendTo = "";

		// Must be a copy for a receipient who will not display in header.
		private string msBCC = "";

		// Copy for receipients who are shown in the header.
		private string msCC = "";

		// This is the TEXT message which will displayed to the "To" person.
		private string msMessageText = "";
		
		// Subject like the Subject header in a email.
		private string msSubject = "";
		
		// Here you could enter more lines to the header
		private string msAdditionalHeader = "";

		// All attachment are here
		private IList attachments;

		// What SMTP Login did we perform
		private enuSMTPLogin miLoginType;

		// ContentType parameter in Content-Type definition like "text/plan" or "application/octetstream"
		private enuContentTypes miMsgContentType;

		// Charset parameter in Content-Type definition like "US-ASCII" or "ISO-8859-1"
		private enuCharsets miMsgCharset;
		// Encoding in Content-Transfer-Encoding header/definition like "7bit" or "8bit"
		private enuEncodings miMsgEncoding;

		// Charset used for the subject string
		private enuCharsets miSubjectCharset;

		public SMTP()
		{
			mclsStringEncoding = new StringEncoding();
			// Port 25 is the standard SMTP port. Set the port before calling Connect(), because
			// the TCP client is created there.
			miMailPort = 25;
			miLoginType = enuSMTPLogin.SMTPLoginNone;
			attachments = new ArrayList();
			mbIsDemoVersion = true;
			miMsgContentType = enuContentTypes.TextPlain;
			miMsgCharset = enuCharsets.System_Default;
			miMsgEncoding = enuEncodings.bit8;
			miSubjectCharset = enuCharsets.System_Default;
		}

		/// <summary>
		/// This is an additional header an experterd client may add in additon of the more common mail headers.
		/// </summary>
		public string AdditionalHeader
		{
			set { msAdditionalHeader = value; }
		}

		/// <summary>
		/// You may take more then one mailadress. They need to be divided by a semicolon.
		/// </summary>
		public string BCC
		{
			set
			{
				// An empty string skips the address check, so CC stays optional. A null value
				// throws at Length before any check runs.
				if (value.Length != 0)CheckMailAdress(value.ToString());
				// Semicolons become commas because Send() splits recipient lists on ',' only. Line
				// breaks are removed so a value cannot start an extra header line.
				msBCC = RemoveLineBreaks(value).Replace(";", ",");
			}
		}
		
		/// <summary>
		/// You may take more then one mailadress. They need to be divided by a semicolon.
		/// </summary>
		public string CC
		{
			set
			{
				if (value.Length != 0)CheckMailAdress(value.ToString());
				msCC = RemoveLineBreaks(value).Replace(";", ",");
			}
		}

		/// <summary>
		/// <para>
		/// Default is enuCharsets.System_Default.
		/// </para>
		/// <para>
		/// Available: enuCharsets.System_Default, enuCharsets.US_ASCII, enuCharsets.ISO_8859_1, enuCharsets.ISO_8859_2 
		/// enuCharsets.ISO_8859_3, enuCharsets.ISO_8859_4, enuCharsets.ISO_8859_5, enuCharsets.ISO_8859_6,
		/// enuCharsets.ISO_8859_7, enuCharsets.ISO_8859_8, enuCharsets.ISO_8859_9, enuCharsets.ISO_8859_14, 
		/// enuCharsets.ISO_8859_15, enuCharsets.ISO_2022_JP, enuCharsets.ISO_2022_JP2, enuCharsets.ISO_2022_KR, 
		/// enuCharsets.KOI8_R, enuCharsets.KOI8_U, enuCharsets.Shift_JIS, enuCharsets.EUC_JP, enuCharsets.EUC_KR,
		/// enuCharsets.Big5, enuCharsets.GB2312, enuCharsets.Windows_1250, enuCharsets.Windows_1251, enuCharsets.Windows_1252, 
		/// enuCharsets.Windows_1253, enuCharsets.Windows_1254, enuCharsets.Windows_1255, enuCharsets.Windows_1256,
		/// enuCharsets.Windows_1257, enuCharsets.Windows_1258
		/// </para>
		/// </summary>
		public enuCharsets Charset
		{
			set { miMsgCharset = value; }
		}

		/// <summary>
		/// <para>
		/// Default is enuEncodings.bit8.
		/// </para>
		/// <para>
		/// Available: enuEncodings.bit7, enuEncodings.bit8, enuEncodings.Base64, enuEncodings.QuotedPrintable
		/// </para>
		/// </summary>
		public enuEncodings ContentTransferEncoding
		{
			set { miMsgEncoding = value; }
		}

		/// <summary>
		/// <para>
		/// Default is enuContentTypes.TextPlain.
		/// </para>
		/// <para>
		/// Available: enuContentTypes.Application_OctetStream, enuContentTypes.TextPlain
		/// </para>
		/// </summary>
		public enuContentTypes ContentType
		{
			set { miMsgContentType = value; }
		}

		/// <summary>
		/// <para>
		/// In this property you find the mail attachments for the message.
		/// </para>
		/// <para>
		/// You can add elements to this collection to add attachments to the mail message using 
		/// the add method of the collection:
		/// </para>
		/// <para>
		/// Mailer.Attachments.Add(new MailAttachment(FileName));
		/// </para>
		/// </summary>
		public IList Attachments
		{
			get { return attachments; }
		}
		
		/// <summary>
		/// Default is enuSMTPLogin.SMTPLoginNone. Available: enuSMTPLogin.SMTPLoginNone, 
		/// enuSMTPLogin.SMTPLoginAfterPOP, enuSMTPLogin.SMTPLoginEHLO
		/// </summary>
		public enuSMTPLogin LoginType
		{
			set { miLoginType = value; }
		}

		/// <summary>
		/// This takes your Email adress.
		/// </summary>
		public string From
		{
			set
			{
				CheckMailAdress(value.ToString());
				// Line breaks are removed because this value is written directly into the From
				// header line.
				msFrom = RemoveLineBreaks(value);
			}
		}

		/// <summary>
		/// Read this property, if you want to build a alternative mail to NOT to use this class.
		/// </summary>
		public string MessageContentDeclaration
		{
			get
			{
				StringBuilder MessageHeader = new StringBuilder();

				// HEADER
				MessageHeader.Append("Content-Type: " + ContentTypeName(miMsgContentType));
				// The charset parameter is added only when the charset has a name. Otherwise the
				// Content-Type line ends after the type.
				if (CharsetName(miMsgCharset) != "")
				{
					MessageHeader.Append("; charset=" + '\"' + CharsetName(miMsgCharset) + '\"');
				}
				MessageHeader.Append("\r\n");

				// The Content-Transfer-Encoding header is left out when the encoding has no name.
				if (EncodingName(miMsgEncoding) != "")
				{
					MessageHeader.Append("Content-Transfer-Encoding: " + EncodingName(miMsgEncoding) + "\r\n");
				}

				return MessageHeader.ToString();
			}
		}
		
		/// <summary>
		/// <para>
		/// THIS PROPERTY IS NOT A COMPLETED MAIL MESSAGE! 
		/// It is the TEXT part of a message. It does not includes mail headers like FROM, To, Subject and so on.
		/// </para>
		/// <para>
		/// You send a complete mail with the Send() Function.
		/// </para>
		/// </summary>
		public string MessageText
		{
			set { msMessageText = value; }
		}

		/// <summary>
		/// You may take more then one mailadress. They need to be divided by a semicolon.
		/// </summary>
		public string SendTo
		{
			set
			{
				CheckMailAdress(value.ToString());
				// Send() splits this value on ',' into one RCPT TO per address and rebuilds the To
				// header from the same parts.
				msSendTo = RemoveLineBreaks(value).Replace(";", ",");
			}
		}
		
		/// <summary>
		/// The email subject. It may be smaller than 255 charachters.
		/// </summary>
		public string Subject
		{
			set
			{
				string DemoNotice = "";

				if (mbIsDemoVersion)
				{
					DemoNotice = " Mail sent/retrieved by a DEMOVERSION of CalreZa !";
				}

				// The subject charset is read when Subject is set. Set SubjectCharset before
				// Subject, or the earlier charset stays in effect.
				string sCharsetName = CharsetName(miSubjectCharset);
				
				if (sCharsetName == "")
				{
					msSubject = RemoveLineBreaks(value) + DemoNotice;
				}
				else
				{
					// Subject-Header need to be encoded in base64, from its bytes in the charset it names
					msSubject = "=?" + sCharsetName + "?B?" + Convert.ToBase64String(mclsStringEncoding.EncodingX(sCharsetName).GetBytes(value + DemoNotice)) + "?=";
				}
			}
		}

		/// <summary>
		/// <para>
		/// Default is enuCharsets.System_Default.
		/// </para>
		/// <para>
		/// Available: enuCharsets.System_Default, enuCharsets.US_ASCII, enuCharsets.ISO_8859_1, enuCharsets.ISO_8859_2 
		/// enuCharsets.ISO_8859_3, enuCharsets.ISO_8859_4, enuCharsets.ISO_8859_5, enuCharsets.ISO_8859_6,
		/// enuCharsets.ISO_8859_7, enuCharsets.ISO_8859_8, enuCharsets.ISO_8859_9, enuCharsets.ISO_8859_14, 
		/// enuCharsets.ISO_8859_15, enuCharsets.ISO_2022_JP, enuCharsets.ISO_2022_JP2, enuCharsets.ISO_2022_KR, 
		/// enuCharsets.KOI8_R, enuCharsets.KOI8_U, enuCharsets.Shift_JIS, enuCharsets.EUC_JP, enuCharsets.EUC_KR,
		/// enuCharsets.Big5, enuCharsets.GB2312, enuCharsets.Windows_1250, enuCharsets.Windows_1251, enuCharsets.Windows_1252, 
		/// enuCharsets.Windows_1253, enuCharsets.Windows_1254, enuCharsets.Windows_1255, enuCharsets.Windows_1256,
		/// enuCharsets.Windows_1257, enuCharsets.Windows_1258
		/// </para>
		/// </summary>
		public enuCharsets SubjectCharset
		{
			set { miSubjectCharset = value; }
		}
		
		
		private static string RemoveLineBreaks(string sValue)
		{
			if (sValue == null) return sValue;
			return sValue.Replace("\r", "").Replace("\n", "");
		}

		private string AddAngleBrackets2String(string sOrg)
		{
			// Value must be with brackets around like "<" + sOrg + ">"
			// This function takes care of that.
			string sResult;

			// Brackets are added only where they are missing. For example, "a@b" becomes "<a@b>",
			// and "<a@b>" is returned unchanged. The spaces around a listed address ("a@b; c@d")
			// are not part of it and are dropped.
			sOrg = sOrg.Trim();
			if (sOrg.StartsWith("<"))
			{
				sResult = sOrg;
			}
			else
			{
				sResult = "<" + sOrg;
			}

			if (!sResult.EndsWith(">"))
			{
				sResult = sResult + ">";
			}

			return sResult;
		}
		
		// Function to Connect with the mailserver
		public void Connect()
		{
			// Any earlier session is closed first, so calling Connect twice never leaves two
			// sockets open.
			Disconnect();

			CheckMailServer(msMailServer);
			CheckMailAdress(msFrom);

			mobjTcpClient = new TcpClient(msMailServer, miMailPort);
			mobjStream = mobjTcpClient.GetStream();

			// Wait to get the response, otherwise, in some cases an exception is generated
			Thread.Sleep(500);

			string mstResponse;
			// The server's greeting is read before the first command, so that every command reads
			// its own reply.
			mstResponse = SendData("");
			// The greeting domain is the text after '@' in From. If there is no '@', IndexOf
			// returns -1, so the whole From value is used.
			string lDomain = msFrom.Substring(msFrom.IndexOf("@") + 1);

			switch (miLoginType)
			{
				// The POP session authenticates first and is closed again before HELO is sent on
				// the SMTP socket.
				case enuSMTPLogin.SMTPLoginAfterPOP:
					POP3 objPOP = new POP3();
					objPOP.MailServer = msMailServer;
					objPOP.Loginname = msLoginname;
					objPOP.Password = msPassword;
					objPOP.VerifyingCode = "1000 2108 0001 7010";
					objPOP.Connect();
					objPOP.Dispose();

					mstResponse = SendData("HELO " + lDomain + "\r\n");
					break;
				case enuSMTPLogin.SMTPLoginEHLO:
					mstResponse = SendData("EHLO " + lDomain + "\r\n");

					// AUTH LOGIN expects the login name and the password base64-encoded, each on
					// its own line. A reply other than 334 or 235 makes SendData throw.
					mstResponse = SendData("AUTH LOGIN\r\n");

					string sLogin64 = mclsStringEncoding.EncodeToBase64String(msLoginname);
					mstResponse = SendData(sLogin64 + "\r\n");

					int iStatus = Convert.ToInt32(mstResponse.Substring(0, 3));

					sLogin64 = mclsStringEncoding.EncodeToBase64String(msPassword);
					mstResponse = SendData(sLogin64 + "\r\n");
					break;
				default:
					mstResponse = SendData("HELO " + lDomain + "\r\n");
					break;
			}

			return;
		}

		/// <summary>
		/// Disconnect closes the connect to the SMTP Server. This should always be called if 
		/// a connection to the server was established. Only call disconnect after a connect 
		/// is done and no other mail operation will follow.
		/// </summary>
		public void Disconnect()
		{
			// Errors while closing are swallowed. The finally block still clears both references,
			// so a later Connect() starts from a clean state.
			try
			{
				if (mobjTcpClient != null)
				{
					if (mobjStream != null)
					{
						// QUIT is sent only while the stream exists, and before the stream is
						// closed.
						SendData("QUIT\r\n");
						mobjStream.Close();
					}

					mobjTcpClient.Close();
				}
			}
			catch 
			{}
			finally
			{
				// Clear references
				mobjStream = null;
				mobjTcpClient = null;
			}
		}

		// Send the message to the mailserver. Pass the complete multipart-email
		/// <summary>
		/// Call Send() if you are ready to start the transfer to the mailserver.
		/// </summary>
		public void Send()
{
// Send() needs an open session from Connect(). It sends the envelope, the headers and the body in
// one transaction.
CheckConnection();
CheckMailAdress(msFrom);
CheckMailAdress(msSendTo);

SendData("MAIL FROM: " + AddAngleBrackets2String(msFrom) + "\r\n");

// Every To address needs its own RCPT TO command. The server rejects the whole send if any one of
// them is refused.
string[] mergedmail = msSendTo.Split(new char[] { ',' });
foreach (string s in mergedmail)
{
    SendData("RCPT TO: " + AddAngleBrackets2String(s) + "\r\n");
}


//split Cc-Recipients
if (msCC.Length!=0)
{
    mergedmail = msCC.Split(new char[] { ',' });
    foreach (string s in mergedmail)
    {
       SendData("RCPT TO: " + AddAngleBrackets2String(s) + "\r\n");
    }
}


//split Bcc-Recipients
if (msBCC.Length!=0)
{
    // BCC addresses are used only in RCPT TO. They are never written to a header, which keeps them
    // hidden from the other recipients.
    mergedmail = msBCC.Split(new char[] { ',' });
    foreach (string s in mergedmail)
    {
        SendData("RCPT TO: " + AddAngleBrackets2String(s) + "\r\n");
    }
}


//send headers
StringBuilder MessageBody = new StringBuilder();
MessageBody.Append("From: " + msFrom + "\r\n");
{
    // We have to split again. Not pretty but works.
    mergedmail = msSendTo.Split(new char[] { ',' });
    MessageBody.Append("To: ");
    for (int idx = 0; idx < mergedmail.Length; idx++)
    {
        // Do not append a separator at the first occurance. Any other time we do.

        MessageBody.Append(idx > 0 ? "," : "");
        MessageBody.Append(mergedmail[idx]);
    }
    MessageBody.Append("\r\n");

    if (msCC.Length!=0)
    {
        mergedmail = msCC.Split(new char[] { ',' });
        MessageBody.Append("Cc: ");
        for (int idx = 0; idx < mergedmail.Length; idx++)
        {
            // Do not append a separator at the first occurance. Any other time we do.
            MessageBody.Append(idx > 0 ? "," : "");
            MessageBody.Append(mergedmail[idx]);
        }
        MessageBody.Append("\r\n");
    }

    //message date
    System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.CultureInfo("en-US", false).DateTimeFormat;
    DateTime now = System.DateTime.Now;
    // With "zz00" the hour offset is followed by a literal "00". For example, an offset of +2
    // hours gives "+0200".
    MessageBody.Append("Date: " + now.ToString("ddd, d MMM yyyy HH:mm:ss zz00", dtfi) + "\r\n");

    MessageBody.Append("Subject: " + msSubject + "\r\n");
    MessageBody.Append("X-Mailer: CalreZa " + Release);
    if (mbIsDemoVersion) MessageBody.Append(" (DEMO)");
    MessageBody.Append("\r\n");
}

// Add Message header
if (msAdditionalHeader.Length > 0)
{
    MessageBody.Append(msAdditionalHeader);
    // The additional header is made to end with CRLF, so the headers that follow start on their
    // own line.
    if (!msAdditionalHeader.EndsWith("\r\n"))
    {
        MessageBody.Append("\r\n");
    }
}


string MessageText;
// The text is sent as the Content-Transfer-Encoding header declares, its bytes in the declared
// charset.
string sText = msMessageText;
Encoding oCharset = mclsStringEncoding.EncodingX(CharsetName(miMsgCharset));
if (miMsgEncoding == enuEncodings.base64)
    sText = Convert.ToBase64String(oCharset.GetBytes(msMessageText), Base64FormattingOptions.InsertLineBreaks);
else if (miMsgEncoding == enuEncodings.quoted_printable)
    sText = mclsStringEncoding.EncodeToQuotedPrintableString(msMessageText, oCharset);

// Without attachments the message is a single part, so its content headers go straight into the
// header block.
if (Attachments.Count == 0)
{
    //put Header-Info to Body only

    MessageBody.Append(MessageContentDeclaration);
    // A blank line ends the header block.
    MessageBody.Append("\r\n");
    MessageText = sText;
}
else
{
    //put final mail together with MIME-Text

    MessageBody.Append("MIME-Version: 1.0\r\n");

    // The boundary is built from the current time down to hundredths of a second, for example
    // "----_NextPart_000_ps2..." followed by 16 digits.
    string sPartBoundary = string.Format("----_NextPart_000_ps{0:yyyyMMddHHmmssff}", System.DateTime.Now);

    MessageBody.Append("Content-Type: multipart/mixed; boundary=" + sPartBoundary + "\r\n\r\n");
    // This preamble text is shown only by clients that cannot read MIME.
    MessageBody.Append("This is a multi-part message in MIME format.\r\n");

    StringBuilder TempBody = new StringBuilder();

    TempBody.Append("--" + sPartBoundary + "\r\n");
    // The text part repeats the content declaration, followed by the blank line that ends the part
    // headers.
    TempBody.Append(MessageContentDeclaration);
    TempBody.Append("\r\n");
    TempBody.Append(sText + "\r\n");


    foreach (object o in Attachments)
    {
        MailAttachment ma = o as MailAttachment;
        if (ma != null)
        {

            System.IO.FileInfo fi = new System.IO.FileInfo(ma.Filename);

            TempBody.Append("--" + sPartBoundary + "\r\n");
            TempBody.Append("Content-Type: application/octet-stream; file=" + fi.Name + "\r\n");
            TempBody.Append("Content-Transfer-Encoding: base64\r\n");
            TempBody.Append("Content-Disposition: attachment; filename=" + fi.Name + "\r\n");
            TempBody.Append("\r\n");

            //Build base64 from Attached File
            System.IO.FileStream fs = fi.OpenRead();
            byte[] ByteContent = new byte[fs.Length];
            fs.Read(ByteContent, 0, (int)fs.Length);
            fs.Close();

            // Convert to base64 string
            string sfile = Convert.ToBase64String(ByteContent, 0, ByteContent.Length);


            // The base64 text is split into lines of 100 characters, with the last line shorter.
            // For example, 250 characters give lines of 100, 100 and 50.
            int idxStart = 0;
            int iLen;
            while (idxStart < sfile.Length)
            {
                iLen = 100;
                if (sfile.Length - (idxStart + iLen) < 0)
                {
                    // to avoid index out of range error in substring method
                    // later on when there is no really linefeed at the end of file
                    // this means there is no regular pattern if the source
                    // has been painted this way
                    iLen = sfile.Length - idxStart;
                }
                TempBody.Append(sfile.Substring(idxStart, iLen));
                TempBody.Append("\r\n");
                idxStart += iLen;
            }
        }

    }

    // A trailing "--" marks the closing boundary, after which no more parts follow.
    TempBody.Append("--" + sPartBoundary + "--");
    MessageText = TempBody.ToString();
}

// Send MessageBody.
SendData("DATA\r\n");
MessageBody.Append(MessageText);
// Lines starting with a dot are doubled as required by SMTP (RFC 5321, 4.5.2)
string sData = MessageBody.ToString().Replace("\r\n.", "\r\n..");
// CRLF "." CRLF ends the DATA section.
SendData(sData + "\r\n.\r\n");
}
    
    
    
		private string SendData(string Data)
		{
			return SendData(Data, false);
		}
		private string SendData(string Data, bool bSilent)
		{
			
			// Status Message.
			string mstResponse = "";
			
			// Outgoing text is converted to bytes in the charset that the Content-Type header
			// declares; commands and headers are ASCII and come out the same in each of them.
			byte[] buffer = mclsStringEncoding.EncodingX(CharsetName(miMsgCharset)).GetBytes(Data);
			
		
			// Sending on a live network stream. But also enough with a file.
			mobjStream.Write(buffer, 0, buffer.Length);
			
			
			// Get the response, just read the stream.
			byte[] Buffer = new byte[ReceiveBufferSize];
			// The reply is read until its last line has arrived whole: the line whose code is not
			// followed by '-', the mark of the other lines of a multi-line reply. Only the bytes
			// read are decoded.
			while (!System.Text.RegularExpressions.Regex.IsMatch(mstResponse, @"^\d{3}( [^\n]*)?\r?\n\z", System.Text.RegularExpressions.RegexOptions.Multiline))
			{
				// Wait to get the response, otherwise, in some cases an exception is generated, can use a private function to
				// read and wait for a response.
				WaitForResponse(ref mobjStream, WaitForAnswerMsec);
				int iRead = mobjStream.Read(Buffer, 0, ReceiveBufferSize);
				mstResponse += System.Text.ASCIIEncoding.ASCII.GetString(Buffer, 0, iRead);
			}
			
			// The first three characters must be the numeric reply code. A shorter or non-numeric
			// reply throws here.
			int Status = Convert.ToInt32(mstResponse.Substring(0, 3));
			switch (Status)
			{
				case 211:	// The status, system notification or help.
				case 214:	// communication type etc.
				case 220:   // SMTP-Domain, Service ready to process a request
				case 221:	// Service closes transmission channel.
				case 235:   // Authentication successfully.
				case 250:   // Myble all return code for email operation.
				case 251:	// Recipient adress is not local, this server forwards email.
				case 334:   // for Authentication.
				case 354:	// Start to sending email after opertion was OK.
					// Status is in VALUE!
					break;
				default:
					// Any code not listed above throws, with the full server reply as the
					// exception message.
					throw new Exception(mstResponse);
			}

			if(StatusChanged != null && !bSilent) 
			{
				// Status text passed to the event is cut to 128 characters.
				if(mstResponse.Length > 128)
				{
					StatusChanged(this, mstResponse.Substring(0, 128));
				}
				else
				{
					StatusChanged(this, mstResponse);
				}
			}

			return mstResponse;
		}

		public enum enuSMTPLogin
		{
			SMTPLoginNone,
			SMTPLoginAfterPOP,
			SMTPLoginEHLO
		}	

		// With this event a user will be able to see the current status if
		// the events take longer. This should be always useful if the user
		// does not work with very small devices with very small displays.
		public delegate void StatusChangedEvent(object sender, string msg);

		/// <summary>
		/// StatusChanged is raised once for every accepted server reply, unless the call was made
		/// with bSilent set.
		/// </summary>
		public event StatusChangedEvent StatusChanged;
	}
}
