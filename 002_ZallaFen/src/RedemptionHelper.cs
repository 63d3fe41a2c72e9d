/*
 * Wraps a Redemption RDO session to read and write Outlook data. It logs on, finds accounts,
 * stores and folders, sends mail with plain or inline-image attachments, creates tasks, manages
 * custom folder fields, and exports calendar, mail and contact folders into DataTables. Each
 * constructor logs on at once through InitSession, and most public members check the shared
 * session's LoggedOn state before using it. Caught failures are turned into text in LastError,
 * which keeps only the latest error; some methods also rethrow. Static helpers probe the registry
 * and COM registrations for an installed Outlook.
 */
using System;
using System.Collections.Generic;
using Redemption;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;

namespace ZallaFen
{
  /// <summary>
  /// Disposing logs the session off, so a using block ends the logon once the helper's work is
  /// done.
  /// </summary>
  public class RedemptionHelper : IDisposable
  {
    #region Properties

    #region Properties

    /// <summary>
    /// MAPI property tags used as indexers on RDO items and attachments; each packs a property ID
    /// in the high 16 bits and a property type in the low 16 bits, so 0x0037001E is property 0x0037
    /// with type 0x001E.
    /// </summary>
    public static int PR_SUBJECT = 0x0037001E;
    public static int PR_ENTRYID = 0x0FFF0102;
    /// <summary>
    /// PR_ATTACH_CONTENT_ID and PR_ATTACH_CID hold the same tag value, so writing through either
    /// name sets the same attachment property.
    /// </summary>
    public static int PR_ATTACH_CONTENT_ID = 0x3712001E; // Attachment Content ID property
    public static int PR_LONGTERM_ENTRYID_FROM_TABLE = 0x66700102; // Long-Term ID string EntryID
    public static int PR_MESSAGE_FLAGS = 0x0E070003; // This is Message & Attachement related.

    /// <summary>
    /// SendMail sets this flag to true on inline images, together with the image type and content
    /// ID.
    /// </summary>
    public static int PR_ATTACH_EMBEDDED = 0x7FFE000B;
    public static int PR_IMAGE_TYPE = 0x370E001E; // Image Type property
    public static int PR_ATTACH_CID = 0x3712001E; // Attachment Content ID property
    public static int PR_SMTP_ADDRESS = 0x39FE001E;
    /// <summary>
    /// These tags and flags are declared as long; GenerateMail combines the ENCODING_ and
    /// BODY_ENCODING_ flags with bitwise OR and writes the result and the editor format through the
    /// item indexer.
    /// </summary>
    public static long PR_InetMailOverrideFormat = 0x59020003;
    public static long PR_INTERNET_CPID = 0x3FDE0003; // Internet Codepage property
    public static long ENCODING_PREFERENCE = 0x00020000;
    public static long BODY_ENCODING_TEXT_AND_HTML = 0x00100000;
    public static long BODY_ENCODING_TEXT = 0x00000000; // Body encoding is plain-text
    public static long ENCODING_MIME = 0x00040000; // Message reply and forward in MIME (RFC1521) format
    public static long PR_MSG_EDITOR_FORMAT = 0x59090003; // Format of item in MAPI editor
    public static long NO_RICH_INFO = 0x00010000; // The item has no RTF version of the body and there are no embedded OLE attachments.
    public static long EDITOR_FORMAT_PLAINTEXT = 0x00000001; // Plain text editor format
    public static long EDITOR_FORMAT_HTML = 0x00000002; // The user cannot change formats and must continue using HTML.

    public static int MSGFLAG_READ = 0x00000001; // Message has been read

    /// <summary>
    /// Outlook reports 1 January 4501 for a date that is not set; GetTable compares each date it
    /// reads against this value and leaves the DataTable cell as DBNull when they are equal.
    /// </summary>
    public static DateTime OutlookNullDate = new DateTime(4501,01,01);

    #endregion

    /// <summary>
    /// The one RDO session shared by every member; InitSession creates it on first use and reuses
    /// it on later logons.
    /// </summary>
    private Redemption.RDOSession m_session;
    /// <summary>
    /// Mailbox identity for an Exchange logon; when both this and m_Servername stay empty,
    /// InitSession logs on with the default profile and the send methods also call DeliverNow after
    /// sending.
    /// </summary>
    private string m_User = "";
    private string m_Servername = "";
    /// <summary>
    /// Text of the most recent caught exception, written by FillError; a later successful call does
    /// not clear it, so it only describes the latest failure, not the latest call.
    /// </summary>
    private string m_LastError = "";

    /// <summary>
    /// The setter only swaps the reference and does not log on, so methods that check LoggedOn see
    /// whatever state the assigned session has.
    /// </summary>
    public Redemption.RDOSession Session
    {
      get { return m_session; }
      set { m_session = value; }
    }
    public string LastError
    {
      get { return m_LastError; }
    }

    /// <summary>
    /// Folder selector for the custom-field and table methods; the values follow Outlook's
    /// default-folder numbering, apart from olFolderMyPersonalEmail, which belongs to this class
    /// and is resolved by name in GetTable.
    /// </summary>
    public enum OlDefaultFolders
    {
      olFolderCalendar = 9,
      olFolderDrafts = 16,
      olFolderInbox = 6,
      olFolderNotes = 12,
      olFolderOutbox = 4,
      olFolderSentMail = 5,
      olFolderTasks = 13,
      olFolderContacts = 10,
      olFolderMyPersonalEmail = 99,
      // With a folder name: the mail folder of that name.
      olFolderCount = olFolderMyPersonalEmail
    }

    #endregion

    #region Constructors
    /// <summary>
    /// Both user and server stay empty, so InitSession uses the default profile; a failed logon
    /// goes to LastError and is not thrown.
    /// </summary>
    public RedemptionHelper()
    {
      InitSession();
    }

    /// <summary>
    /// The identity is stored before InitSession runs so the logon goes through
    /// LogonExchangeMailbox; passing two empty strings falls back to the default profile.
    /// </summary>
    public RedemptionHelper(string User, string Servername)
    {
      m_User = User;
      m_Servername = Servername;
      InitSession();
    }
    #endregion

    #region Routines
    #region Session

    #region Session
    /// <summary>
    /// Creates and starts the Redemption Session
    /// </summary>
    /// <returns>bool is succeeded</returns>
    private bool InitSession()
    {
      // Creates the session if there is none, logs off any current logon so it can log on again
      // with the stored identity, and reports LoggedOn as success. Exceptions go to LastError and
      // give false; both constructors ignore this result, so callers learn of failure from
      // Session.LoggedOn or LastError.
      bool Result = false;

      try
      {
        if (m_session == null)
        {
          m_session = Redemption.RedemptionLoader.new_RDOSession();
        }
        // Logging off first lets InitSession run again on a session that is already logged on.
        if (m_session.LoggedOn)
        {
          m_session.Logoff();
        }
        // The default profile is used only when both values are empty; if either one is set, both
        // are passed to LogonExchangeMailbox.
        if (string.IsNullOrEmpty(m_User) && string.IsNullOrEmpty(m_Servername))
        {
          m_session.Logon();
        }
        else
        {
          m_session.LogonExchangeMailbox(m_User, m_Servername);
        }
        Result = m_session.LoggedOn;
      }
      catch (Exception ex)
      {
        FillError(ex);
      }
      return Result;
    }
    #endregion

    #region Fill Error
    /// <summary>
    /// Builds a 'Message:' block, then a 'Stacktrace:' block, then the inner exception's message
    /// without its stack, separated by blank lines, and stores the text as LastError. The field is
    /// emptied first, so an exception while the text is built leaves it empty rather than holding
    /// the previous error.
    /// </summary>
    private void FillError(Exception ex)
    {
      m_LastError = "";
      string sError = "Message:" + Environment.NewLine + ex.Message;

      if (ex.StackTrace != "")
      {
        sError += Environment.NewLine + Environment.NewLine + "Stacktrace:" + Environment.NewLine + ex.StackTrace;
      }
      if (ex.InnerException != null)
      {
        sError += Environment.NewLine + Environment.NewLine + "Inner Exception:" + Environment.NewLine + ex.InnerException.Message;
      }
      m_LastError = sError;
    }
    #endregion
    #endregion

    #region File

