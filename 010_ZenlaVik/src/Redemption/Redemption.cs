/*
 * Declares COM interop types for a MAPI library: two interfaces whose bodiless members are marked
 * InternalCall, so each call is marshaled to the underlying COM object, plus enums of numeric
 * codes that cross that boundary. Every type carries TypeIdentifier, so the runtime treats it as
 * equivalent to a same-identity type embedded in another assembly. The Guid values and the
 * scope-and-name pairs are those identity keys. An IRDOItems collection hands out RDOMail objects
 * through Add or Find, and each mail exposes string, date and size properties, Attachments and
 * Delete.
 */
namespace Redemption {
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Members take implicit values, so BMR_EQZ is 0 and BMR_NEZ is 1; these integers are what
    /// crosses to COM, so inserting or reordering members would change the meaning of stored or
    /// passed values.
    /// </summary>
    [Guid("ED5A57F4-8555-446D-AAA1-56797BDF0BE4")]
    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.BitmaskBMR")]
    public enum BitmaskBMR {
        
        BMR_EQZ,
        
        BMR_NEZ,
    }

    /// <summary>
    /// Because it extends IEnumerable, a foreach over an instance asks the COM object for its
    /// enumerator and walks whatever that enumerator yields.
    /// </summary>
    [Guid("F8408EB8-6B65-4704-810C-29795E67C0DD")]
    [DefaultMember("_Item")]
    [TypeIdentifier]
    [ComImport()]
    public interface IRDOItems : IEnumerable {
        
        /// <summary>
        /// Type is marshaled as a VARIANT; when a caller omits it, Type.Missing is passed, so the
        /// COM side receives a missing argument rather than a null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        RDOMail Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object Type);
        
        [DispId(13)]
        MAPITable MAPITable {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(13)]
            get;
        }
        
        /// <summary>
        /// Filter is passed as a BSTR, and each DispId in this interface must match the id the COM
        /// object reports for late-bound callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743822)]
        RDOMail Find([In, MarshalAs(UnmanagedType.BStr)] string Filter);
    }
    
    /// <summary>
    /// DefaultMember and DispId 0 both point at Subject, the COM default property, so late-bound
    /// access that names no member reads or writes the subject.
    /// </summary>
    [Guid("D85047E0-7767-4D48-86B6-28BDB5728ABB")]
    [DefaultMember("Subject")]
    [TypeIdentifier]
    [ComImport()]
    public interface IRDOMail : _MAPIProp {
        
        [DispId(201)]
        string EntryID {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(201)]
            get;
        }
        
        [DispId(0)]
        string Subject {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(11)]
        string Body {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(12)]
        int BodyFormat {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }
        
        [DispId(14)]
        string CC {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(26)]
        string HTMLBody {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(50)]
        string SenderEmailAddress {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// DateTime is converted to and from the COM DATE type in both directions, and that type
        /// carries no time zone.
        /// </summary>
        [DispId(57)]
        DateTime SentOn {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so assigning Size does not compile.
        /// </summary>
        [DispId(62)]
        int Size {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
        }
        
        [DispId(64)]
        string To {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(69)]
        string RTFBody {
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(73)]
        RDOAttachments Attachments {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            get;
        }
        
        /// <summary>
        /// DeleteFlags is an optional VARIANT; omitting it passes Type.Missing instead of a flag
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        void Delete([In, Optional, MarshalAs(UnmanagedType.Struct)] object DeleteFlags);
    }

    /// <summary>
    /// RES_AND takes the implicit 0 while every other member is explicit and declared out of
    /// numeric order, for example RES_OR is 1 and RES_BITMASK is 6, so declaration order says
    /// nothing about the value.
    /// </summary>
    [Guid("D73D6E97-1BA2-41A7-9476-879F7DB808C0")]
    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.RestrictionKind")]
    public enum RestrictionKind {
        
        RES_AND,
        
        RES_BITMASK = 6,
        
        RES_COMPAREPROPS = 5,
        
        RES_CONTENT = 3,
        
        RES_EXIST = 8,
        
        RES_NOT = 2,
        
        RES_OR = 1,
        
        RES_PROPERTY = 4,
        
        RES_SIZE = 7,
        
        RES_SUBRESTRICTION = 9,
        
        RES_COMMENT = 10,
        
        RES_COUNT = 11,
    }
    
    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoAttachmentType")]
    public enum rdoAttachmentType {
        
        olByValue = 1,
        
        olByReference = 4,
        
        olEmbeddedItem = 5,
        
        olOLE = 6,
        
        olOneDrive = 7,
        
        /// <summary>
        /// Shares 7 with olOneDrive, so either name matches the same attachment value, and
        /// converting 7 back to a name yields only one of the two.
        /// </summary>
        olByWebReference = 7,
    }
    
    /// <summary>
    /// Values are not contiguous: 7, 8, 14, 15, 17, 24, 26 and 27 have no member, and three members
    /// sit above 9000. Casting an arbitrary integer can therefore give an undefined member, which
    /// Enum.IsDefined can check.
    /// </summary>
    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.rdoDefaultFolders")]
    [Guid("0710311C-A3F3-4CF1-9407-87439D38C544")]
    public enum rdoDefaultFolders {
        
        olFolderDeletedItems = 3,
        
        olFolderOutbox = 4,
        
        olFolderSentMail = 5,
        
        olFolderInbox = 6,
        
        olFolderCalendar = 9,
        
        olFolderContacts = 10,
        
        olFolderJournal = 11,
        
        olFolderNotes = 12,
        
        olFolderTasks = 13,
        
        olFolderDrafts = 16,
        
        olPublicFoldersAllPublicFolders = 18,
        
        olFolderConflicts = 19,
        
        olFolderSyncIssues = 20,
        
        olFolderLocalFailures = 21,
        
        olFolderServerFailures = 22,
        
        olFolderJunk = 23,
        
        olFolderRssSubscriptions = 25,
        
        olFolderToDo = 28,
        
        olFolderManagedEmail = 29,
        
        olPublicFoldersFavorites = 9029,
        
        /// <summary>
        /// Declared after olPublicFoldersFavorites although its value of 30 is far smaller, so the
        /// listing is not sorted by value.
        /// </summary>
        olFolderSuggestedContacts = 30,
        
        olFolderArchive = 9031,
        
        olFolderAllItemsSearch = 9032,
    }
    
    /// <summary>
    /// Implicit numbering gives dfSoftDelete 0, dfMoveToDeletedItems 1 and dfHardDelete 2.
    /// </summary>
    [Guid("6256FFC9-99C6-44CB-86CE-FD6DC182C222")]
    [TypeIdentifier("2d5e2d34-bed5-4b9f-9793-a31e26e6806e", "Redemption.redDeleteFlags")]
    public enum redDeleteFlags {
        
        dfSoftDelete,
        
        dfMoveToDeletedItems,
        
        dfHardDelete,
    }
}
