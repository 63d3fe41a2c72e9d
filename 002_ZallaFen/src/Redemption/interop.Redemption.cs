/*
 * Declares COM interfaces that .NET code calls into an external MAPI library. Each interface is
 * tied to its COM type by its Guid. TypeIdentifier marks them as embedded, type-equivalent interop
 * types. DispId values are the dispatch numbers the COM object expects, so they must match the
 * library exactly. MarshalAs(UnmanagedType.Struct) passes arguments and results as VARIANTs.
 */
namespace Redemption
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    using System.Reflection;


    /// <summary>
    /// Only two members are declared, with dispatch IDs 1 and 4. The gap matters: IDs are fixed
    /// numbers, not positions.
    /// </summary>
    [ComImport, Guid("D45B0772-5801-4E61-9CBA-84120557A4D7"), TypeIdentifier]
    public interface IMAPIUtils
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object HrGetOneProp([MarshalAs(UnmanagedType.IUnknown), In] object MAPIProp, [In] int PropTag);
        /// <summary>
        /// Both arguments are optional, and 0 is sent when a caller omits them.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeliverNow([Optional, DefaultParameterValue(0), In] int Flags, [Optional, DefaultParameterValue(0), In] int ParentWndHandle);
    }

    /// <summary>
    /// The indexer takes a VARIANT property tag and reads or writes the attachment property it
    /// names.
    /// </summary>
    [ComImport, Guid("5C3D4791-B887-490E-8253-CCC0BC7E15C9"), TypeIdentifier]
    public interface IRDOAttachment : _MAPIProp
    {
        /// <summary>
        /// IndexerName exposes the indexer as "Fields" to languages without indexer syntax, under
        /// dispatch ID 3.
        /// </summary>
        [IndexerName("Fields")]
        [DispId(3)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object PropTag]
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    /// <summary>
    /// Inheriting IEnumerable lets callers iterate the attachments with foreach. DefaultMember
    /// names "_Item" as the late-bound default member.
    /// </summary>
    [ComImport, DefaultMember("_Item"), Guid("9ED8DA28-908D-4DA3-B7AC-8DF8587A9DD0"), TypeIdentifier]
    public interface IRDOAttachments : IEnumerable
    {
        [DispId(80)]
        int Count
        {
            [DispId(80)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Only Source is required; Type, Position and DisplayName may be left out as optional
        /// VARIANTs.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RDOAttachment Add([In, MarshalAs(UnmanagedType.Struct)] object Source, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Type, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Position, [Optional, In, MarshalAs(UnmanagedType.Struct)] object DisplayName);
    }

    [ComImport, DefaultMember("_Item"), Guid("3765DFB0-1F1A-420D-8E8D-7A4671CB8B5B"), TypeIdentifier]
    public interface IRDOFolderFields : IEnumerable
    {
        [DispId(0x60010003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RDOFolderField Add([MarshalAs(UnmanagedType.BStr), In] string Name, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Type, [Optional, In, MarshalAs(UnmanagedType.Struct)] object GUID, [Optional, In, MarshalAs(UnmanagedType.Struct)] object DisplayFormat);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60010005)]
        void Save();
        /// <summary>
        /// Looks a folder field up by its name, passed as a BSTR.
        /// </summary>
        [DispId(0xc9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RDOFolderField Find([MarshalAs(UnmanagedType.BStr), In] string Name);
    }

    [ComImport, DefaultMember("_Item"), Guid("F8408EB8-6B65-4704-810C-29795E67C0DD"), TypeIdentifier]
    public interface IRDOItems : IEnumerable
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Type is optional; when it is left out, the COM object decides what kind of item to
        /// create.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RDOMail Add([Optional, In, MarshalAs(UnmanagedType.Struct)] object Type);
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RDOMail Item([In, MarshalAs(UnmanagedType.Struct)] object Index);
        /// <summary>
        /// Filter is passed as a BSTR string to the COM object, which does the matching.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6001000E)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RDOMail Find([MarshalAs(UnmanagedType.BStr), In] string Filter);
    }
}