    /// <summary>
    /// Returns Body with HTML Content From a Msg-File
    /// </summary>
    /// <param name="sFilePath"></param>
    /// <returns></returns>
    public string GetMessageBodyFromFile(string sFilePath)
    {
      // Loads a .msg file through the session and returns its body in the stored format, or an
      // empty string when loading fails.
      string sHTML = "";

      try
      {
        // A file that does not exist or a null session both return an empty string without writing
        // LastError.
        if (File.Exists(sFilePath) && m_session != null)
        {
          RDOMail mail = m_session.GetMessageFromMsgFile(sFilePath);
          if (mail != null)
          {
            // The numbers follow the OlBodyFormat enum at the end of this class: 2 returns
            // HTMLBody, 3 returns RTFBody, and any other value, including unspecified, returns the
            // plain Body through DataHandler.CString.
            switch ((int)mail.BodyFormat)
            {
              case 2:
                sHTML = mail.HTMLBody;
                break;
              case 3:
                sHTML = mail.RTFBody;
                break;
              default:
                sHTML = DataHandler.CString(mail.Body);
                break;
            }
          }
        }
      }
      catch (Exception ex)
      {
        FillError(ex);
      }

      return sHTML;
    }
    #endregion

    #region Get Accounts and Folders

    /// <summary>
    /// Gets Account with Accountname from Session
    /// </summary>
    /// <param name="AccountName"></param>
    /// <returns></returns>
    public RDOAccount GetAccountFromString(string AccountName)
    {
      // Returns the first account whose Name equals AccountName under C# string equality (ordinal
      // and case-sensitive), or null when none matches, the session is logged off or enumeration
      // throws. The LoggedOn check sits outside the try, so the session must not be null.
      RDOAccount ReturnAccount = null;
      if (m_session.LoggedOn)
      {
        try
        {
          // The loop returns on the first match, so accounts with the same name resolve to the
          // first one listed.
          foreach (RDOAccount Acc in m_session.Accounts)
          {
            if (Acc.Name == AccountName)
            {
              return Acc;
            }
          }
        }
        catch (Exception ex)
        {
          FillError(ex);
        }
      }
      return ReturnAccount;
    }
    /// <summary>
    /// Gets Store with Storename from Session
    /// </summary>
    /// <param name="StoreName"></param>
    /// <returns></returns>
    public RDOStore GetStoreFromString(string StoreName)
    {
      // Same lookup as GetAccountFromString over the session's stores: the first exact name match,
      // otherwise null.
      RDOStore ReturnStore = null;
      if (m_session.LoggedOn)
      {
        try
        {
          foreach (RDOStore Store in m_session.Stores)
          {
            if (Store.Name == StoreName)
            {
              return Store;
            }
          }
        }
        catch (Exception ex)
        {
          FillError(ex);
        }
      }
      return ReturnStore;
    }
    /// <summary>
    /// Gets Folder with Foldername from Session
    /// </summary>
    /// <param name="Foldername"></param>
    /// <returns></returns>
    public RDOFolder GetFolderFromString(string Foldername, OlItemType oltype)
    {
      // Searches only the direct children of the default store's IPM root, not deeper levels. A
      // folder qualifies when its DefaultItemType equals the requested type or the type is
      // olTypeAll, and then its Name must match exactly. For example, ("Projects", olTypeTask)
      // finds a top-level task folder named Projects but not a Projects folder inside the Inbox.
      RDOFolder ReturnFolder = null;
      if (m_session.LoggedOn)
      {
        try
        {
          RDOFolder rdofolder;
          RDOStore store = m_session.Stores.DefaultStore;
          RDOFolder Folder = GetIPMRootFolderFromStore(store);
          
          if (Folder!=null)
          {
            // RDO collections are 1-based, hence the loop from 1 to Count inclusive.
            for (int i = 1; i <= (Folder.Folders.Count); i++)
            {
              rdofolder = Folder.Folders.Item(i);
              if (rdofolder.DefaultItemType == (int)oltype || oltype == OlItemType.olTypeAll)
              {
                if (rdofolder.Name == Foldername) return rdofolder;
              }
            }
          }
        }
        catch (Exception ex)
        {
          FillError(ex);
        }
      }
      return ReturnFolder;
    }

    /// <summary>
    /// Gets Folder with Foldername and Accountname from Session
    /// </summary>
    /// <param name="Foldername"></param>
    /// <returns></returns>
    public RDOFolder GetSharedFolderFromString(string Accountname, OlItemType oltype)
    {
      // With an empty folder name, the three-argument overload returns the first top-level folder
      // of the requested type in a store owned by that Exchange account.
      return GetSharedFolderFromString(Accountname, "", oltype);
    }

    /// <summary>
    /// Gets Folder with Foldername and Accountname from Session
    /// </summary>
    /// <param name="Foldername"></param>
    /// <returns></returns>
    public RDOFolder GetSharedFolderFromString(string Accountname, string Foldername, OlItemType oltype)
    {
      // Walks every store in the session and, in each, only the direct children of its IPM root. A
      // folder matches when its type fits, its store's account is an Exchange account named
      // Accountname, and, if Foldername is given, its Name equals Foldername. Returns null when
      // nothing matches, the session is logged off or an exception occurs.
      RDOFolder ReturnFolder = null;
      if (m_session.LoggedOn)
      {
        try
        {
          RDOFolder rdofolder;
          RDOStores stores = m_session.Stores;

          // Stores are indexed from 1 as well.
          for (int j = 1; j <= stores.Count; j++)
          {
            // A store whose IPM root cannot be read gives null here and is skipped, because
            // GetIPMRootFolderFromStore catches the error.
            RDOFolder Folder = GetIPMRootFolderFromStore(stores[j]);

            if (Folder != null)
            {
              for (int i = 1; i <= (Folder.Folders.Count); i++)
              {
                rdofolder = Folder.Folders.Item(i);
                if (rdofolder.DefaultItemType == (int)oltype || oltype == OlItemType.olTypeAll)
                {
                  // Without a name, the first folder of the right type in the account's store
                  // wins, for example the first calendar folder when oltype is olTypeAppointment.
                  if (string.IsNullOrEmpty(Foldername))
                  {
                    if (rdofolder.Store.StoreAccount.IsExchange)
                    {
                      if (rdofolder.Store.StoreAccount.Name == Accountname)
                      {
                        return rdofolder;
                      }
                    }
                  }
                  else
                  {
                    // With a name, the account and the folder name must both match; the first such
                    // folder across all stores is returned.
                    if (rdofolder.Store.StoreAccount.IsExchange && rdofolder.Store.StoreAccount.Name == Accountname && rdofolder.Name == Foldername) return rdofolder;
                  }
                }
              }
            }
          }
        }
        catch (Exception ex)
        {
          FillError(ex);
        }
      }
      return ReturnFolder;
    }

    /// <summary>
    /// Gets the RDO-Style Root Folder-Object
    /// </summary>
    /// <param name="store"></param>
    /// <returns></returns>
    public RDOFolder GetIPMRootFolderFromStore(RDOStore store)
    {
      // Reads store.IPMRootFolder and turns any exception, including one from a null store, into a
      // null result plus a LastError entry, so callers can loop over stores without their own try.
      RDOFolder folder = null;
      try
      {
        folder = store.IPMRootFolder;
      }
      catch (Exception ex)
      {
        FillError(ex);
      }
      return folder;
    }

    /// <summary>
    /// Gets the RDO-Style Default Shared Folder (Outlook 2007) with the specified Name.
    /// </summary>
    /// <param name="Foldername"></param>
    /// <param name="Foldertype"></param>
    /// <returns></returns>
    public RDOFolder GetSharedDefaultFolder(string Foldername, rdoDefaultFolders Foldertype)
    {
      // Passes the name and folder kind to RDOSession.GetSharedDefaultFolder; null when logged off
      // or when that call throws.
      RDOFolder folder = null;
      if (m_session.LoggedOn)
      {
        try
        {
          folder = m_session.GetSharedDefaultFolder(Foldername, Foldertype);
        }
        catch (Exception ex)
        {
          FillError(ex);
        }
      }
      return folder;
    }
    #endregion

    #region E-Mail

    #region Send Mail
    /// <summary>
    /// Wraps the single recipient in a one-element array and forwards to the array overload with
    /// plain path attachments, whose error handling returns false rather than throwing.
    /// </summary>
    public bool SendMail(string Recipient, string From, string CC, string BCC, string Subject, string Body, string[] AttachmentPaths, bool ReadRecipientRequest, bool DisplayMailInOutlook)
    {
      string[] Recipients = new string[1];
      Recipients.SetValue(Recipient, 0);

      return SendMail(Recipients, From, CC, BCC, Subject, Body, AttachmentPaths, ReadRecipientRequest, DisplayMailInOutlook);
    }

