// Stand-in for the PC/SC wrapper pcsc-sharp (PCSC, PCSC.Iso7816; not served by any registry here).
// No PC/SC service and no card reader exist on this machine: the stand-in shows one reader that
// holds one RKSV signature card (GT OS 5.3 by its ATR). The card answers the APDUs 023's APDUMaster
// sends: SELECT, READ BINARY of its certificate, GET DATA (serial, OS version), VERIFY of the PIN
// 123456 (format-2 block), MSE and PSO COMPUTE DIGITAL SIGNATURE of a SHA-256 hash. It signs with an
// EC P-256 key (ES256, raw r||s) that it makes in memory, under a self-signed certificate.
using System;
using System.Linq;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace PCSC
{
    public enum SCardScope { User = 0, Terminal = 1, System = 2 }
    public enum SCardShareMode { Exclusive = 1, Shared = 2, Direct = 3 }
    [Flags]
    public enum SCardProtocol { Unset = 0, T0 = 1, T1 = 2, Raw = 4, T15 = 8, Any = T0 | T1 }
    public enum SCardReaderDisposition { Leave = 0, Reset = 1, Unpower = 2, Eject = 3 }
    public enum SCardError { Success = 0, InvalidHandle = unchecked((int)0x80100003), NotTransacted = unchecked((int)0x80100016), NoReadersAvailable = unchecked((int)0x8010002E), NoService = unchecked((int)0x8010001D), InvalidContext = unchecked((int)0x80100002), UnknownReader = unchecked((int)0x80100009) }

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
                case SCardError.UnknownReader: return "The specified reader name is not recognized. (SCARD_E_UNKNOWN_READER)";
                default: return "PC/SC error 0x" + ((int)error).ToString("X8");
            }
        }
    }

    public static class SCardPCI
    {
        public static IntPtr GetPci(SCardProtocol protocol)
        {
            if (protocol == SCardProtocol.Unset) throw new PCSCException(SCardError.InvalidHandle);
            // The protocol number itself is returned as the pointer, while the library returns the
            // address of the PC/SC protocol control structure; Transmit in this stub never reads
            // it.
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

        /// <summary>
        /// Establish never fails and ignores the scope, unlike the library, which calls
        /// SCardEstablishContext and throws a PCSCException when that fails.
        /// </summary>
        public void Establish(SCardScope scope) { IsValid = true; }

        void Check()
        {
            if (!IsValid) throw new PCSCException(SCardError.InvalidContext);
        }

        public string[] GetReaders()
        {
            Check();
            // This is always the one fixed reader, while the library lists the readers PC/SC knows
            // and fails when there are none.
            return new[] { Card.ReaderName };
        }

        public SCardReaderState GetReaderStatus(string readerName)
        {
            Check();
            if (readerName != Card.ReaderName) throw new PCSCException(SCardError.UnknownReader);
            return new SCardReaderState { ReaderName = readerName, Atr = Card.Atr };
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
            if (CurrentContext == null || !CurrentContext.IsValid) return SCardError.InvalidContext;
            if (readerName != Card.ReaderName) return SCardError.UnknownReader;
            IsConnected = true;
            // The share mode and preferred protocol are ignored and T1 is always active, unlike
            // the library, which takes the protocol the reader negotiates.
            ActiveProtocol = SCardProtocol.T1;
            return SCardError.Success;
        }

        public SCardError Disconnect(SCardReaderDisposition disposition)
        {
            if (!IsConnected) return SCardError.InvalidHandle;
            IsConnected = false;
            if (disposition != SCardReaderDisposition.Leave) Card.Reset();
            return SCardError.Success;
        }

        // The reply (data and status word) replaces receiveBuffer, sized to its length.
        public SCardError Transmit(IntPtr sendPci, byte[] sendBuffer, ref byte[] receiveBuffer)
        {
            if (!IsConnected) return SCardError.InvalidHandle;
            receiveBuffer = Card.Process(sendBuffer);
            return SCardError.Success;
        }

        public void Dispose() { }
    }

    /// <summary>
    /// The one signature card in the one reader. Its state (selected file, PIN verified) lasts
    /// across connections, as a card left powered does.
    /// </summary>
    static class Card
    {
        public const string ReaderName = "Stand-in Smart Card Reader 0";
        public static readonly byte[] Atr = { 0x3B, 0xD2, 0x18, 0x00, 0x81, 0x31, 0xFE, 0x58, 0xC9, 0x03, 0x16, 0x41 };
        const string Pin = "123456";
        static readonly byte[] Serial;
        static readonly ECPrivateKeyParameters Key;
        static readonly byte[] Certificate;
        static bool certificateSelected, pinVerified;

        /// <summary>
        /// The key, serial and certificate are made anew in each process, so what was read or
        /// signed on one run does not match the next, unlike a real card.
        /// </summary>
        static Card()
        {
            var random = new SecureRandom();
            var gen = new ECKeyPairGenerator();
            gen.Init(new ECKeyGenerationParameters(NistNamedCurves.GetOid("P-256"), random));
            AsymmetricCipherKeyPair pair = gen.GenerateKeyPair();
            Key = (ECPrivateKeyParameters)pair.Private;
            Serial = new byte[8];
            random.NextBytes(Serial);
            Serial[0] = (byte)(Serial[0] & 0x7F | 0x01);
            var name = new X509Name("CN=RKSV Stand-in Signaturkarte, O=ZenlaVik, C=AT");
            var cert = new X509V3CertificateGenerator();
            cert.SetSerialNumber(new Org.BouncyCastle.Math.BigInteger(1, Serial));
            cert.SetIssuerDN(name);
            cert.SetSubjectDN(name);
            cert.SetNotBefore(DateTime.UtcNow.Date.AddDays(-1));
            cert.SetNotAfter(DateTime.UtcNow.Date.AddYears(5));
            cert.SetPublicKey(pair.Public);
            Certificate = cert.Generate(new Asn1SignatureFactory("SHA256WITHECDSA", Key, random)).GetEncoded();
        }

        public static void Reset() { certificateSelected = pinVerified = false; }

        static byte[] Sw(int sw, byte[] data = null)
        {
            return (data ?? new byte[0]).Concat(new[] { (byte)(sw >> 8), (byte)sw }).ToArray();
        }

        // Lc and data of a short (CLA INS P1 P2 Lc data) or extended (... 00 Lc1 Lc2 data) APDU.
        static byte[] Body(byte[] apdu)
        {
            if (apdu.Length <= 5) return new byte[0];
            if (apdu[4] == 0 && apdu.Length >= 7) return apdu.Skip(7).Take((apdu[5] << 8) | apdu[6]).ToArray();
            return apdu.Skip(5).Take(apdu[4]).ToArray();
        }

        public static byte[] Process(byte[] apdu)
        {
            if (apdu == null) throw new ArgumentNullException(nameof(apdu));
            if (apdu.Length < 4) return Sw(0x6700);
            byte[] body = Body(apdu);
            string id = string.Concat(body.Select(b => b.ToString("X2")));
            switch (apdu[1])
            {
                case 0xA4: // SELECT: the application and its folders, or the certificate file
                    if (id.EndsWith("C001") || id == "C000" || id == "C002") { certificateSelected = true; return Sw(0x9000); }
                    if (id == "A0000001184543" || id == "DF01" || id == "1FFF") { certificateSelected = false; return Sw(0x9000); }
                    return Sw(0x6A82);
                case 0xB0: // READ BINARY of the certificate at offset P1 P2, Le bytes (0 = 256)
                    if (!certificateSelected) return Sw(0x6986);
                    int offset = ((apdu[2] & 0x7F) << 8) | apdu[3];
                    int le = apdu.Length == 5 && apdu[4] != 0 ? apdu[4] : 256;
                    if (offset >= Certificate.Length) return Sw(0x6B00);
                    return Sw(0x9000, Certificate.Skip(offset).Take(le).ToArray());
                case 0xCA: // GET DATA: 0181 the card serial, 0182 the OS version
                    if (apdu[2] == 0x01 && apdu[3] == 0x81) return Sw(0x9000, Serial);
                    if (apdu[2] == 0x01 && apdu[3] == 0x82) return Sw(0x9000, new byte[] { 0xC9, 0x03 });
                    return Sw(0x6A88);
                case 0x20: // VERIFY: the PIN as format-2 block 26 12 34 56 FF FF FF FF
                    pinVerified = id == "2" + Pin.Length + Pin + "FFFFFFFF";
                    return Sw(pinVerified ? 0x9000 : 0x63C2);
                case 0x22: // MANAGE SECURITY ENVIRONMENT: the card has one key
                    return Sw(0x9000);
                case 0x2A: // PSO COMPUTE DIGITAL SIGNATURE of a 32-byte hash: r || s, 32 bytes each
                    if (apdu[2] != 0x9E || apdu[3] != 0x9A) return Sw(0x6A86);
                    if (!pinVerified) return Sw(0x6982);
                    if (body.Length != 32) return Sw(0x6700);
                    var signer = new ECDsaSigner(new HMacDsaKCalculator(new Sha256Digest()));
                    signer.Init(true, Key);
                    Org.BouncyCastle.Math.BigInteger[] rs = signer.GenerateSignature(body);
                    return Sw(0x9000, rs.SelectMany(v => v.ToByteArrayUnsigned().Reverse().Concat(new byte[32]).Take(32).Reverse()).ToArray());
                default:
                    return Sw(0x6D00);
            }
        }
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
            // Extended cases are written like short ones, with a one-byte Lc and no Le, while the
            // library writes multi-byte lengths for extended APDUs.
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

        /// <summary>
        /// releaseContextOnDispose is ignored and Dispose does nothing here, while the library
        /// releases the context on Dispose when this flag is set.
        /// </summary>
        public IsoReader(SCardContext context, string readerName, SCardShareMode mode, SCardProtocol protocol, bool releaseContextOnDispose)
        {
            reader = new SCardReader(context);
            SCardError err = reader.Connect(readerName, mode, protocol);
            if (err != SCardError.Success) throw new PCSCException(err);
        }

        public Response Transmit(CommandApdu command)
        {
            byte[] rec = new byte[258];
            // Replies are passed on as they come, with no GET RESPONSE after 61xx and no resend
            // after 6Cxx, which the library's IsoReader does.
            SCardError err = reader.Transmit(SCardPCI.GetPci(ActiveProtocol), command.ToArray(), ref rec);
            if (err != SCardError.Success) throw new PCSCException(err);
            return new Response(rec);
        }

        public SCardError Disconnect(SCardReaderDisposition disposition) { return reader.Disconnect(disposition); }

        public void Dispose() { reader.Dispose(); }
    }

    static class ArrayExt
    {
        public static byte[] Take(this byte[] a, int n) { byte[] r = new byte[n]; Array.Copy(a, r, n); return r; }
    }
}
