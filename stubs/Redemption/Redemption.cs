// Stand-in for the Redemption COM library (Outlook MAPI; not served here and no COM under Mono).
// A plain in-memory mailbox: Logon opens the default store (kept for the whole process, so every
// session sees what another one put there) with its default folders (contacts, calendar, inbox,
// sent items, ...); LogonExchangeMailbox opens the named user's store. Folders, items, recipients
// and attachments live in memory; .msg files cannot be read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Redemption
{
    public enum rdoDefaultFolders { olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6, olFolderCalendar = 9, olFolderContacts = 10, olFolderJournal = 11, olFolderNotes = 12, olFolderTasks = 13, olFolderDrafts = 16, olPublicFoldersAllPublicFolders = 18, olFolderConflicts = 19, olFolderSyncIssues = 20, olFolderLocalFailures = 21, olFolderServerFailures = 22, olFolderJunk = 23, olFolderRssSubscriptions = 25, olFolderToDo = 28, olFolderManagedEmail = 29, olFolderSuggestedContacts = 30, olPublicFoldersFavorites = 9029, olFolderArchive = 9031, olFolderAllItemsSearch = 9032 }
    public enum rdoAttachmentType { olByValue = 1, olByReference = 4, olEmbeddedItem = 5, olOLE = 6, olOneDrive = 7, olByWebReference = 7 }
    public enum rdoUserPropertyType { olText = 1 }
    public enum rdoGender { rdoUnspecified = 0, rdoFemale = 1, rdoMale = 2 }
    public enum rdoBodyFormat { olFormatUnspecified = 0, olFormatPlain = 1, olFormatHTML = 2, olFormatRichText = 3 }
    public enum RestrictionKind { RES_AND = 0, RES_OR = 1, RES_NOT = 2, RES_CONTENT = 3, RES_PROPERTY = 4, RES_COMPAREPROPS = 5, RES_BITMASK = 6, RES_SIZE = 7, RES_EXIST = 8, RES_SUBRESTRICTION = 9, RES_COMMENT = 10, RES_COUNT = 11 }
    public enum BitmaskBMR { BMR_EQZ = 0, BMR_NEZ = 1 }
    public enum redDeleteFlags { dfSoftDelete = 0, dfMoveToDeletedItems = 1, dfHardDelete = 2 }

    public interface _MAPIProp
    {
    }

    public static class RedemptionLoader
    {
        public static RDOSession new_RDOSession() { return new RDOSession(); }
        public static MAPIUtils new_MAPIUtils() { return new MAPIUtils(); }
    }

    public class MAPIUtils
    {
        public object HrGetOneProp(object MAPIProp, int PropTag)
        {
            RDOProps p = MAPIProp as RDOProps;
            return p == null ? null : p[PropTag];
        }

        public void DeliverNow(int Flags = 0, int ParentWndHandle = 0)
        {
        }
    }

    public class RDOProps : _MAPIProp
    {
        public object MAPIOBJECT { get { return this; } }
        Dictionary<long, object> props = new Dictionary<long, object>();
        public object this[object PropTag]
        {
            get { object v; props.TryGetValue(Convert.ToInt64(PropTag), out v); return v; }
            set { props[Convert.ToInt64(PropTag)] = value; }
        }
        public string EntryID { get; internal set; } = Guid.NewGuid().ToString("N").ToUpperInvariant();
    }

    public class RDOSession
    {
        static Exception NoMapi() { return new COMException("The MAPI session is not logged on."); }

        public bool LoggedOn { get; private set; }
        public string ExchangeMailboxServerName { get; private set; }
        public int ExchangeConnectionMode { get; private set; }
        // The mailboxes of this process: the default profile's store first, then one per Exchange user.
        static readonly RDOStores Mailboxes = new RDOStores();
        static readonly List<RDOAccount> MailAccounts = new List<RDOAccount>();

        static RDOStore Mailbox(string user)
        {
            lock (Mailboxes)
            {
                RDOStore st = Mailboxes.Items.FirstOrDefault(s => (s.StoreAccount == null ? null : s.StoreAccount.Name) == user);
                if (st == null)
                {
                    RDOAccount acc = user == null ? null : new RDOAccount { Name = user, IsExchange = true };
                    st = new RDOStore { Name = user == null ? "Outlook" : "Mailbox - " + user, StoreAccount = acc };
                    Mailboxes.Items.Add(st);
                    if (acc != null) MailAccounts.Add(acc);
                }
                return st;
            }
        }

        public void Logon(object ProfileName = null, object Password = null, object ShowDialog = null, object NewSession = null, object ParentWindowHandle = null, object NoMailbox = null) { Mailbox(null); LoggedOn = true; }
        public void LogonExchangeMailbox(string User, string ServerName) { Mailbox(null); Mailbox(User); ExchangeMailboxServerName = ServerName; ExchangeConnectionMode = 700; LoggedOn = true; }
        public void Logoff() { LoggedOn = false; ExchangeMailboxServerName = null; ExchangeConnectionMode = 0; }
        public List<RDOAccount> Accounts { get { return MailAccounts; } }
        public RDOStores Stores { get { return Mailboxes; } }
        public RDOMail GetMessageFromMsgFile(string FileName, bool CreateNew = false) { throw new NotSupportedException(".msg files cannot be read without Outlook and Redemption."); }

        public RDOFolder GetDefaultFolder(rdoDefaultFolders FolderType)
        {
            RDOStore st = Stores.DefaultStore;
            if (!LoggedOn || st == null) throw NoMapi();
            return st.Default(FolderType);
        }

        public RDOFolder GetSharedDefaultFolder(object NameOrAddressOrObject, rdoDefaultFolders FolderType)
        {
            // Only a mailbox already opened by LogonExchangeMailbox and matched by its exact user
            // name is found; any other argument gives the same not-logged-on COMException, while
            // Redemption resolves the name through the address book.
            RDOStore st = Stores.Items.FirstOrDefault(s => s.StoreAccount != null && s.StoreAccount.Name == NameOrAddressOrObject as string);
            if (!LoggedOn || st == null) throw NoMapi();
            return st.Default(FolderType);
        }

        public RDOMail GetMessageFromID(string EntryIDMessage, object EntryIDStore = null, object Flags = null)
        {
            foreach (RDOStore s in Stores.Items) { RDOMail m = s.IPMRootFolder.AllItems().FirstOrDefault(x => x.EntryID == EntryIDMessage); if (m != null) return m; }
            throw new COMException("Message not found: " + EntryIDMessage);
        }

        public RDOFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null, object Flags = null)
        {
            foreach (RDOStore s in Stores.Items) { RDOFolder f = s.IPMRootFolder.AllFolders().FirstOrDefault(x => x.EntryID == EntryIDFolder); if (f != null) return f; }
            throw new COMException("Folder not found: " + EntryIDFolder);
        }
    }

    public class RDOAccount
    {
        public string Name { get; set; } = "";
        public bool IsExchange { get; set; }
    }

    public class RDOStores : IEnumerable
    {
        internal List<RDOStore> Items = new List<RDOStore>();
        public RDOStore DefaultStore { get { return Items.FirstOrDefault(); } }
        public int Count { get { return Items.Count; } }
        public RDOStore this[int index] { get { return Items[index - 1]; } }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class RDOStore : RDOProps
    {
        Dictionary<rdoDefaultFolders, RDOFolder> defaults = new Dictionary<rdoDefaultFolders, RDOFolder>();
        public RDOStore() { IPMRootFolder = new RDOFolder2 { Name = "Top of Information Store", Store = this }; }
        public string Name { get; set; } = "";
        public RDOAccount StoreAccount { get; set; }
        public RDOFolder IPMRootFolder { get; private set; }

        internal RDOFolder Default(rdoDefaultFolders type)
        {
            RDOFolder f;
            if (!defaults.TryGetValue(type, out f))
            {
                // A default folder is made on its first request, named after the enum member
                // without its first eight letters, so olFolderInbox gives "Inbox"; Redemption
                // returns the store's existing folder.
                f = IPMRootFolder.Folders.Add(type.ToString().Substring(8));
                f.DefaultItemType = type == rdoDefaultFolders.olFolderCalendar ? 1 : type == rdoDefaultFolders.olFolderContacts ? 2 : type == rdoDefaultFolders.olFolderTasks ? 3 : 0;
                defaults[type] = f;
            }
            return f;
        }
    }

    public class RDOFolder : RDOProps
    {
        public RDOFolder() { Items = new RDOItems { Folder = this }; Folders = new RDOFolders { Parent = this }; }
        public string Name { get; set; } = "";
        public int DefaultItemType { get; set; }
        public RDOStore Store { get; internal set; }
        public RDOItems Items { get; private set; }
        public RDOFolders Folders { get; private set; }
        public int UnReadItemCount { get { return Items.Items.Count(m => m.UnRead); } }
        internal IEnumerable<RDOFolder> AllFolders() { return new[] { this }.Concat(Folders.Items.SelectMany(f => f.AllFolders())); }
        internal IEnumerable<RDOMail> AllItems() { return AllFolders().SelectMany(f => f.Items.Items); }
    }

    public class RDOFolder2 : RDOFolder
    {
        public RDOFolderFields FolderFields { get; } = new RDOFolderFields();
    }

    public class RDOFolders
    {
        internal RDOFolder Parent;
        internal List<RDOFolder> Items = new List<RDOFolder>();
        public int Count { get { return Items.Count; } }
        public RDOFolder Item(object Index) { return Index is int ? Items[(int)Index - 1] : Items.FirstOrDefault(f => f.Name == Index as string); }
        public RDOFolder Add(string Name, object Type = null) { RDOFolder f = new RDOFolder2 { Name = Name, Store = Parent.Store }; Items.Add(f); return f; }
    }

    public class RDOFolderField
    {
        internal RDOFolderFields Owner;
        public string Name { get; set; } = "";
        public void Delete() { Owner.Items.Remove(this); }
    }

    public class RDOFolderFields : IEnumerable
    {
        internal List<RDOFolderField> Items = new List<RDOFolderField>();
        /// <summary>
        /// Only the name is kept, and Type, GUID and DisplayFormat are ignored; Save below does
        /// nothing, because the list changes in place.
        /// </summary>
        public RDOFolderField Add(string Name, object Type = null, object GUID = null, object DisplayFormat = null) { RDOFolderField f = new RDOFolderField { Name = Name, Owner = this }; Items.Add(f); return f; }
        public RDOFolderField Find(string Name) { return Items.FirstOrDefault(f => f.Name == Name); }
        public void Save() { }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public interface IRDOItems : IEnumerable
    {
        int Count { get; }
        MAPITable MAPITable { get; }
        RDOMail Item(object Index);
        RDOMail Add(object Type = null);
        RDOMail Find(string Filter);
    }

    public class RDOItems : IRDOItems
    {
        internal RDOFolder Folder;
        internal List<RDOMail> Items = new List<RDOMail>();
        public int Count { get { return Items.Count; } }
        public MAPITable MAPITable { get { return new MAPITable(this); } }
        public RDOMail Item(object Index) { return Items[Convert.ToInt32(Index) - 1]; }

        public RDOMail Add(object Type = null)
        {
            string t = Type as string ?? "IPM.Note";
            RDOMail m = t.StartsWith("IPM.Task") ? new RDOTaskItem() : t.StartsWith("IPM.Appointment") ? new RDOAppointmentItem() : t.StartsWith("IPM.Contact") ? (RDOMail)new RDOContactItem() : new RDOMail();
            m.MessageClass = t; m.Parent = Folder;
            Items.Add(m);
            return m;
        }

        // Filters of the form "[Property] = 'value'".
        public RDOMail Find(string Filter)
        {
            // Only this filter shape is read, and the property is looked up on RDOMail alone, so a
            // contact-only property such as LastName gives null, unlike Redemption, which
            // evaluates the whole filter.
            System.Text.RegularExpressions.Match f = System.Text.RegularExpressions.Regex.Match(Filter ?? "", @"\[(\w+)\]\s*=\s*'([^']*)'");
            if (!f.Success) return null;
            System.Reflection.PropertyInfo pi = typeof(RDOMail).GetProperty(f.Groups[1].Value);
            return pi == null ? null : Items.FirstOrDefault(m => Convert.ToString(pi.GetValue(m, null)) == f.Groups[2].Value);
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class RDOAddressEntry : RDOProps
    {
        public string Name { get; set; } = "";
        public string SMTPAddress { get; set; } = "";
    }

    public class RDORecipient
    {
        public string Name { get; set; } = "";
        public RDOAddressEntry AddressEntry { get; internal set; }
    }

    public class RDORecipients
    {
        internal List<RDORecipient> Items = new List<RDORecipient>();
        public int Count { get { return Items.Count; } }
        public RDORecipient Item(object Index) { return Items[Convert.ToInt32(Index) - 1]; }
        /// <summary>
        /// The source is not resolved against an address book; its text becomes both the name and
        /// the SMTP address.
        /// </summary>
        public RDORecipient Add(object Source) { string s = Convert.ToString(Source); RDORecipient r = new RDORecipient { Name = s, AddressEntry = new RDOAddressEntry { Name = s, SMTPAddress = s } }; Items.Add(r); return r; }
    }

    public class RDOAttachment : RDOProps
    {
        public string FileName { get; internal set; } = "";
        public string DisplayName { get; set; } = "";
        public int Type { get; set; } = (int)rdoAttachmentType.olByValue;
        public int Position { get; set; }
        public string ContentID { get; set; }
        public bool Hidden { get; set; }
        internal string SourcePath = "";

        /// <summary>
        /// The file is copied again from the path given to Add, so it must still exist there, while
        /// Redemption saves the attachment data held in the message.
        /// </summary>
        public void SaveAsFile(string Path) { System.IO.File.Copy(SourcePath, Path, true); }
    }

    public class RDOAttachments : IEnumerable
    {
        internal List<RDOAttachment> Items = new List<RDOAttachment>();
        public int Count { get { return Items.Count; } }
        public RDOAttachment Item(object Index) { return Items[Convert.ToInt32(Index) - 1]; }

        public RDOAttachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            string path = Convert.ToString(Source);
            RDOAttachment a = new RDOAttachment { FileName = System.IO.Path.GetFileName(path), SourcePath = path };
            a.DisplayName = DisplayName is string ? (string)DisplayName : a.FileName;
            if (Type is int) a.Type = (int)Type;
            if (Position is int) a.Position = (int)Position;
            Items.Add(a);
            return a;
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class RDOMail : RDOProps
    {
        internal RDOFolder Parent;
        public string MessageClass { get; internal set; } = "IPM.Note";
        public string Subject { get; set; } = "";
        public string Body { get; set; } = "";
        public string HTMLBody { get; set; } = "";
        public string RTFBody { get; set; } = "";
        public rdoBodyFormat BodyFormat { get; set; } = rdoBodyFormat.olFormatPlain;
        public string To { get { return string.Join("; ", Recipients.Items.Select(r => r.Name)); } }
        public string CC { get; set; } = "";
        public string BCC { get; set; } = "";
        public string SenderEmailAddress { get; set; } = "";
        public string SenderName { get; set; } = "";
        public RDOAddressEntry Sender { get; set; }
        public bool ReadReceiptRequested { get; set; }
        public DateTime ReceivedTime { get; set; } = new DateTime(4501, 1, 1);
        public DateTime SentOn { get; set; } = new DateTime(4501, 1, 1);
        public bool Sent { get; private set; }
        public bool UnRead { get; set; } = true;
        public string Categories { get; set; } = "";
        public string Companies { get; set; } = "";
        /// <summary>
        /// This counts the characters of Body and HTMLBody, not the bytes of the stored message as
        /// MAPI does.
        /// </summary>
        public int Size { get { return (Body ?? "").Length + (HTMLBody ?? "").Length; } }
        public int Importance { get; set; } = 1;
        public RDORecipients Recipients { get; } = new RDORecipients();
        public RDOAttachments Attachments { get; } = new RDOAttachments();
        /// <summary>
        /// Save does nothing, because Add already puts the item in its folder's list; unsaved items
        /// are therefore found and listed, unlike MAPI, where a new item appears only once saved.
        /// </summary>
        public void Save() { }
        /// <summary>
        /// Send only marks the item: it stays in its folder, and nothing is delivered or moved to
        /// Sent Items.
        /// </summary>
        public void Send() { Sent = true; SentOn = DateTime.Now; }
        /// <summary>
        /// The flags are ignored and the item is removed outright, never moved to Deleted Items.
        /// </summary>
        public void Delete(object DeleteFlags = null) { if (Parent != null) Parent.Items.Items.Remove(this); }
        public void Display(object Modal = null) { throw new COMException("Outlook is not available to display the item."); }
    }

    public class RDOTaskItem : RDOMail
    {
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
        public bool Complete { get; set; }
    }

    public class RDOAppointmentItem : RDOMail
    {
        public string Location { get; set; } = "";
        public bool IsRecurring { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool ReminderSet { get; set; }
        public int ReminderMinutesBeforeStart { get; set; }
        public DateTime ReminderTime { get; set; } = new DateTime(4501, 1, 1);
        public bool AllDayEvent { get; set; }
    }

    public class RDOContactItem : RDOMail
    {
        public string LastName { get; set; } = "";
        public string FirstName { get; set; } = "";
        public string NickName { get; set; } = "";
        public string LastNameAndFirstName { get { return LastName + ", " + FirstName; } }
        public string Title { get; set; } = "";
        public string FullName { get; set; } = "";
        public string JobTitle { get; set; } = "";
        public string HomeAddress { get; set; } = "";
        public string HomeAddressStreet { get; set; } = "";
        public string HomeAddressPostalCode { get; set; } = "";
        public string HomeAddressCity { get; set; } = "";
        public string HomeAddressCountry { get; set; } = "";
        public string BusinessAddress { get; set; } = "";
        public string BusinessAddressStreet { get; set; } = "";
        public string BusinessAddressPostalCode { get; set; } = "";
        public string BusinessAddressCity { get; set; } = "";
        public string BusinessAddressCountry { get; set; } = "";
        public DateTime Birthday { get; set; } = new DateTime(4501, 1, 1);
        public string Department { get; set; } = "";
        public string WebPage { get; set; } = "";
        public string BusinessHomePage { get { return WebPage; } set { WebPage = value; } }
        public string Email1Address { get; set; } = "";
        public string Email2Address { get; set; } = "";
        public string Email3Address { get; set; } = "";
        public string BusinessTelephoneNumber { get; set; } = "";
        public string HomeTelephoneNumber { get; set; } = "";
        public string Home2TelephoneNumber { get; set; } = "";
        public string AssistantName { get; set; } = "";
        public string AssistantTelephoneNumber { get; set; } = "";
        public string BusinessFaxNumber { get; set; } = "";
        public string HomeFaxNumber { get; set; } = "";
        public string MobileTelephoneNumber { get; set; } = "";
        public string CompanyMainTelephoneNumber { get; set; } = "";
        public string CompanyName { get; set; } = "";
        public rdoGender Gender { get; set; }
    }
}