    /// <summary>
    /// One attachment for the List-based SendMail and for CreateTask: a file path, an RDO
    /// attachment type and a display name. SendMail treats olEmbeddedItem entries as inline images
    /// and uses the display name as their content ID; CreateTask passes the display name to
    /// Attachments.Add.
    /// </summary>
    public class RedemptionListAttachmentItem
    {
      private string mAttachmentPath;
      public string AttachmentPath
      {
        get { return mAttachmentPath; }
        set { mAttachmentPath = value; }
      }
      private rdoAttachmentType mAttachmentType;
      public rdoAttachmentType AttachmentType
      {
        get { return mAttachmentType; }
        set { mAttachmentType = value; }
      }
      /// <summary>
      /// Starts as an empty string, so an unset name is passed on as empty, not null.
      /// </summary>
      private string mAttachmentDisplayName = "";
      public string AttachmentDisplayName
      {
        get { return mAttachmentDisplayName; }
        set { mAttachmentDisplayName = value; }
      }
    }

    /// <summary>
    /// Single-recipient form of the List-based overload; that overload rethrows after recording the
    /// error, so this one can throw as well.
    /// </summary>
    public bool SendMail(string Recipient, string From, string CC, string BCC, string Subject, string HTMLBody, List<RedemptionListAttachmentItem> Attachments, bool ReadRecipientRequest, bool DisplayMailInOutlook)
    {
      string[] Recipients = new string[1];
      Recipients.SetValue(Recipient, 0);

      return SendMail(Recipients, From, CC, BCC, Subject, HTMLBody, Attachments, ReadRecipientRequest, DisplayMailInOutlook);
    }


    /// <summary>
    /// Creates an new RDO-Style Email based on IRedEmailManage Script
    /// </summary>
    /// <param name="Recipients"></param>
    /// <param name="From"></param>
    /// <param name="CC"></param>
    /// <param name="BCC"></param>
    /// <param name="Subject"></param>
    /// <param name="Body"></param>
    /// <param name="AttachmentPaths"></param>
    /// <param name="ReadRecipientRequest"></param>
    /// <param name="DisplayMailInOutlook"></param>
    /// <returns></returns>
    public bool SendMail(string[] Recipients, string From, string CC, string BCC, string Subject, string Body, string[] AttachmentPaths, bool ReadRecipientRequest, bool DisplayMailInOutlook)
    {
      // Builds the item with GenerateMail, adds each path as a regular attachment, then either
      // sends it or saves and shows it. Returns true only when every step ran without an
      // exception; a failure is recorded in LastError and gives false, and nothing is rethrown.
      // When DisplayMailInOutlook is true the item is saved in Drafts and shown but not sent.
      bool Result = false;
      if (m_session.LoggedOn)
      {
        try
        {
          RDOMail objMail = GenerateMail(Recipients, From, CC, BCC, Subject, Body, ReadRecipientRequest, DisplayMailInOutlook);
          if (AttachmentPaths != null)
          {
            foreach (string sAttachmentPath in AttachmentPaths)
            {
              // Each path goes straight to Attachments.Add; a path that cannot be attached throws
              // and ends the whole call with false.
              objMail.Attachments.Add(sAttachmentPath);
            }
          }
          if (!DisplayMailInOutlook)
          {
            objMail.Send();
            // DeliverNow runs only for the default-profile session, that is when the constructor
            // received neither user nor server name; the MAPIUtils COM object is released right
            // after.
            if (string.IsNullOrEmpty(m_Servername) && string.IsNullOrEmpty(m_User))
            {
              MAPIUtils MapiUtils = RedemptionLoader.new_MAPIUtils();
              MapiUtils.DeliverNow(8, 0);
              if (MapiUtils != null && System.Runtime.InteropServices.Marshal.IsComObject(MapiUtils)) System.Runtime.InteropServices.Marshal.ReleaseComObject(MapiUtils);
            }
          }
          else
          {
            objMail.Save();
            // Display(true) opens the item modally, so this call returns once the window is
            // closed.
            objMail.Display(true);
          }
          Result = true;
        }
        catch (Exception ex)
        {
          FillError(ex);
        }
      }
      return Result;
    }


    /// <summary>
    /// Creates an new RDO-Style E-Mail based on IRedEmailManage Script with HTML-Content
    /// </summary>
    /// <param name="Recipients"></param>
    /// <param name="From"></param>
    /// <param name="CC"></param>
    /// <param name="BCC"></param>
    /// <param name="Subject"></param>
    /// <param name="HtmlBody"></param>
    /// <param name="AttachmentPaths"></param>
    /// <param name="ReadRecipientRequest"></param>
    /// <param name="DisplayMailInOutlook"></param>
    /// <returns></returns>
    public bool SendMail(string[] Recipients, string From, string CC, string BCC, string Subject, string HtmlBody, List<RedemptionListAttachmentItem> Attachments, bool ReadRecipientRequest, bool DisplayMailInOutlook)
    {
      // Same flow as the string-array overload, but each attachment carries a type: olEmbeddedItem
      // entries become inline images and all others are added as plain files. On failure it
      // records the full text in LastError and then throws a new Exception carrying only the
      // message, so callers get an exception instead of false.
      bool Result = false;
      if (m_session.LoggedOn)
      {
        try
        {
          RDOMail objMail = GenerateMail(Recipients, From, CC, BCC, Subject, HtmlBody, ReadRecipientRequest, DisplayMailInOutlook);
          if (Attachments != null)
          {
            RDOAttachment objAttachment=null;
            foreach (RedemptionListAttachmentItem Attachment in Attachments)
            {
              string sAttachmentPath = Attachment.AttachmentPath;
              string sDisplayName = Attachment.AttachmentDisplayName;
              // For an inline image, the MIME type is 'image/' followed by Routines.FileExtension
              // of the path, the content ID is the display name and the embedded flag is set, so
              // the HTML body can refer to the picture by that content ID.
              if (Attachment.AttachmentType == rdoAttachmentType.olEmbeddedItem)
              {
                objAttachment = objMail.Attachments.Add(sAttachmentPath);
                objAttachment[PR_IMAGE_TYPE] = "image/"+Routines.FileExtension(sAttachmentPath);
                objAttachment[PR_ATTACH_CID] = sDisplayName;
                objAttachment[PR_ATTACH_EMBEDDED] = true;
              }
              else
              {
                objMail.Attachments.Add(sAttachmentPath);
              }
            }
            if (objAttachment != null) objAttachment = null;
          }
          if (!DisplayMailInOutlook)
          {
            objMail.Send();
            if (string.IsNullOrEmpty(m_Servername) && string.IsNullOrEmpty(m_User))
            {
              MAPIUtils MapiUtils = RedemptionLoader.new_MAPIUtils();
              MapiUtils.DeliverNow(8, 0);
              if (MapiUtils != null && System.Runtime.InteropServices.Marshal.IsComObject(MapiUtils)) System.Runtime.InteropServices.Marshal.ReleaseComObject(MapiUtils);
            }
          }
          else
          {
            objMail.Save();
            objMail.Display(true);
          }
          Result = true;
        }
        catch (Exception ex)
        {
          FillError(ex);
          throw new Exception(ex.Message);
        }
      }
      return Result;
    }
    #endregion

    #region Generate Mail
    /// <summary>
    /// Creates the item in Drafts when it will be displayed and in the Outbox when it will be sent,
    /// then fills recipients, subject, body, sender, CC, BCC and the read-receipt flag and writes
    /// two format properties. The item is returned unsaved; the calling SendMail adds attachments
    /// and then sends or saves it.
    /// </summary>
    private RDOMail GenerateMail(string[] Recipients, string From, string CC, string BCC, string Subject, string HtmlBody, bool ReadRecipientRequest, bool DisplayMailInOutlook)
    {
      // Routines.IsHtmlMail decides once from the body text, and that choice drives both the body
      // property set below and the check at the end.
      bool IsHTML = Routines.IsHtmlMail(HtmlBody);
      RDOMail objMail = null;

      //add the new mail to the drafts folder of the current session
      if (DisplayMailInOutlook)
      {
        RDOFolder draftsFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderDrafts);
        objMail = (RDOMail)draftsFolder.Items.Add("IPM.Note");
      }
      else
      {
        RDOFolder sentMail = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderOutbox);
        objMail = (RDOMail)sentMail.Items.Add("IPM.Note");
      }

      // Each array entry becomes its own recipient; a null Recipients array throws here, and the
      // calling SendMail catches it.
      foreach (string rcpt in Recipients)
        objMail.Recipients.Add(rcpt);

