// Stand-in for the PC/SC wrapper pcsc-sharp (PCSC, PCSC.Iso7816; not served by any registry here).
// No PC/SC service and no card reader exist on this machine: establishing a context fails with
// SCardError.NoService as PC/SC does, so every card operation of the callers fails the real way.
using System;

namespace PCSC
{
    public enum SCardScope { User = 0, Terminal = 1, System = 2 }
    public enum SCardShareMode { Exclusive = 1, Shared = 2, Direct = 3 }
    [Flags]
    public enum SCardProtocol { Unset = 0, T0 = 1, T1 = 2, Raw = 4, T15 = 8, Any = T0 | T1 }
    public enum SCardReaderDisposition { Leave = 0, Reset = 1, Unpower = 2, Eject = 3 }
    public enum SCardError { Success = 0, InvalidHandle = unchecked((int)0x80100003), NotTransacted = unchecked((int)0x80100016), NoReadersAvailable = unchecked((int)0x8010002E), NoService = unchecked((int)0x8010001D), InvalidContext = unchecked((int)0x80100002) }

    public class PCSCException : Exception
    {
        public SCardError SCardError { get; }
        public PCSCException(SCardError error) : base(SCardHelper.StringifyError(error)) { SCardError = error; }
    }

    public static class SCardHelper
    {
        public static string StringifyError(SCardError error)
        {
            switch (error)
            {
                case SCardError.Success: return "No error. (SCARD_S_SUCCESS)";
                case SCardError.NoService: return "The Smart card resource manager is not running. (SCARD_E_NO_SERVICE)";
                case SCardError.NoReadersAvailable: return "Cannot find a smart card reader. (SCARD_E_NO_READERS_AVAILABLE)";
                case SCardError.InvalidContext: return "Invalid context handle. (SCARD_E_INVALID_CONTEXT)";
                case SCardError.InvalidHandle: return "Invalid handle. (SCARD_E_INVALID_HANDLE)";
                default: return "PC/SC error 0x" + ((int)error).ToString("X8");
            }
        }
    }

    public static class SCardPCI
    {
        public static IntPtr GetPci(SCardProtocol protocol)
        {
            if (protocol == SCardProtocol.Unset) throw new PCSCException(SCardError.InvalidHandle);
            return new IntPtr((int)protocol);
        }
    }

    public class SCardReaderState
    {
        public string ReaderName { get; set; }
        public byte[] Atr { get; set; }
    }

    public class SCardContext : IDisposable
    {
        public bool IsValid { get; private set; }

        // No resource manager runs here: the call fails as SCardEstablishContext does without one.
        public void Establish(SCardScope scope)
        {
            IsValid = false;
            throw new PCSCException(SCardError.NoService);
        }

        void Check()
        {
            if (!IsValid) throw new PCSCException(SCardError.InvalidContext);
        }

        public string[] GetReaders()
        {
            Check();
            throw new PCSCException(SCardError.NoReadersAvailable);
        }

        public SCardReaderState GetReaderStatus(string readerName)
        {
            Check();
            throw new PCSCException(SCardError.NoReadersAvailable);
        }

        public void Release() { IsValid = false; }
        public void Dispose() { Release(); }
    }

    public class SCardReader : IDisposable
    {
        public SCardContext CurrentContext { get; }
        public SCardProtocol ActiveProtocol { get; private set; }
        public bool IsConnected { get; private set; }

        public SCardReader(SCardContext context) { CurrentContext = context; }

        public SCardError Connect(string readerName, SCardShareMode mode, SCardProtocol preferredProtocol)
        {
            return CurrentContext != null && CurrentContext.IsValid ? SCardError.NoReadersAvailable : SCardError.InvalidContext;
        }

        public SCardError Disconnect(SCardReaderDisposition disposition)
        {
            return IsConnected ? SCardError.Success : SCardError.InvalidHandle;
        }

        public SCardError Transmit(IntPtr sendPci, byte[] sendBuffer, ref byte[] receiveBuffer)
        {
            return IsConnected ? SCardError.NotTransacted : SCardError.InvalidHandle;
        }

        public void Dispose() { }
    }
}

namespace PCSC.Iso7816
{
    public enum IsoCase { Case1, Case2Short, Case3Short, Case4Short, Case2Extended, Case3Extended, Case4Extended }

    public enum InstructionCode : byte
    {
        EraseBinary = 0x0E, Verify = 0x20, ManageChannel = 0x70, ExternalAuthenticate = 0x82, GetChallenge = 0x84,
        InternalAuthenticateObsolete = 0x86, InternalAuthenticate = 0x88, SelectFile = 0xA4, ReadBinary = 0xB0, ReadRecord = 0xB2,
        GetResponse = 0xC0, Envelope = 0xC2, GetData = 0xCA, WriteBinary = 0xD0, WriteRecord = 0xD2, UpdateBinary = 0xD6,
        PutData = 0xDA, UpdateData = 0xDC, AppendRecord = 0xE2
    }

    public class CommandApdu
    {
        public IsoCase Case { get; }
        public SCardProtocol Protocol { get; }
        public byte CLA { get; set; }
        public byte INS { get; set; }
        public byte P1 { get; set; }
        public byte P2 { get; set; }
        public int Le { get; set; }
        public byte[] Data { get; set; }

        public CommandApdu(IsoCase isoCase, SCardProtocol protocol) { Case = isoCase; Protocol = protocol; }

        public byte[] ToArray()
        {
            var b = new System.Collections.Generic.List<byte> { CLA, INS, P1, P2 };
            if (Data != null && Data.Length > 0) { b.Add((byte)Data.Length); b.AddRange(Data); }
            if (Case == IsoCase.Case2Short || Case == IsoCase.Case4Short) b.Add((byte)Le);
            return b.ToArray();
        }
    }

    public class Response
    {
        readonly byte[] data;
        public byte SW1 { get; }
        public byte SW2 { get; }
        public int StatusWord { get { return (SW1 << 8) | SW2; } }
        public Response(byte[] raw)
        {
            data = raw.Length > 2 ? raw.Take(raw.Length - 2) : new byte[0];
            SW1 = raw[raw.Length - 2];
            SW2 = raw[raw.Length - 1];
        }
        public bool HasData { get { return data.Length > 0; } }
        public byte[] GetData() { return data; }
    }

    public class IsoReader : IDisposable
    {
        readonly SCardReader reader;
        public SCardProtocol ActiveProtocol { get { return reader.ActiveProtocol; } }

        public IsoReader(SCardContext context, string readerName, SCardShareMode mode, SCardProtocol protocol, bool releaseContextOnDispose)
        {
            reader = new SCardReader(context);
            SCardError err = reader.Connect(readerName, mode, protocol);
            if (err != SCardError.Success) throw new PCSCException(err);
        }

        public Response Transmit(CommandApdu command)
        {
            byte[] rec = new byte[258];
            SCardError err = reader.Transmit(SCardPCI.GetPci(ActiveProtocol), command.ToArray(), ref rec);
            if (err != SCardError.Success) throw new PCSCException(err);
            return new Response(rec);
        }

        public void Dispose() { reader.Dispose(); }
    }

    static class ArrayExt
    {
        public static byte[] Take(this byte[] a, int n) { byte[] r = new byte[n]; Array.Copy(a, r, n); return r; }
    }
}
