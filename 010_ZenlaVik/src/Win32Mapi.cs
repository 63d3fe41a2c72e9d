/*
 * Calls Simple MAPI through P/Invoke. MapiNative holds the marshalled message layouts and the
 * three entry points, and its Send packs recipients and attachments into unmanaged arrays, calls
 * MAPISendMail and frees the arrays again. Mapi keeps a session handle from Logon and collects
 * recipients and file paths until Send uses them once and clears them. Logoff then releases the
 * session. MapiMailMessage skips the logon, passes a zero session and addresses each recipient by
 * prefixing SMTP: to the given text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Win32Mapi
{
    // Simple MAPI (MAPI32.dll): sends a mail through the system's default mail client.
    internal static class MapiNative
    {
        /// <summary>
        /// MAPI_LOGON_UI and MAPI_DIALOG are bit flags combined with |, while MAPI_TO and MAPI_CC
        /// are recipient classes and are not combined.
        /// </summary>
        public const int MAPI_LOGON_UI = 0x1, MAPI_DIALOG = 0x8, SUCCESS_SUCCESS = 0, MAPI_TO = 1, MAPI_CC = 2;

        /// <summary>
        /// This is a class rather than a struct, so it is passed to MAPISendMail as a pointer. Its
        /// field order and field types must match the native message layout exactly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class MapiMessage
        {
            public int reserved; public string subject; public string noteText; public string messageType; public string dateReceived; public string conversationID;
            public int flags; public IntPtr originator; public int recipCount; public IntPtr recips; public int fileCount; public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MapiRecipDesc
        {
            /// <summary>
            /// Strings are marshalled as ANSI char pointers, so characters outside the system code
            /// page do not survive the conversion.
            /// </summary>
            public int reserved; public int recipClass; public string name; public string address; public int eIDSize; public IntPtr entryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MapiFileDesc
        {
            public int reserved; public int flags; public int position; public string path; public string name; public IntPtr type;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        public static extern int MAPILogon(IntPtr hwnd, string profileName, string password, int flags, int reserved, ref IntPtr session);
        [DllImport("MAPI32.DLL")]
        public static extern int MAPILogoff(IntPtr session, IntPtr hwnd, int flags, int reserved);
        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        public static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        /// <summary>
        /// Copies the items into one unmanaged block, placing item i at offset i times the
        /// marshalled size. With a size of 24, three items take 72 bytes and the third starts at
        /// 48. An empty list gives IntPtr.Zero, which the message carries as a null pointer. The
        /// caller owns the block and must release it with Free.
        /// </summary>
        static IntPtr Block<T>(IList<T> items)
        {
            if (items.Count == 0)
                return IntPtr.Zero;
            int size = Marshal.SizeOf(typeof(T));
            IntPtr p = Marshal.AllocHGlobal(size * items.Count);
            for (int i = 0; i < items.Count; i++)
                Marshal.StructureToPtr(items[i], new IntPtr(p.ToInt64() + i * size), false);
            return p;
        }

        /// <summary>
        /// DestroyStructure releases the strings that StructureToPtr allocated for each item before
        /// the block itself is freed. The count must match the number of items that Block wrote.
        /// </summary>
        static void Free<T>(IntPtr p, int count)
        {
            if (p == IntPtr.Zero)
                return;
            int size = Marshal.SizeOf(typeof(T));
            for (int i = 0; i < count; i++)
                Marshal.DestroyStructure(new IntPtr(p.ToInt64() + i * size), typeof(T));
            Marshal.FreeHGlobal(p);
        }

        // True when the mail went out (or the client's dialog took it).
        public static bool Send(IntPtr session, string subject, string body, List<MapiRecipDesc> recips, List<string> files, bool dialog)
        {
            // A position of -1 lets the client place the attachment itself. The display name is
            // the file name without its folder.
            List<MapiFileDesc> fd = files.ConvertAll(f => new MapiFileDesc { position = -1, path = f, name = System.IO.Path.GetFileName(f) });
            // recipCount and fileCount must equal the number of entries in each block, because
            // MAPI reads exactly that many.
            MapiMessage msg = new MapiMessage { subject = subject, noteText = body, recipCount = recips.Count, recips = Block(recips), fileCount = fd.Count, files = Block(fd) };
            try
            {
                // MAPI_LOGON_UI is always set, which lets the client prompt for a logon. When
                // dialog is true, MAPI_DIALOG is added so the user sees the message before it
                // goes. Only SUCCESS_SUCCESS counts as success.
                return MAPISendMail(session, IntPtr.Zero, msg, dialog ? MAPI_DIALOG | MAPI_LOGON_UI : MAPI_LOGON_UI, 0) == SUCCESS_SUCCESS;
            }
            finally
            {
                // The finally block frees both blocks even when the call throws.
                Free<MapiRecipDesc>(msg.recips, recips.Count);
                Free<MapiFileDesc>(msg.files, fd.Count);
            }
        }
    }

    // A Simple MAPI session: log on, collect recipients and attachments, send, log off.
    public class Mapi
    {
        /// <summary>
        /// Zero until a Logon succeeds, and zero again after Logoff. Send passes it on as it is.
        /// </summary>
        private IntPtr session = IntPtr.Zero;
        private readonly List<MapiNative.MapiRecipDesc> recips = new List<MapiNative.MapiRecipDesc>();
        private readonly List<string> files = new List<string>();

        public bool Logon(IntPtr hwnd)
        {
            session = IntPtr.Zero;
            // A null profile and password together with MAPI_LOGON_UI let the client pick the
            // profile and ask for details when it needs them.
            return MapiNative.MAPILogon(hwnd, null, null, MapiNative.MAPI_LOGON_UI, 0, ref session) == MapiNative.SUCCESS_SUCCESS;
        }

        public void AddRecip(string name, string address, bool cc)
        {
            recips.Add(new MapiNative.MapiRecipDesc { recipClass = cc ? MapiNative.MAPI_CC : MapiNative.MAPI_TO, name = name, address = address });
        }

        public void Attach(string path)
        {
            files.Add(path);
        }

        public bool Send(string subject, string body, bool dialog)
        {
            bool ok = MapiNative.Send(session, subject, body, recips, files, dialog);
            // Recipients and attachments are cleared whether or not sending worked, so a retry has
            // to add them again.
            recips.Clear();
            files.Clear();
            return ok;
        }

        public void Logoff()
        {
            if (session != IntPtr.Zero)
                MapiNative.MAPILogoff(session, IntPtr.Zero, 0, 0);
            // The handle is cleared even when no logoff ran, so a second Logoff does nothing.
            session = IntPtr.Zero;
        }
    }

    // A mail sent without a session of its own (the client logs on itself).
    public class MapiMailMessage
    {
        private readonly string subject, body;
        private readonly List<string> files = new List<string>();

        public MapiMailMessage(string subject, string body)
        {
            this.subject = subject;
            this.body = body;
        }

        /// <summary>
        /// Holds plain addresses, and Send turns each one into a To recipient.
        /// </summary>
        public List<string> Recipients { get; } = new List<string>();

        public void AddAttachment(string path)
        {
            files.Add(path);
        }

        public bool ShowDialog() { return Send(true); }
        public bool SendMail() { return Send(false); }

        private bool Send(bool dialog)
        {
            // The text serves as the display name and, with the SMTP: prefix, as the address. For
            // example, "x" becomes the address "SMTP:x".
            List<MapiNative.MapiRecipDesc> r = Recipients.ConvertAll(a => new MapiNative.MapiRecipDesc { recipClass = MapiNative.MAPI_TO, name = a, address = "SMTP:" + a });
            // A zero session makes the client log on by itself, under the MAPI_LOGON_UI flag that
            // MapiNative.Send always sets.
            return MapiNative.Send(IntPtr.Zero, subject, body, r, files, dialog);
        }
    }
}