      objMail.Subject = Subject;
      if (IsHTML)
      {
        objMail.HTMLBody = HtmlBody;
        // OlBodyFormat.olFormatHTML (2) is cast to rdoBodyFormat keeping the number, the same
        // value GetMessageBodyFromFile reads as HTML.
        objMail.BodyFormat = (rdoBodyFormat)OlBodyFormat.olFormatHTML;
      }
      else
      {
        objMail.Body = HtmlBody;
      }
      // The sender address is written only when From has text; otherwise the new item keeps its
      // own value.
      if (!string.IsNullOrEmpty(From))
      {
        objMail.SenderEmailAddress = From;
      }
      // CC and BCC are assigned as given, so null or empty strings pass through unchanged.
      objMail.CC = CC;
      objMail.BCC = BCC;
      objMail.ReadReceiptRequested = ReadRecipientRequest;

      //InetMailOverrideFormat=131072; 1048576 - Specifies that Outlook not to use 'winmail.dat' format
      objMail[PR_InetMailOverrideFormat] = ENCODING_PREFERENCE | ENCODING_MIME | BODY_ENCODING_TEXT_AND_HTML;

      //2 - body in HTML format; the user cannot change the format from HTML.
      //PR_MSG_EDITOR_FORMAT, which tells Outlook which format to use for its message body, the RTF, HTML, or plain text format. Outlook will continue to display the message content using this format.
      objMail[PR_MSG_EDITOR_FORMAT] = EDITOR_FORMAT_HTML;

      // The override written above is 0x00020000 | 0x00040000 | 0x00100000 = 0x00160000 (1441792),
      // and the editor format is HTML even for a plain-text body. Reading HTMLBody back and
      // assigning it again when it differs makes the stored HTML equal the input after those
      // properties were set.
      if (IsHTML)
      {
        if (objMail.HTMLBody != HtmlBody) objMail.HTMLBody = HtmlBody;
      }

      return objMail;
    }
    #endregion

    #region Tasks

    /// <summary>
    /// Adds an IPM.Task item to the default Tasks folder, fills subject, start and due dates,
    /// importance, HTML body and completion, attaches files with their display names, saves it and
    /// returns its EntryID. Returns an empty string when the session is logged off or the new item
    /// is not an RDOTaskItem; in that case nothing is filled in or saved. Failures go to LastError
    /// and are rethrown as a new Exception with only the message.
    /// </summary>
    public string CreateTask(string Subject, string HtmlBody, DateTime Start, DateTime End, int Importance, List<RedemptionListAttachmentItem> Attachments, bool IsCompletelyProcessed)
    {
      string EntryID="";

      if (m_session.LoggedOn)
      {
        try
        {
          RDOFolder taskFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderTasks);
          RDOMail objMail = (RDOMail)taskFolder.Items.Add("IPM.Task");

          // The type check guards the cast; an item that is not a task is left untouched.
          if (objMail is RDOTaskItem)
          {
            RDOTaskItem objTask = (RDOTaskItem)objMail;
            objTask.Subject = Subject;
            objTask.StartDate = Start;
            objTask.Importance = Importance;
            objTask.DueDate = End;
            objTask.HTMLBody = HtmlBody;

            // Complete is set straight from IsCompletelyProcessed, so false marks the task as not
            // done.
            objTask.Complete = IsCompletelyProcessed;
            if (Attachments != null)
            {
              RDOAttachment objAttachment = null;
              foreach (RedemptionListAttachmentItem Attachment in Attachments)
              {
                string AttachmentPath = Attachment.AttachmentPath;
                string AttachmentDisplayName = Attachment.AttachmentDisplayName;
                // The two Missing.Value arguments leave the attachment type and position at their
                // defaults and the fourth sets the display name; the AttachmentType of each entry
                // is not read here.
                objAttachment = objMail.Attachments.Add(AttachmentPath, Missing.Value, Missing.Value, AttachmentDisplayName);
              }
              if (objAttachment != null) objAttachment = null;
            }
            objTask.Save();
            // EntryID is read after Save, once the item has been stored in the folder.
            EntryID = objTask.EntryID;
          }
        }
        catch (Exception ex)
        {
          FillError(ex);
          throw new Exception(ex.Message);
        }
      }

      return EntryID;
    }

    #endregion

    #endregion

    #region Customfields

    /// <summary>
    /// Adds a text field named FieldName to the chosen folder's field definitions unless
    /// DataFieldExist already finds it. Returns true when the field already existed or was added,
    /// and false when the folder kind has no mapping, the session is logged off or adding throws.
    /// </summary>
    public bool CreateDataField(string FieldName, OlDefaultFolders folder)
    {
      // The existence check runs first and also starts a session when there is none.
      bool Result = DataFieldExist(FieldName, folder);
      if (!Result)
      {
        if (m_session == null) InitSession();
        if (m_session.LoggedOn)
        {
          try
          {
            //init Folder
            RDOFolder dFolder = null;

            // Calendar, Inbox, Sent Items, Outbox, Drafts and Contacts map to RDO default folders;
            // olFolderMyPersonalEmail shares the mail case label but no branch sets a folder for
            // it, and Notes and Tasks break at once, so those three leave dFolder null.
            switch (folder)
            {
              case OlDefaultFolders.olFolderCalendar:
                dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
                break;
              case OlDefaultFolders.olFolderInbox:
              case OlDefaultFolders.olFolderSentMail:
              case OlDefaultFolders.olFolderOutbox:
              case OlDefaultFolders.olFolderDrafts:
              case OlDefaultFolders.olFolderMyPersonalEmail:
                if (folder == OlDefaultFolders.olFolderInbox)
                {
                  dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderInbox);
                }
                if (folder == OlDefaultFolders.olFolderSentMail)
                {
                  dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderSentMail);
                }
                if (folder == OlDefaultFolders.olFolderOutbox)
                {
                  dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderOutbox);
                }
                if (folder == OlDefaultFolders.olFolderDrafts)
                {
                  dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderDrafts);
                }
                break;
              case OlDefaultFolders.olFolderContacts:
                dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
                break;
              case OlDefaultFolders.olFolderNotes:
                break;
              case OlDefaultFolders.olFolderTasks:
                break;
            }

            // A null folder means the kind has no mapping, so Result stays false.
            if (dFolder != null)
            {
              // The folder is cast to RDOFolder2 to reach FolderFields; the field is added as
              // olText under a fixed property-set GUID, and Save commits the new definition.
              IRDOFolderFields fFields = (IRDOFolderFields)((RDOFolder2)dFolder).FolderFields;
              
              fFields.Add(FieldName, rdoUserPropertyType.olText, "{00020329-0000-0000-C000-000000000046}", 0);
              fFields.Save();
              Result = true;
            }

          }
          catch (Exception ex)
          {
            FillError(ex);
            return false;
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Removes a custom field only when DataFieldExist reports it; an unknown field returns false
    /// without touching the folder. It uses the same folder mapping as CreateDataField, finds the
    /// field by name, deletes it and saves the collection; exceptions are recorded and return
    /// false.
    /// </summary>
    public bool DeleteDataField(string FieldName, OlDefaultFolders folder)
    {

      bool Result = DataFieldExist(FieldName, folder);
      if (Result)
      {
        if (m_session == null) InitSession();
        if (m_session.LoggedOn)
        {
          try
          {
            //init Folder
            RDOFolder dFolder = null;

            switch (folder)
            {
              case OlDefaultFolders.olFolderCalendar:
                dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
                break;
              case OlDefaultFolders.olFolderInbox:
              case OlDefaultFolders.olFolderSentMail:
              case OlDefaultFolders.olFolderOutbox:
              case OlDefaultFolders.olFolderDrafts:
              case OlDefaultFolders.olFolderMyPersonalEmail:
                if (folder == OlDefaultFolders.olFolderInbox)
                {
                  dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderInbox);
                }
                if (folder == OlDefaultFolders.olFolderSentMail)
                {
                  dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderSentMail);
                }
                if (folder == OlDefaultFolders.olFolderOutbox)
                {
                  dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderOutbox);
                }
                if (folder == OlDefaultFolders.olFolderDrafts)
                {
                  dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderDrafts);
                }
                break;
              case OlDefaultFolders.olFolderContacts:
                dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
                break;
              case OlDefaultFolders.olFolderNotes:
                break;
              case OlDefaultFolders.olFolderTasks:
                break;
            }

            if (dFolder != null)
            {
              RDOFolderFields dFields = ((RDOFolder2)dFolder).FolderFields;
              // search for a folder field that has a specific name
              RDOFolderField folderField = dFields.Find(FieldName);

              // if field is found
              if (folderField != null)
              {
                // delete the folder field object from the collection
                folderField.Delete();
                // save the changes
                dFields.Save();
                Result = true;
              }
            }

          }
          catch (Exception ex)
          {
            FillError(ex);
            return false;
          }
        }
      }
      return Result;
    }

    /// <summary>
    /// Checks if customfield exist
    /// </summary>
    /// <param name="FieldName"></param>
    /// <param name="folder"></param>
    /// <returns></returns>
    public bool DataFieldExist(string FieldName, OlDefaultFolders folder)
    {
      // Resolves the folder with the same mapping as CreateDataField and reports whether
      // FolderFields.Find returns a field for the name. An unmapped kind, a logged-off session or
      // an exception each give false.
      bool Result = false;
      //init session if not yet
      if (m_session == null) InitSession();
      if (m_session.LoggedOn)
      {
        try
        {
          //init Folder
          RDOFolder dFolder = null;

          switch (folder)
          {
            case OlDefaultFolders.olFolderCalendar:
              dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
              break;
            case OlDefaultFolders.olFolderInbox:
            case OlDefaultFolders.olFolderSentMail:
            case OlDefaultFolders.olFolderOutbox:
            case OlDefaultFolders.olFolderDrafts:
            case OlDefaultFolders.olFolderMyPersonalEmail:
              if (folder == OlDefaultFolders.olFolderInbox)
              {
                dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderInbox);
              }
              if (folder == OlDefaultFolders.olFolderSentMail)
              {
                dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderSentMail);
              }
              if (folder == OlDefaultFolders.olFolderOutbox)
              {
                dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderOutbox);
              }
              if (folder == OlDefaultFolders.olFolderDrafts)
              {
                dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderDrafts);
              }
              break;
            case OlDefaultFolders.olFolderContacts:
              dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
              break;
            case OlDefaultFolders.olFolderNotes:
              break;
            case OlDefaultFolders.olFolderTasks:
              break;
          }

          if (dFolder != null)
          {
            if (((RDOFolder2)dFolder).FolderFields.Find(FieldName) != null)
            {
              Result = true;
            }
          }

        }
        catch (Exception ex)
        {
          FillError(ex);
          return false;
        }
      }
      return Result;
    }
    #endregion

    #region Tables

    /// <summary>
    /// Passes an empty folder name, so olFolderMyPersonalEmail gives an empty table with columns
    /// from this overload.
    /// </summary>
    public DataTable GetTable(OlDefaultFolders folder)
    {
      return GetTable(folder,"");
    }
    #region GetTable

    /// <summary>
    /// Gets a table at runtime. Format please refer GetDefaultTable
    /// </summary>
    /// <param name="folder"></param>
    /// <returns></returns>
    public DataTable GetTable(OlDefaultFolders folder, string Foldername)
    {
      // Exports one folder into a DataTable whose columns come from GetDefaultTable, one row per
      // matching item: calendar keeps appointment items, contacts keeps contact items, and the
      // mail kinds keep every non-null item. The wait cursor is shown meanwhile. Notes and Tasks
      // return null because no schema exists for them, and so does a named olFolderMyPersonalEmail
      // folder that SearchFolder cannot find.
      Cursor.Current = Cursors.WaitCursor;

      // The schema is built before the session check, so a logged-off session returns an empty
      // table with columns, or null for Notes and Tasks.
      DataTable Result = GetDefaultTable(folder);
      //init session if not yet
      if (m_session == null) InitSession();
      if (m_session.LoggedOn)
      {
        try
        {
          //init Folder and Item
          RDOFolder dFolder = null;
          RDOMail dItem = null;
          DataRow NewRow = null;

          // Items starts at 1 and gains the item count so the loops run i from 1 to Count over the
          // 1-based collection; with 3 items, Items becomes 4 and i takes 1, 2 and 3.
          int Items = 1;
          switch (folder)
          {
            case OlDefaultFolders.olFolderCalendar:
              dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar);
              Items = Items + dFolder.Items.Count;
              for (int i = 1; i < Items; i++)
              {
                dItem = dFolder.Items.Item(i);
                if (dItem is RDOAppointmentItem)
                {
                  RDOAppointmentItem dAppFile = (RDOAppointmentItem)dItem;
                  NewRow = Result.NewRow();
                  NewRow["EntryID"] = dAppFile.EntryID;
                  NewRow["Subject"] = dAppFile.Subject;
                  NewRow["Body"] = dAppFile.Body;
                  NewRow["RTFBody"] = dAppFile.RTFBody;
                  NewRow["HTMLBody"] = dAppFile.HTMLBody;
                  NewRow["Location"] = dAppFile.Location;
                  NewRow["Categories"] = dAppFile.Categories;
                  NewRow["Companies"] = dAppFile.Companies;
                  NewRow["IsRecurring"] = dAppFile.IsRecurring;
                  // Dates equal to OutlookNullDate are skipped so the DateTime cell stays DBNull
                  // instead of holding the 4501 value.
                  if (dAppFile.Start != OutlookNullDate)
                    NewRow["Start"] = dAppFile.Start;
                  if (dAppFile.End != OutlookNullDate)
                    NewRow["End"] = dAppFile.End;
                  NewRow["Reminder"] = dAppFile.ReminderSet;
                  NewRow["ReminderMinutesBeforeStart"] = dAppFile.ReminderMinutesBeforeStart;
                  NewRow["AllDayEvent"] = dAppFile.AllDayEvent;
                  NewRow["SenderEmailAddress"] = dAppFile.SenderEmailAddress;
                  NewRow["SenderName"] = dAppFile.SenderName;
                  NewRow["AttachmentsCount"] = dAppFile.Attachments.Count;
                  Result.Rows.Add(NewRow);
                }
                // Forces a garbage collection every GCInterval items, at i = 50, 100, 150 with the
                // default, so managed wrappers of items already read can be collected during a
                // long scan.
                if (i % GCInterval == 0) GC.Collect();
              }
              break;
            case OlDefaultFolders.olFolderInbox:
            case OlDefaultFolders.olFolderSentMail:
            case OlDefaultFolders.olFolderOutbox:
            case OlDefaultFolders.olFolderDrafts:
            case OlDefaultFolders.olFolderMyPersonalEmail:
              if (folder == OlDefaultFolders.olFolderInbox)
              {
                dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderInbox);
              }
              if (folder == OlDefaultFolders.olFolderSentMail)
              {
                dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderSentMail);
              }
              if (folder == OlDefaultFolders.olFolderOutbox)
              {
                dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderOutbox);
              }
              if (folder == OlDefaultFolders.olFolderDrafts)
              {
                dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderDrafts);
              }
              // This kind uses Foldername to search the whole default store tree; an empty name
              // leaves dFolder null and the next check returns the empty table, while a name that
              // is not found returns null.
              if (folder == OlDefaultFolders.olFolderMyPersonalEmail)
              {
                  if (!string.IsNullOrEmpty(Foldername))
                  {
                      dFolder = SearchFolder(Foldername);
                      if (dFolder == null)
                      {
                          return null;
                      }
                  }
              }
              if (dFolder == null) break;
              Items = Items + dFolder.Items.Count;
              for (int i = 1; i < Items; i++)
              {
                dItem = dFolder.Items.Item(i);
                
                // Null items are skipped without stopping the scan.
                if (dItem != null)
                {
                  NewRow = Result.NewRow();
                  NewRow["EntryID"] = dItem.EntryID;
                  NewRow["Subject"] = dItem.Subject;
                  NewRow["Body"] = dItem.Body;
                  NewRow["RTFBody"] = dItem.RTFBody;
                  NewRow["HTMLBody"] = dItem.HTMLBody;
                  NewRow["To"] = dItem.To;
                  if (dItem.ReceivedTime != OutlookNullDate)
                    NewRow["ReceivedTime"] = dItem.ReceivedTime;
                  if (dItem.SentOn != OutlookNullDate)
                    NewRow["SentOn"] = dItem.SentOn;
                  NewRow["Sent"] = dItem.Sent;
                  // SearchSenderEmailAdress keeps only an address that passes validation, so this
                  // cell can be empty even when the item's SenderEmailAddress has text.
                  NewRow["SenderEmailAddress"] = SearchSenderEmailAdress(dItem);
                  NewRow["SenderName"] = dItem.SenderName;
                  NewRow["AttachmentsCount"] = dItem.Attachments.Count;
                  NewRow["Categories"] = dItem.Categories;
                  NewRow["Companies"] = dItem.Companies; 
                  NewRow["Size"] = dItem.Size;
                  NewRow["Importance"] = dItem.Importance;
                  NewRow["UnRead"] = dItem.UnRead;
                  // FolderID holds the folder's EntryID, which GetMail can later use to search the
                  // folder when the item's own ID lookup fails.
                  NewRow["FolderID"] = dFolder.EntryID;

                  // Recipient SMTP addresses are joined with '; ' and no trailing separator: two
                  // recipients with addresses A and B give 'A; B', and a recipient whose address
                  // cannot be read adds an empty string between separators.
                  List<RDORecipient> recipients = GetRecipients(dItem);
                  string endRecipients = "";
                  int maxcount = recipients.Count;
                  if (recipients != null)
                  {
                    for (int j = 0; j < maxcount; j++)
                    {
                      endRecipients += GetSMTPAdress(recipients[j]);
                      if (j != (maxcount - 1))
                        endRecipients += "; ";
                    }
                  }

                  NewRow["Recipients"] = endRecipients;
                  // CC is written only when it is not null, leaving DBNull otherwise.
                  if (dItem.CC != null) NewRow["CC"] = dItem.CC;

                  Result.Rows.Add(NewRow);
                }
                if (i % GCInterval == 0) GC.Collect();
              }
              break;
            case OlDefaultFolders.olFolderContacts:
              dFolder = m_session.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
              Items = Items + dFolder.Items.Count;
              for (int i = 1; i < Items; i++)
              {
                dItem = dFolder.Items.Item(i);
                // Items in the contacts folder that are not RDOContactItem produce no row.
                if (dItem is RDOContactItem)
                {
                  RDOContactItem dCContact = (RDOContactItem)dItem;
                  NewRow = Result.NewRow();
                  NewRow["EntryID"] = dCContact.EntryID;
                  NewRow["Subject"] = dCContact.Subject;
                  NewRow["Body"] = dCContact.Body;
                  NewRow["RTFBody"] = dCContact.RTFBody;
                  NewRow["HTMLBody"] = dCContact.HTMLBody;
                  NewRow["LastName"] = dCContact.LastName;
                  NewRow["FirstName"] = dCContact.FirstName;
                  NewRow["NickName"] = dCContact.NickName;
                  NewRow["LastNameAndFirstName"] = dCContact.LastNameAndFirstName;
                  NewRow["Title"] = dCContact.Title;
                  NewRow["FullName"] = dCContact.FullName;
                  NewRow["JobTitle"] = dCContact.JobTitle;
                  NewRow["HomeAddress"] = dCContact.HomeAddress;
                  NewRow["HomeAddressStreet"] = dCContact.HomeAddressStreet;
                  NewRow["HomeAddressPostalCode"] = dCContact.HomeAddressPostalCode;
                  NewRow["HomeAddressCity"] = dCContact.HomeAddressCity;
                  NewRow["HomeAddressCountry"] = dCContact.HomeAddressCountry;
                  NewRow["BusinessAddress"] = dCContact.BusinessAddress;
                  NewRow["BusinessAddressStreet"] = dCContact.BusinessAddressStreet;
                  NewRow["BusinessAddressPostalCode"] = dCContact.BusinessAddressPostalCode;
                  NewRow["BusinessAddressCity"] = dCContact.BusinessAddressCity;
                  NewRow["BusinessAddressCountry"] = dCContact.BusinessAddressCountry;
                  if(dCContact.Birthday != OutlookNullDate)
                    NewRow["Birthday"] = dCContact.Birthday;
                  NewRow["Department"] = dCContact.Department;
                  NewRow["WebPage"] = dCContact.WebPage;
                  NewRow["Email1Address"] = dCContact.Email1Address;
                  NewRow["Email2Address"] = dCContact.Email2Address;
                  NewRow["Email3Address"] = dCContact.Email3Address;
                  NewRow["BusinessTelephoneNumber"] = dCContact.BusinessTelephoneNumber;
                  NewRow["HomeTelephoneNumber"] = dCContact.HomeTelephoneNumber;
                  NewRow["Home2TelephoneNumber"] = dCContact.Home2TelephoneNumber;
                  NewRow["AssistantName"] = dCContact.AssistantName;
                  NewRow["AssistantTelephoneNumber"] = dCContact.AssistantTelephoneNumber;
                  NewRow["BusinessFaxNumber"] = dCContact.BusinessFaxNumber;
                  NewRow["HomeFaxNumber"] = dCContact.HomeFaxNumber;
                  NewRow["MobileTelephoneNumber"] = dCContact.MobileTelephoneNumber;
                  NewRow["CompanyMainTelephoneNumber"] = dCContact.CompanyMainTelephoneNumber;
                  NewRow["CompanyName"] = dCContact.CompanyName;
                  // Gender is stored as German text labels for female, male and unspecified; any
                  // other value leaves the cell DBNull.
                  switch (dCContact.Gender)
                  {
                      case rdoGender.rdoFemale:
                      NewRow["Gender"] = "weiblich";
                      break;
                      case rdoGender.rdoMale:
                      NewRow["Gender"] = "männlich";
                      break;
                      case rdoGender.rdoUnspecified:
                      NewRow["Gender"] = "nicht definiert";
                      break;
                  }
                  Result.Rows.Add(NewRow);
                }
                if (i % GCInterval == 0) GC.Collect();
              }
              break;
            case OlDefaultFolders.olFolderNotes:
              break;
            case OlDefaultFolders.olFolderTasks:
              break;
          }
          Cursor.Current = Cursors.Default;
        }
        catch (Exception ex)
        {
          Cursor.Current = Cursors.Default;
          FillError(ex);
          // The new exception carries the message and the inner exception; the full text with the
          // stack trace stays in LastError.
          throw new Exception(ex.Message,ex.InnerException);
        }
      }
      return Result;
    }

    /// <summary>
    /// Looks an item up by EntryID, with the folder's EntryID as a fallback search; returns null
    /// when every attempt fails.
    /// </summary>
    public RDOMail GetMail(string EntryID, string FolderID)
    {
        return GetMailFromID(EntryID, FolderID);
    }

    /// <summary>
    /// First asks the session for the item with no store ID; if that throws, it records the error
    /// and retries with the default store's EntryID. A second failure is recorded too and gives
    /// null, so LastError can hold the first failure even when the retry succeeds.
    /// </summary>
    private RDOMail GetMailFromID(string EntryID)
    {
        RDOMail MyItem = null;
        try
        {
            MyItem = m_session.GetMessageFromID(EntryID, null, null);
        }
        catch(Exception ex)
        {
            //Item has been moved to another folder
            FillError(ex);
            try
            {
            // The retry passes the default store's EntryID, so it only finds items in that store.
            MyItem = m_session.GetMessageFromID(EntryID, m_session.Stores.DefaultStore.EntryID, null);
            }
            catch (Exception e)
            {
                FillError(e);
                return null;
            }
        }
        return MyItem;
    }

    private RDOMail GetMailFromID(string EntryID, string FolderID)
    {
      RDOMail MyItem = GetMailFromID(EntryID);
      // Only when the ID lookup gave null is the folder opened by FolderID and searched with a
      // filter such as [EntryID] = 'ABC123'. If opening or searching throws, the same search runs
      // again with the default store's EntryID, and a second failure returns null.
      try
      {
          //get the item from the collection in the appropriate folder
          if (MyItem == null) MyItem = m_session.GetFolderFromID(FolderID,null,null).Items.Find("[EntryID] = '" + EntryID + "'");
      }
      catch (Exception ex)
      {
        //Item has been moved to another folder
        FillError(ex);
        try
        {
        MyItem = m_session.GetFolderFromID(FolderID, m_session.Stores.DefaultStore.EntryID,null).Items.Find("[EntryID] = '" + EntryID + "'");
        }
        catch(Exception e)
        {
          FillError(e);
          return null;
        }
      }
      return MyItem;
    }

    /// <summary>
    /// Returns a version number taken from subkey names under
    /// HKEY_CURRENT_USER\Software\Microsoft\Office, parsed with the invariant culture, so '16.0'
    /// gives 16 and a non-numeric name gives 0 and is skipped. The scan stops at the first name, in
    /// enumeration order, that is larger than every earlier one and whose
    /// Outlook.Application.&lt;version&gt; ProgID is registered; with subkeys 14.0 then 16.0 and
    /// both ProgIDs registered, the result is 14. With no hit, the DataHandler.CInt(9) value is
    /// returned.
    /// </summary>
    public static int GetOutlookVersion()
    {
      Microsoft.Win32.RegistryKey OurKey = null;
      int OlVersion = DataHandler.CInt(9);
      try
      {
        Type o = Type.GetTypeFromProgID("Outlook.Application");
        double MaxVersion = 0;
        double VersionNumber = 0;
        // The key is opened read-only; when it does not exist, the starting value is returned.
        OurKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office", false);
        if (OurKey != null)
        {
          string[] KeyList = OurKey.GetSubKeyNames();
          for (int i = 0; i < KeyList.Length; i++)
          {
            VersionNumber = 0;
            try
            {
              VersionNumber = Convert.ToDouble(KeyList[i], CultureInfo.InvariantCulture.NumberFormat);
            }
            catch { }


            if (VersionNumber > MaxVersion)
            {
              MaxVersion = VersionNumber;
              // Commas are replaced in case the current culture prints a comma decimal; version 16
              // gives the ProgID 'Outlook.Application.16'.
              o = Type.GetTypeFromProgID("Outlook.Application." + MaxVersion.ToString().Replace(",","."));
              if (o != null)
              {
                OurKey.Close();
                OlVersion = DataHandler.CInt(MaxVersion);
                break;
              }
            }
          }
          OurKey.Close();
        }
      }
      catch (Exception)
      {
        if (OurKey != null) OurKey.Close();
      }

      return OlVersion;
    }

    /// <summary>
    /// Copies the item's recipients into a list by 1-based index. Any exception ends the copy and
    /// returns the recipients gathered so far, without writing LastError.
    /// </summary>
    public List<RDORecipient> GetRecipients(RDOMail mail)
    {
      List<RDORecipient> Result = null;
      try
      {
        Result = new List<RDORecipient>();
        // Count is read once before the loop, so the bound stays fixed during the copy.
        for (int i = 1, icount = mail.Recipients.Count; i <= icount; i++)
        {
          Result.Add(mail.Recipients.Item(i));
        }
      }
      catch (Exception)
      { }
      return Result;
    }

    /// <summary>
    /// Returns the SMTP address of the recipient's address entry. COM errors are swallowed without
    /// touching LastError, other exceptions are recorded, and both cases return an empty string.
    /// </summary>
    private string GetSMTPAdress(RDORecipient recipient)
    {
      string Result = "";
      try
      {
        Result = recipient.AddressEntry.SMTPAddress;
      }
      catch (System.Runtime.InteropServices.COMException) { }
      catch (Exception ex)
      {
        FillError(ex);
      }
      return Result;
    }


    /// <summary>
    /// Turns a row cell into an EntryID string: an object[] cell goes through
    /// StringUtilities.ByteArrayToString and a byte[] cell through StringUtilities.ToHexString. An
    /// index at or past the end of the row, or a cell of any other type, returns an empty string.
    /// </summary>
    public static string GetEntryIDfromRow(object[] Row, int ColumnIndex)
    {
      string Result = "";

      object oResult = null;
      int MaxLenght = Row.Length;
      if (ColumnIndex < MaxLenght)
      {
        oResult = Row[ColumnIndex];
        if (oResult is object[])
        {
          Result = StringUtilities.ByteArrayToString((object[])oResult);
        }
        if (oResult is byte[])
        {
          Result = StringUtilities.ToHexString((byte[])oResult);
        }
      }
      return Result;
    }

    /// <summary>
    /// Looks for a sender address in three steps, each kept only if Validators.IsValidEmail accepts
    /// it: the item's SenderEmailAddress, then the Sender address entry's SMTPAddress, then
    /// PR_SMTP_ADDRESS read from that entry's MAPI object. Returns an empty string when none passes
    /// or a step throws; a throw also writes LastError.
    /// </summary>
    public string SearchSenderEmailAdress(RDOMail mail)
    {
      string Result = "";
      try
      {
        string SenderEmailAddress = mail.SenderEmailAddress;
        if (Validators.IsValidEmail(SenderEmailAddress))
        {
          Result = SenderEmailAddress;
        }
        if (string.IsNullOrEmpty(Result))
        {
          if (mail.Sender != null)
          {
            RDOAddressEntry adressentry = mail.Sender;

            SenderEmailAddress = adressentry.SMTPAddress;
            if (Validators.IsValidEmail(SenderEmailAddress))
            {
              Result = SenderEmailAddress;
            }
            if (string.IsNullOrEmpty(Result))
            {
              // The last step reads the property directly from the address entry's MAPIOBJECT
              // through GetOnePropertyFromEntryID.
              SenderEmailAddress = GetOnePropertyFromEntryID(adressentry.MAPIOBJECT, PR_SMTP_ADDRESS);
              if (Validators.IsValidEmail(SenderEmailAddress))
              {
                Result = SenderEmailAddress;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        FillError(ex);
      }
      return Result;
    }

    /// <summary>
    /// Reads one property of a MAPI object through MAPIUtils.HrGetOneProp and returns it as text.
    /// Any exception gives an empty string and is not recorded.
    /// </summary>
    public static string GetOnePropertyFromEntryID(object MAPIProp, int PropTag)
    {
      string Result = "";
      try
      {
        Object oResult = null;

        // Each call creates its own MAPIUtils object.
        oResult = RedemptionLoader.new_MAPIUtils().HrGetOneProp(MAPIProp, PropTag);
        if (oResult != null)
        {
          Result = oResult.ToString();
        }
        // An object[] result prints as 'System.Object[]', so that text is the signal to convert
        // the array with StringUtilities.ByteArrayToString.
        if (Result.ToLower() == "system.object[]")
        {
          Result = StringUtilities.ByteArrayToString((object[])oResult);
        }
      }
      catch (Exception)
      {
      }
      return Result;
    }
    #endregion

    #region SearchFolder

    /// <summary>
    /// Starts a depth-first name search at the IPM root of the default store; null when logged off,
    /// nothing matches or an error occurs.
    /// </summary>
    public RDOFolder SearchFolder(string FolderName)
    {
      if (m_session.LoggedOn)
      {
        try
        {
          RDOFolder Folder;
          RDOStore store = m_session.Stores.DefaultStore;
          Folder = GetIPMRootFolderFromStore(store);
          return SearchFolder(FolderName, Folder);
        }
        catch (Exception ex)
        {
          FillError(ex);
        }
      }
      return null;
    }

    /// <summary>
    /// Checks the given folder, then each child in order; a matching child is returned before its
    /// own subtree is searched, and children with subfolders are searched recursively, so the first
    /// match in depth-first order wins. For Root &gt; Inbox &gt; Projects, searching 'Projects'
    /// checks Root, then Inbox, then descends into Inbox and returns Projects. Names are compared
    /// exactly and case-sensitively.
    /// </summary>
    public RDOFolder SearchFolder(string FolderName, RDOFolder folder)
    {
      if (m_session.LoggedOn)
      {
        try
        {
          // The starting folder itself counts, so searching for the IPM root's own name returns
          // the root.
          if (folder.Name == FolderName) return folder;
          
          RDOFolder cfolder;
          for (int i = 1; i <= (folder.Folders.Count); i++)
          {
            cfolder = folder.Folders.Item(i);
            if (cfolder.Name == FolderName) return cfolder;
            if (cfolder.Folders.Count > 0)
            {
              RDOFolder Foundfolder = SearchFolder(FolderName, cfolder);
              if (Foundfolder != null)
              {
                if (Foundfolder.Name == FolderName)
                {
                  return Foundfolder;
                }
              }
            }
          }
        }
        catch (Exception ex)
        {
          FillError(ex);
        }
      }
      return null;
    }
    #endregion

    #region Getting String-Representation of Folders

    /// <summary>
    /// Collects names of folders in the default store's tree whose default item type fits oltype,
    /// or all names for olTypeAll. Each name is kept once, so folders with the same name in
    /// different branches give one entry. Returns null when logged off or on error, unlike an empty
    /// list, which means no folder matched.
    /// </summary>
    public List<string> GetAllFolders(OlItemType oltype)
    {
      List<string> Result = new List<string>();
      if (m_session.LoggedOn)
      {
        try
        {
          RDOFolder rdofolder;
          RDOStore store = m_session.Stores.DefaultStore;
          RDOFolder Folder = GetIPMRootFolderFromStore(store);
          for (int i = 1; i <= (Folder.Folders.Count); i++)
          {
            rdofolder = Folder.Folders.Item(i);
            if (rdofolder.DefaultItemType == (int)oltype || oltype == OlItemType.olTypeAll)
            {
              if (!Result.Contains(rdofolder.Name))
                  Result.Add(rdofolder.Name);
            }
            // Subfolders are visited whether or not the parent matched, so a task folder under the
            // Inbox is still listed for olTypeTask.
            if (rdofolder.Folders.Count > 0)
            {
              AddSubfolders(rdofolder, Result, oltype);
            }
          }
          return Result;
        }
        catch (Exception ex)
        {
          FillError(ex);
        }
      }
      return null;
    }

    /// <summary>
    /// Adds matching child names of folder to list and descends into children that have subfolders.
    /// The inner loop repeats the same recursive call once per subfolder of cfolder; the Contains
    /// check keeps duplicates out, so the result does not depend on that repetition.
    /// </summary>
    private void AddSubfolders(RDOFolder folder, List<string> list, OlItemType oltype)
    {
      RDOFolder cfolder;
      for (int i = 1; i <= (folder.Folders.Count); i++)
      {
        cfolder = folder.Folders.Item(i);
        if (cfolder.DefaultItemType == (int)oltype || oltype == OlItemType.olTypeAll)
        {
          if (!list.Contains(cfolder.Name))
            list.Add(cfolder.Name);
        }
        if (cfolder.Folders.Count > 0)
        {
          for (int j = 1; j <= (cfolder.Folders.Count); j++)
          {
            AddSubfolders(cfolder, list, oltype);
          }
        }
      }
    }
    #endregion

    #region Getting a DataTable
    /// <summary>
    /// Builds the empty schema for a folder kind, with the table named after the enum member, for
    /// example 'olFolderInbox'. The five mail kinds share one layout and contacts and calendar each
    /// have their own. Column names must match the ones GetTable writes, because assigning an
    /// unknown column name to a DataRow throws.
    /// </summary>
    private DataTable GetDefaultTable(OlDefaultFolders folder)
    {
      //Result Table
      try
      {
        DataTable ResultTable = new DataTable();
        ResultTable.TableName = folder.ToString();
        DataColumn Field;
        switch (folder)
        {
          case OlDefaultFolders.olFolderOutbox:
          case OlDefaultFolders.olFolderSentMail:
          case OlDefaultFolders.olFolderInbox:
          case OlDefaultFolders.olFolderDrafts:
          case OlDefaultFolders.olFolderMyPersonalEmail:
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "EntryID";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "To";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Recipients";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "CC";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Subject";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "SenderEmailAddress";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "SenderName";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            // DateTime columns stay DBNull when GetTable skips an unset Outlook date.
            Field.DataType = System.Type.GetType("System.DateTime");
            Field.ColumnName = "ReceivedTime";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.DateTime");
            Field.ColumnName = "SentOn";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.Int32");
            Field.ColumnName = "Size";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.Int32");
            Field.ColumnName = "Importance";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Body";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "RTFBody";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "HTMLBody";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Categories";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Companies";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.Boolean");
            Field.ColumnName = "UnRead";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.Boolean");
            Field.ColumnName = "Sent";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.Int32");
            Field.ColumnName = "AttachmentsCount";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "FolderID";
            ResultTable.Columns.Add(Field);
            break;

          case OlDefaultFolders.olFolderContacts:
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "EntryID";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "LastName";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "FirstName";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "LastNameAndFirstName";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Title";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "FullName";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "NickName";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            // Gender is a string column because GetTable stores text labels, not the rdoGender
            // value.
            Field.ColumnName = "Gender";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "HomeAddress";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "HomeAddressStreet";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "HomeAddressPostalCode";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "HomeAddressCity";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "HomeAddressCountry";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "BusinessAddress";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "BusinessAddressStreet";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "BusinessAddressPostalCode";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "BusinessAddressCity";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "BusinessAddressCountry";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.DateTime");
            Field.ColumnName = "Birthday";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Department";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Subject";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Body";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "RTFBody";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "HTMLBody";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "WebPage";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Email1Address";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Email2Address";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Email3Address";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "BusinessTelephoneNumber";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "HomeTelephoneNumber";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Home2TelephoneNumber";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "AssistantName";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "AssistantTelephoneNumber";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "BusinessFaxNumber";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "HomeFaxNumber";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "MobileTelephoneNumber";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "CompanyMainTelephoneNumber";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "CompanyName";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "JobTitle";
            ResultTable.Columns.Add(Field);
            break;


          // The calendar layout has no To, Recipients or UnRead columns, so GetTable writes only
          // the appointment fields listed here.
          case OlDefaultFolders.olFolderCalendar:
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "EntryID";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Subject";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.DateTime");
            Field.ColumnName = "Start";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.DateTime");
            Field.ColumnName = "End";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.Boolean");
            Field.ColumnName = "IsRecurring";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Body";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "RTFBody";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "HTMLBody";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.Boolean");
            Field.ColumnName = "Reminder";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.Int32");
            Field.ColumnName = "ReminderMinutesBeforeStart";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Location";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Categories";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "Companies";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.Boolean");
            Field.ColumnName = "AllDayEvent";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.Int32");
            Field.ColumnName = "AttachmentsCount";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "SenderEmailAddress";
            ResultTable.Columns.Add(Field);
            Field = new DataColumn();
            Field.DataType = System.Type.GetType("System.String");
            Field.ColumnName = "SenderName";
            ResultTable.Columns.Add(Field);

            break;

          // Notes and Tasks reach this branch, which is why GetTable returns null for them.
          default:
            return null;
        }
        return ResultTable;
      }
      catch (Exception ex)
      {
        FillError(ex);
        return null;
      }
    }
    #endregion

    /// <summary>
    /// Returns flase if Outlook is not installed
    /// </summary>
    /// <returns></returns>
    public static bool IsOutlookInstalled()
    {
      // Reports whether an Outlook COM class is registered: first the version-independent ProgID,
      // then, if that is absent, the same registry scan as GetOutlookVersion, except that subkey
      // names are parsed with a specific culture's number format. A registry error leaves the
      // result false.
      Type o = Type.GetTypeFromProgID("Outlook.Application");
      if (o == null)
      {
        Microsoft.Win32.RegistryKey OurKey = null;

        try
        {
          OurKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office", false);
          if (OurKey != null)
          {
            double MaxVersion = 0;
            double VersionNumber = 0;
            string[] KeyList = OurKey.GetSubKeyNames();
            for (int i = 0; i < KeyList.Length; i++)
            {
              VersionNumber = 0;
              try
              {
                // A parse failure leaves VersionNumber at 0, so such a subkey never raises
                // MaxVersion.
                VersionNumber = Convert.ToDouble(KeyList[i], CultureInfo.CreateSpecificCulture("ge").NumberFormat);
              }
              catch { }


              if (VersionNumber > MaxVersion)
              {
                MaxVersion = VersionNumber;
                o = Type.GetTypeFromProgID("Outlook.Application." + MaxVersion.ToString().Replace(",", "."));
                if (o != null)
                {
                  OurKey.Close();
                  break;
                }
              }
            }
            OurKey.Close();
          }
        }
        catch
        {
          if (OurKey != null) OurKey.Close();
        }
      }
      return (o != null);
    }

    #endregion
    #endregion

    #region Disposal
    /// <summary>
    /// Logs the session off when it is logged on; errors are written to LastError rather than
    /// thrown, so Dispose does not throw from the logoff.
    /// </summary>
    public void Dispose()
    {
      try
      {
        if (m_session != null && m_session.LoggedOn) m_session.Logoff();
      }
      catch (Exception ex)
      {
        FillError(ex);
      }
    }
    #endregion

    /// <summary>
    /// Item-type filter for the folder lookups; the filters test olTypeAll (99) explicitly to
    /// accept every folder and compare the other values with RDOFolder.DefaultItemType. The last
    /// three names are aliases of the first three types.
    /// </summary>
    public enum OlItemType
    {
      olTypeAll = 99,
      olTypeEmail = 0,
      olTypeAppointment = 1,
      olTypeContact = 2,
      olTypeJournal = 4,
      olTypeNotice = 5,
      olTypeTask = 3,
      olMailItem = olTypeEmail, olAppointmentItem = olTypeAppointment, olContactItem = olTypeContact
    }

    /// <summary>
    /// Number of items between forced garbage collections in GetTable; with 50, a collection runs
    /// after items 50, 100, 150 and so on, and zero would make the modulo throw
    /// DivideByZeroException.
    /// </summary>
    private int GCInterval = 50;

    /// <summary>
    /// Numbering read by GetMessageBodyFromFile's switch and cast to rdoBodyFormat in GenerateMail:
    /// 2 means HTML and 3 rich text.
    /// </summary>
    public enum OlBodyFormat
    {
      olFormatUnspecified = 0x0,
      olFormatPlain = 0x1,
      olFormatHTML = 0x2,
      olFormatRichText = 0x3
    }
  }
}
