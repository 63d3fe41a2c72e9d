/*
 * Drives PC/SC smart-card readers: it finds a reader by name, sends ISO 7816 APDUs, reads
 * certificate files, verifies PINs and has SHA-256 hashes signed on the card, with variants per
 * card OS family. Methods that take a reader name mostly go through ExecuteCommand(readerName,
 * ...), which calls Connect before every command and replaces m_Reader and m_Pci. Overloads
 * without a reader name reuse the current connection. The three-argument TransmitApduBytes strips
 * the status word and fails unless it is 9000; the two-argument one returns the raw reply and
 * fails only on a PC/SC error. Constructors write the PIN and identifiers into static fields, and
 * BouncyCastle checks signatures off-card.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;

using PCSC;

using NORNENIX;
using PCSC.Iso7816;

namespace NORNENIX
{
    /// <summary>
    /// Holds one live reader connection (m_Reader plus its protocol control information m_Pci),
    /// which Connect replaces and the transmit methods use. All instances share the static PIN and
    /// identifier fields.
    /// </summary>
    public class APDUMaster
    {
        /// <summary>
        /// Card OS families recognised by GetCardType (ATR prefixes) and GetCardOSVersion (GET DATA
        /// reply). Unknown is 0, so a default value means not recognised. SignData and VerifyPinGT
        /// pick their PIN command format from this value.
        /// </summary>
        public enum CardOSVersion { Unknown = 0, GT_OS_5_3, GT_OS_5_0, AT_OS_4_0, AT_OS_5_3, AT_OS_ACOS }

        /// <summary>
        /// Current reader, null until the first successful Connect. Before that, Disconnect returns
        /// false and the two-argument TransmitApduBytes throws.
        /// </summary>
        private SCardReader m_Reader = null;
        /// <summary>
        /// Protocol control block for m_Reader's active protocol. The three-argument
        /// TransmitApduBytes and GetCertificate(pin) treat IntPtr.Zero as not connected and return
        /// false without touching the card.
        /// </summary>
        private IntPtr m_Pci = IntPtr.Zero;        

        /// <summary>
        /// Static, so every constructor call overwrites these for all instances. The last
        /// APDUMaster built decides which PIN Sign, GetPublicCertificateBlop and
        /// GetPublicCertificateBlopATrust send.
        /// </summary>
        private static byte[] APPLICATION_ID;
        private static byte[] FILE_ID;
        private static byte[] TLV;
        /// <summary>
        /// Kept as a char array; the methods that use it turn it back into a string with new
        /// string(CardPIN) when building a VERIFY command.
        /// </summary>
        private static char[] CardPIN;
        private static byte[] Sha256Hash;

        /// <summary>
        /// Uses the built-in application ID, file ID, TLV, PIN and hash arrays; none of the values
        /// are checked.
        /// </summary>
        public APDUMaster()
        {
            Init(new byte[] { 0xA0, 0x00, 0x00, 0x01, 0x18, 0x45, 0x43 },
                 new byte[] { 0xC0, 0x02 },
                 new byte[] { 0x84, 0x01, 0x88, 0x80, 0x01, 0x44 },
                 new char[] { '1', '2', '3', '4', '5', '6' },
                 new byte[] { 0x00, 0x2A, 0x90, 0x81, 0x20, 0xE3, 0xB0, 0xC4, 0x42, 0x98, 0xFC, 0x1C, 0x14,
                                0x9A, 0xFB, 0xF4, 0xC8, 0x99, 0x6F, 0xB9, 0x24, 0x27, 0xAE, 0x41, 0xE4, 0x64,
                                0x9B, 0x93, 0x4C, 0xA4, 0x95, 0x99, 0x1B, 0x78, 0x52, 0xB8, 0x55 });
        }

        /// <summary>
        /// Uses the same built-in arrays as the parameterless constructor but takes the caller's
        /// PIN. A null cardPin throws NullReferenceException from ToCharArray before Init runs.
        /// </summary>
        public APDUMaster(string cardPin)
        {
            Init(new byte[] { 0xA0, 0x00, 0x00, 0x01, 0x18, 0x45, 0x43 },
                 new byte[] { 0xC0, 0x02 },
                 new byte[] { 0x84, 0x01, 0x88, 0x80, 0x01, 0x44 },
                 cardPin.ToCharArray(),
                 new byte[] { 0x00, 0x2A, 0x90, 0x81, 0x20, 0xE3, 0xB0, 0xC4, 0x42, 0x98, 0xFC, 0x1C, 0x14,
                                0x9A, 0xFB, 0xF4, 0xC8, 0x99, 0x6F, 0xB9, 0x24, 0x27, 0xAE, 0x41, 0xE4, 0x64,
                                0x9B, 0x93, 0x4C, 0xA4, 0x95, 0x99, 0x1B, 0x78, 0x52, 0xB8, 0x55 });
        }

        /// <summary>
        /// The parameter named Sha256Hash shadows the static field, so the caller's array, not a
        /// built-in one, reaches Init. Init stores the array reference as given.
        /// </summary>
        public APDUMaster(string cardPin, byte[] Sha256Hash)
        {
            Init(new byte[] { 0xA0, 0x00, 0x00, 0x01, 0x18, 0x45, 0x43 },
                 new byte[] { 0xC0, 0x02 },
                 new byte[] { 0x84, 0x01, 0x88, 0x80, 0x01, 0x44 },
                 cardPin.ToCharArray(),
                 Sha256Hash);
        }

        /// <summary>
        /// The caller supplies the application and file IDs; only the TLV falls back to the
        /// built-in array.
        /// </summary>
        public APDUMaster(byte[] Application_ID, byte[] File_ID, string Cardpin, byte[] Sha256Hash)
        {
            Init(Application_ID, File_ID, new byte[] { 0x84, 0x01, 0x88, 0x80, 0x01, 0x44 }, Cardpin.ToCharArray(), Sha256Hash);
        }

        /// <summary>
        /// Every value comes from the caller and is stored as given.
        /// </summary>
        public APDUMaster(byte[] Application_ID, byte[] File_ID, byte[] TLV, string Cardpin, byte[] Sha256Hash)
        {
            Init(Application_ID, File_ID, TLV, Cardpin.ToCharArray(), Sha256Hash);
        }

        /// <summary>
        /// Only writes the five static fields. No card I/O happens until Connect runs or a method
        /// calls it.
        /// </summary>
        private void Init(byte[] bApplication_ID, byte[] bFile_ID, byte[] bTLV, char[] cCardpin, byte[] bSha256Hash)
        {
            APDUMaster.APPLICATION_ID = bApplication_ID;
            APDUMaster.FILE_ID = bFile_ID;
            APDUMaster.TLV = bTLV;
            APDUMaster.CardPIN = cCardpin;
            APDUMaster.Sha256Hash = bSha256Hash;
        }

        /// <summary>
        /// Establishes a fresh system-scope PC/SC context, then takes the first reader whose name
        /// contains readernName ignoring case; for example, "card reader" matches "USB CARD READER
        /// 0". On a match, the new SCardReader owns that context and becomes m_Reader, and the old
        /// reader is disconnected only after the new connection and m_Pci are in place. Returns
        /// false when no name matches (m_Reader and m_Pci stay as they were) or when anything
        /// throws.
        /// </summary>
        public bool Connect(string readernName)
        {
            try
            {
                var context = new SCardContext();
                context.Establish(SCardScope.System);
                String[] readerNames = context.GetReaders();
                for (int i = 0; i < readerNames.Length; i++)
                {
                    // When several reader names contain the text, the first one listed by
                    // GetReaders is used.
                    if (readerNames[i].ToUpper().Contains(readernName.ToUpper()))
                    {
                        // Kept so the previous connection is closed after the new one succeeds,
                        // not before.
                        var previous = m_Reader;
                        m_Reader = new SCardReader(context);
                        m_Reader.Connect(readerNames[i], SCardShareMode.Shared,
                                              SCardProtocol.Any);
                        // m_Pci must follow the protocol the card actually negotiated, because
                        // every Transmit sends with it.
                        m_Pci = SCardPCI.GetPci(m_Reader.ActiveProtocol);
                        if (previous != null)
                        {
                            // Leave asks PC/SC to do nothing to the card, neither reset nor
                            // unpower it. The old reader's context is released here because that
                            // reader owned it.
                            previous.Disconnect(SCardReaderDisposition.Leave);
                            ((IDisposable)previous.CurrentContext).Dispose();
                        }
                        // The reader stays connected; later commands send on it until the next
                        // Connect.
                        return true;
                    }
                }
                // With no match, the context is released here because no reader took ownership of
                // it.
                context.Dispose();
                return false;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        
        /// <summary>
        /// Disconnects m_Reader with Leave, but neither releases its context nor clears m_Pci.
        /// Returns false if m_Reader is null or the call throws.
        /// </summary>
        public bool Disconnect()
        {
            try
            {                
                m_Reader.Disconnect(SCardReaderDisposition.Leave);

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
        
        /// <summary>
        /// Reconnects to readerName on every call, then sends one command through the
        /// three-argument TransmitApduBytes. On success, response holds the reply data without its
        /// two status bytes. On failure, response is overwritten with UTF-8 text: the status word
        /// from ToHexString when the card answered (a 6982 reply gives the four bytes of "6982"),
        /// or the PC/SC error or exception message. Callers must check the return value before
        /// treating response as card data.
        /// </summary>
        public bool ExecuteCommand(string readerName, byte[] command, out byte[] response)
        {
            try
            {                
                // If no reader matches, response is null rather than text.
                if (!Connect(readerName))
                {
                    response = null;
                    return false;
                }

                string retVal;
                if (!TransmitApduBytes(command, out response, out retVal))
                {
                    response = Encoding.UTF8.GetBytes(retVal);
                    return false;
                }
                
                return true;

            }
            catch (Exception e)
            {
                response = Encoding.UTF8.GetBytes(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends on the current connection without reconnecting, through the two-argument
        /// TransmitApduBytes. A true result therefore only means the bytes were exchanged: response
        /// still ends with the status word, whatever it is. When transmission fails, response
        /// becomes the UTF-8 bytes of an empty string, an empty array. An exception (for example,
        /// m_Reader still null) puts its message there instead.
        /// </summary>
        public bool ExecuteCommand(byte[] command, out byte[] response)
        {
            try
            {
                string retVal = "";
                if (!TransmitApduBytes(command, out response))
                {
                    response = Encoding.UTF8.GetBytes(retVal);
                    return false;
                }

                return true;

            }
            catch (Exception e)
            {
                response = Encoding.UTF8.GetBytes(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Selects two files, then reads the current file in chunks of up to 255 bytes with case 2
        /// READ BINARY commands, concatenating the data until the card answers with a status other
        /// than 9000. With onlyFirst set, only the first chunk is returned. Each chunk opens and
        /// disposes its own IsoReader, while the two selects go through ExecuteCommand and Connect,
        /// and their results are ignored.
        /// </summary>
        protected byte[] getBuffer(string readerName, bool onlyFirst)
        {
            byte[] response;

            // Both selects use P1 00 and P2 0C, which selects by file identifier and asks for no
            // response data. A failure only shows as text in response, which is discarded.
            ExecuteCommand(readerName, "00A4000C02DF01".ToByteArray(), out response);
            ExecuteCommand(readerName, "00A4000C02C000".ToByteArray(), out response);
            byte[] buf = null;
            using (var ms = new MemoryStream())
            {
                // Byte offset into the file. Its high byte goes to P1 and its low byte to P2:
                // after 255 bytes, P1 = 0x00 and P2 = 0xFF; after 510 bytes, P1 = 0x01 and P2 =
                // 0xFE.
                int offset = 0;
                byte INS = 0xb0;

                // Ends only on a status other than 9000 or, with onlyFirst set, after one chunk.
                while (true)
                {
                    Response apdu;
                    using (var isoReader = GetIsoReader(readerName))
                    {
                        apdu = sendCase2APDU(isoReader, 0x00, INS, (byte)(offset >> 8), (byte)offset, 0xFF);
                        // Leave asks PC/SC not to reset the card between chunks.
                        isoReader.Disconnect(SCardReaderDisposition.Leave);
                    }
                    // End of file or any error ends the loop; data already collected is kept and
                    // returned.
                    if (apdu.StatusWord != 0x9000)
                        break;
                    var fd = apdu.GetData();
                    ms.Write(fd, 0, fd.Length);
                    if (onlyFirst)
                    {
                        break;
                    }
                    // Advances by the real length, because the card may return fewer than 255
                    // bytes.
                    offset += fd.Length;
                }

                // ToArray copies the collected chunks out before the stream is disposed.
                buf = ms.ToArray();
            }

            return buf;
        }

        /// <summary>
        /// Connects, sends a GET DATA command (INS 0xCA) on the current connection and looks at the
        /// first two bytes of the raw reply, then disconnects m_Reader. A reply starting c901 gives
        /// GT_OS_5_0 and c903 gives GT_OS_5_3; anything else, or a failed transmission, gives
        /// Unknown. The Connect result is not checked. With no reader, the transmit throws inside
        /// ExecuteCommand and the result is Unknown.
        /// </summary>
        public CardOSVersion GetCardOSVersion(string readername)
        {            
            Connect(readername);

            CardOSVersion os = CardOSVersion.Unknown;
            byte[] command = null;
            byte[] response = null;
            string responseHex = String.Empty;
            command = ("00ca018202").ToByteArray();

            if (!ExecuteCommand(command, out response))
            {
                os = CardOSVersion.Unknown;
            }
            else
            {
                // The two-argument overload leaves the status word in the reply, but only its
                // first two bytes are compared. The comparison is case-sensitive against
                // lower-case text.
                responseHex = response.Take(2).ToArray().ToHexString();

                if (responseHex.Equals("c901"))
                {
                    os = CardOSVersion.GT_OS_5_0;
                }

                if (responseHex.Equals("c903"))
                {
                    os = CardOSVersion.GT_OS_5_3;
                }
            }
            
            // m_Reader and m_Pci stay assigned after this disconnect.
            Disconnect();
            return os;
        }       

        /// <summary>
        /// Identifies the card from its ATR by comparing upper-cased hex prefixes, after Connect
        /// and a reader status query. The first matching branch wins, and no match leaves Unknown.
        /// GetReaderStatus is given readerName as passed, not the full name Connect matched. Any
        /// exception, including a null m_Reader when no reader matched, yields Unknown.
        /// </summary>
        public CardOSVersion GetCardType(string readerName)
        {
            CardOSVersion os = CardOSVersion.Unknown;

            try
            {
               
                    Connect(readerName);
                    SCardReaderState state = m_Reader.CurrentContext.GetReaderStatus(readerName);

                    // ToUpper makes the prefix comparison independent of the letter case
                    // ToHexString produces.
                    string hex = state.Atr.ToHexString().ToUpper();
                    if (hex.StartsWith("3BDF18008131FE58803190") || hex.StartsWith("3BDF18008131FE588031B05202046405C903AC73B7B1D422"))
                    {
                        os = CardOSVersion.AT_OS_5_3;
                    }
                    else if (hex.StartsWith("3BDF96FF910131FE468031") || hex.StartsWith("3BDF18FF910131FE4680319"))
                    {
                        os = CardOSVersion.AT_OS_ACOS;
                    }
                    else if (hex.StartsWith("3BBF11008131FE45455041") || hex.StartsWith("3BBF11008131FE454D4341"))
                    {
                        os = CardOSVersion.AT_OS_4_0;
                    }
                    else if (hex.StartsWith("3BD218008131FE58C90114"))
                    {
                        os = CardOSVersion.GT_OS_5_0;
                    }
                    else if (hex.StartsWith("3BD218008131FE58C90316"))
                    {
                        os = CardOSVersion.GT_OS_5_3;
                    }

            }
            catch (Exception e)
            {
                os = CardOSVersion.Unknown;
            }

            return os;
        }

        /// <summary>
        /// Selects a file, sends nine READ BINARY commands, copies each reply into a 4096-byte
        /// buffer and parses the buffer as an X509 certificate, returning its DER bytes. Every
        /// command reconnects, and no reply is checked, so a failed read contributes its status
        /// text. Any exception returns null, including a parse failure or a null reply after a
        /// failed Connect.
        /// </summary>
        public byte[] GetCert(string readerName)
        {
            byte[] cert;
            try
            {
                byte[] buffer = new byte[4096];
                byte[] response;
                byte[] b0;
                byte[] b1;
                byte[] b2;
                byte[] b3;
                byte[] b4;
                byte[] b5;
                byte[] b6;
                byte[] b7;

                ExecuteCommand(readerName, "00a40804041160c001".ToByteArray(), out response);
                // Each call yields reply data with the status word stripped, after a fresh
                // reconnect.
                ExecuteCommand(readerName, ("00B0000000").ToByteArray(), out b0);
                ExecuteCommand(readerName, ("00B000FF00").ToByteArray(), out b1);
                ExecuteCommand(readerName, ("00B001FF00").ToByteArray(), out b2);
                ExecuteCommand(readerName, ("00B002FF00").ToByteArray(), out b3);
                ExecuteCommand(readerName, ("00B003FF00").ToByteArray(), out b4);
                ExecuteCommand(readerName, ("00B004FF00").ToByteArray(), out b5);
                ExecuteCommand(readerName, ("00B005FF00").ToByteArray(), out b6);
                ExecuteCommand(readerName, ("00B006FF00").ToByteArray(), out b7);
                ExecuteCommand(readerName, ("00B007FF00").ToByteArray(), out response);

                // Each reply lands at the file offset its command read from: P1P2 00FF is 255,
                // 01FF is 511, and so on up to 07FF at 2047. The buffer therefore mirrors the
                // file, and bytes after the last reply stay zero.
                Buffer.BlockCopy(b0, 0, buffer, 0, b0.Length);
                Buffer.BlockCopy(b1, 0, buffer, 255, b1.Length);
                Buffer.BlockCopy(b2, 0, buffer, 511, b2.Length);
                Buffer.BlockCopy(b3, 0, buffer, 767, b3.Length);
                Buffer.BlockCopy(b4, 0, buffer, 1023, b4.Length);
                Buffer.BlockCopy(b5, 0, buffer, 1279, b5.Length);
                Buffer.BlockCopy(b6, 0, buffer, 1535, b6.Length);
                Buffer.BlockCopy(b7, 0, buffer, 1791, b7.Length);
                Buffer.BlockCopy(response, 0, buffer, 2047, response.Length);

                // The whole 4096-byte buffer, trailing zeros included, is handed to the parser. A
                // parse failure lands in the catch and returns null.
                X509Certificate2 certificate = new X509Certificate2(buffer);                
                cert = certificate.RawData;

            }
            catch (Exception)
            {
                cert = null;
            }

            return cert;
        }

        /// <summary>
        /// Same read-and-parse as GetCert, but reaches the file through two selects by file ID, and
        /// its first read asks for 0xFF bytes. Any failure returns null.
        /// </summary>
        public byte[] GetCertAT53(string readerName)
        {
            byte[] cert;
            try
            {
                byte[] buffer = new byte[4096];
                byte[] response;
                byte[] b0;
                byte[] b1;
                byte[] b2;
                byte[] b3;
                byte[] b4;
                byte[] b5;
                byte[] b6;
                byte[] b7;

                ExecuteCommand(readerName, "00A4000C02DF01".ToByteArray(), out response);
                ExecuteCommand(readerName, "00A4000C02C000".ToByteArray(), out response);

                ExecuteCommand(readerName, ("00B00000FF").ToByteArray(), out b0);
                ExecuteCommand(readerName, ("00B000FF00").ToByteArray(), out b1);
                ExecuteCommand(readerName, ("00B001FF00").ToByteArray(), out b2);
                ExecuteCommand(readerName, ("00B002FF00").ToByteArray(), out b3);
                ExecuteCommand(readerName, ("00B003FF00").ToByteArray(), out b4);
                ExecuteCommand(readerName, ("00B004FF00").ToByteArray(), out b5);
                ExecuteCommand(readerName, ("00B005FF00").ToByteArray(), out b6);
                ExecuteCommand(readerName, ("00B006FF00").ToByteArray(), out b7);
                ExecuteCommand(readerName, ("00B007FF00").ToByteArray(), out response);

                Buffer.BlockCopy(b0, 0, buffer, 0, b0.Length);
                Buffer.BlockCopy(b1, 0, buffer, 255, b1.Length);
                Buffer.BlockCopy(b2, 0, buffer, 511, b2.Length);
                Buffer.BlockCopy(b3, 0, buffer, 767, b3.Length);
                Buffer.BlockCopy(b4, 0, buffer, 1023, b4.Length);
                Buffer.BlockCopy(b5, 0, buffer, 1279, b5.Length);
                Buffer.BlockCopy(b6, 0, buffer, 1535, b6.Length);
                Buffer.BlockCopy(b7, 0, buffer, 1791, b7.Length);
                Buffer.BlockCopy(response, 0, buffer, 2047, response.Length);

                X509Certificate2 certificate = new X509Certificate2(buffer);
                cert = certificate.RawData;

            }
            catch (Exception)
            {
                cert = null;
            }

            return cert;
        }

        /// <summary>
        /// Reads the whole file with getBuffer and parses it. Unlike GetCert, nothing is caught
        /// here, so a read or parse failure throws to the caller.
        /// </summary>
        public X509Certificate2 GetCertificate(string readerName)
        {
            var buf = getBuffer(readerName, false);            
            return new X509Certificate2(buf);
        }

        /// <summary>
        /// Uses only the current connection and returns false at once if no Connect has set m_Pci.
        /// It selects the application, sets the security environment, verifies the PIN and selects
        /// the certificate file, ignoring all four results. It then reads the file in steps of up
        /// to 255 bytes until a status other than 9000 and returns the certificate re-exported as
        /// DER.
        /// </summary>
        public bool GetCertificate(string pin, out byte[] certificate)
        {
            if (m_Pci == IntPtr.Zero)
            {
                certificate = null;
                return false;
            }

            byte[] r;
            string retVal;

            // select application
            var apdu1 = pin.ToPIN() + "0000";

            // These four commands run in this order on one connection; the reads below act on
            // whatever file the last select left current.
            TransmitApduBytes("00A4040007A0000001184543".ToByteArray(), out r, out retVal);
            TransmitApduBytes("002241b606840188800144".ToByteArray(), out r, out retVal);
            TransmitApduBytes(("0020008108" + apdu1).ToByteArray(), out r, out retVal);
            TransmitApduBytes("00A4000002c002".ToByteArray(), out r, out retVal);

            int offset = 0;
            // Le 0xFF asks for up to 255 bytes per READ BINARY; P1 and P2 are rewritten with the
            // offset on each pass.
            byte[] apdu = new byte[] { 0x00, 0xb0, 0, 0, 0xff };
            // Starts at 512 bytes and grows by each reply's data length before the copy. Because
            // offset never exceeds the data already added, the copy always fits.
            byte[] buf = new byte[512];
            byte[] response = new byte[512];
            string sw;
            while (true)
            {
                // The 0x7F mask keeps P1's top bit clear, so P1 and P2 form a 15-bit offset;
                // offset 300 gives P1 0x01 and P2 0x2C.
                apdu[2] = (byte)((0x7F & (offset >> 8)));
                apdu[3] = (byte)(0xff & offset);
                // Calls m_Reader.Transmit directly, so response keeps its status word at the end.
                // response is reused as the receive buffer on the next pass.
                if (m_Reader.Transmit(m_Pci, apdu, ref response) != SCardError.Success)
                {
                    certificate = null;
                    return false;
                }
                // The last two bytes are the status word; 9000 means keep reading.
                sw = response.Skip(response.Length - 2).ToArray().ToHexString();
                Array.Resize<byte>(ref buf, buf.Length + response.Length - 2);
                Buffer.BlockCopy(response, 0, buf, offset, response.Length - 2);
                // Only the bytes before offset are parsed, so the data of the final reply, copied
                // above, is left out. Two full 255-byte reads followed by a bare status word give
                // a 510-byte certificate.
                if (sw != "9000")
                {
                    var certificate2 = new X509Certificate2(buf.Take(offset).ToArray());
                    certificate = certificate2.Export(X509ContentType.Cert);
                    return true;
                }

                // The step is this reply's data length, not a fixed 255.
                offset += response.Length - 2;
            }

        }

        /// <summary>
        /// Same fixed nine-read pattern and buffer layout as GetCert, after selecting a different
        /// file. Returns null on any exception; the message is kept only in a local.
        /// </summary>
        public byte[] GetCertChainApduPart1(string readerName)
        {
            byte[] cert;
            try
            {
                byte[] buffer = new byte[4096];
                byte[] response;
                byte[] b0;
                byte[] b1;
                byte[] b2;
                byte[] b3;
                byte[] b4;
                byte[] b5;
                byte[] b6;
                byte[] b7;

                ExecuteCommand(readerName, "00A40804041160630100".ToByteArray(), out response);

                ExecuteCommand(readerName, "00B0000000".ToByteArray(), out b0);
                ExecuteCommand(readerName, "00B000FF00".ToByteArray(), out b1);
                ExecuteCommand(readerName, "00B001FF00".ToByteArray(), out b2);
                ExecuteCommand(readerName, "00B002FF00".ToByteArray(), out b3);
                ExecuteCommand(readerName, "00B003FF00".ToByteArray(), out b4);
                ExecuteCommand(readerName, "00B004FF00".ToByteArray(), out b5);
                ExecuteCommand(readerName, "00B005FF00".ToByteArray(), out b6);
                ExecuteCommand(readerName, "00B006FF00".ToByteArray(), out b7);
                ExecuteCommand(readerName, "00B007FF00".ToByteArray(), out response);

                Buffer.BlockCopy(b0, 0, buffer, 0, b0.Length);
                Buffer.BlockCopy(b1, 0, buffer, 255, b1.Length);
                Buffer.BlockCopy(b2, 0, buffer, 511, b2.Length);
                Buffer.BlockCopy(b3, 0, buffer, 767, b3.Length);
                Buffer.BlockCopy(b4, 0, buffer, 1023, b4.Length);
                Buffer.BlockCopy(b5, 0, buffer, 1279, b5.Length);
                Buffer.BlockCopy(b6, 0, buffer, 1535, b6.Length);
                Buffer.BlockCopy(b7, 0, buffer, 1791, b7.Length);
                Buffer.BlockCopy(response, 0, buffer, 2047, response.Length);

                X509Certificate2 certificate = new X509Certificate2(buffer);
                cert = certificate.RawData;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                cert = null;
            }

            return cert;
        }

        /// <summary>
        /// Counterpart of GetCertChainApduPart1 for the file selected by the command below. The
        /// reads, layout and null-on-failure rules are the same.
        /// </summary>
        public byte[] GetCertChainApduPart2(string readerName)
        {
            byte[] cert;
            try
            {
                byte[] buffer = new byte[4096];
                byte[] response;
                byte[] b0;
                byte[] b1;
                byte[] b2;
                byte[] b3;
                byte[] b4;
                byte[] b5;
                byte[] b6;
                byte[] b7;

                ExecuteCommand(readerName, "00A40804041160630200".ToByteArray(), out response);

                ExecuteCommand(readerName, "00B0000000".ToByteArray(), out b0);
                ExecuteCommand(readerName, "00B000FF00".ToByteArray(), out b1);
                ExecuteCommand(readerName, "00B001FF00".ToByteArray(), out b2);
                ExecuteCommand(readerName, "00B002FF00".ToByteArray(), out b3);
                ExecuteCommand(readerName, "00B003FF00".ToByteArray(), out b4);
                ExecuteCommand(readerName, "00B004FF00".ToByteArray(), out b5);
                ExecuteCommand(readerName, "00B005FF00".ToByteArray(), out b6);
                ExecuteCommand(readerName, "00B006FF00".ToByteArray(), out b7);
                ExecuteCommand(readerName, "00B007FF00".ToByteArray(), out response);

                Buffer.BlockCopy(b0, 0, buffer, 0, b0.Length);
                Buffer.BlockCopy(b1, 0, buffer, 255, b1.Length);
                Buffer.BlockCopy(b2, 0, buffer, 511, b2.Length);
                Buffer.BlockCopy(b3, 0, buffer, 767, b3.Length);
                Buffer.BlockCopy(b4, 0, buffer, 1023, b4.Length);
                Buffer.BlockCopy(b5, 0, buffer, 1279, b5.Length);
                Buffer.BlockCopy(b6, 0, buffer, 1535, b6.Length);
                Buffer.BlockCopy(b7, 0, buffer, 1791, b7.Length);
                Buffer.BlockCopy(response, 0, buffer, 2047, response.Length);

                X509Certificate2 certificate = new X509Certificate2(buffer);
                cert = certificate.RawData;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                cert = null;
            }

            return cert;
        }

        /// <summary>
        /// Static. Decodes a base64 DER certificate, lets X509Chain build its chain, and writes
        /// every chain element as base64 into a JSON-style fragment under a fixed key. chainBase64
        /// is filled even when Build fails; the return value is only Build's result. A null
        /// certificate returns false, while bad base64 or certificate bytes throw.
        /// </summary>
        public static bool GetCertificateChain(string certificate, out string chainBase64, bool isFile = true)
        {
            if (certificate == null)
            {
                chainBase64 = null;
                return false;
            }

            X509Certificate2 c0 = new X509Certificate2(Convert.FromBase64String(certificate));
  
            X509Chain chain = new X509Chain();
            // Online revocation checking may fetch revocation data over the network, bounded by
            // the one-minute timeout set next.
            chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
            chain.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 1, 0);
            // NoFlag ignores no verification problem, so any chain error makes Build return false.
            chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
            // ChainElements is read after Build regardless of its result.
            bool chainBuilt = chain.Build(c0);                
                
            string jsonString = "\"Zertifizierungsstellen\":[";

            foreach (X509ChainElement element in chain.ChainElements)
            {
                // Elements come leaf first; each entry ends in a quote, a comma and CRLF.
                jsonString += "\"" + Convert.ToBase64String(element.Certificate.GetRawCertData())+ "\",\r\n";
            }

            // Removes the trailing comma and CRLF after the last entry but keeps its closing
            // quote. With two elements A and B, the text after the quoted key is
            // ["A",\r\n"B"\r\n].
            jsonString = jsonString.Substring(0, jsonString.Length - 3);

            jsonString += "\r\n";
            jsonString += "]";

            chainBase64 = jsonString;
                       
            return chainBuilt;
        }
        
        /// <summary>
        /// Selects the same file as GetCert, then reads it page by page and returns the raw
        /// concatenated data without parsing it. The page counter goes into P1 with P2 zero, so
        /// page n starts at byte offset n * 256. Any exception returns null, including a null reply
        /// when no reader matches.
        /// </summary>
        public byte[] GetCertNeu(string readername)
        {
            try
            {
                byte[] response;
                ExecuteCommand(readername, "00a40804041160c001".ToByteArray(), out response);    

                List<byte> buffer = new List<byte>();

                byte curPage = 0;
                bool success = true;

                do
                {
                    // Header, P2 and the trailing bytes stay fixed; only P1 is changed below.
                    string command = "00b00000000100";
                    byte[] ccomand = command.ToByteArray();
                    ccomand[2] = curPage;
                    ExecuteCommand(readername, ccomand, out response);

                    // A failed read returns the four-character status text in UTF-8 (for example,
                    // "6b00" is 4 bytes), so this test also ends the loop at the end of the file.
                    // A page of real data of 4 bytes or fewer ends it too.
                    if (response.Length <= 4)
                    {
                        success = false;
                    }
                    else
                    {
                        buffer.AddRange(response);
                        success = true;
                        curPage++;
                    }

                } while (success);

                // Returns whatever pages were read, possibly none.
                return buffer.ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds an 8-byte PIN block: 0x20 plus the digit count, then the digits packed two per
        /// byte as 4-bit values, then 0xFF padding. "9182" gives 24 91 82 FF FF FF FF FF, and
        /// "918273" gives 26 91 82 73 FF FF FF FF. Only the length is checked: any length other
        /// than 4 or 6 throws, while characters are packed as they are.
        /// </summary>
        public static byte[] getFormat2PIN(string pin)
        {
            var sPin = pin;            
            if (sPin.Length != 6 && sPin.Length != 4)
            {
                throw new Exception("Wrong PIN length");
            }

            byte[] ac;
            
            byte[] arr = new byte[8];
            arr[0] = (byte)(0x20 | sPin.Length);
            ac = arr;
            char[] c = sPin.ToCharArray();

            // c - '0' turns each ASCII digit into its value; shifting by 4 puts the first digit in
            // the high nibble.
            ac[1] = (byte)(((c[0] - '0') << 4) | (c[1] - '0'));
            ac[2] = (byte)(((c[2] - '0') << 4) | (c[3] - '0'));

            // A 4-digit PIN fills its third byte with 0xFF padding instead of digits.
            if (sPin.Length != 6)
            {
                ac[3] = 0xFF;
            }
            else
            {
                ac[3] = ((byte)(((c[4] - '0') << 4) | (c[5] - '0')));
            }
            ac[4] = 0xFF;
            ac[5] = 0xFF;
            ac[6] = 0xFF;
            ac[7] = 0xFF;
            return ac;
        }

        /// <summary>
        /// Lists the instruction codes of the pcsc-sharp InstructionCode enum, each as its byte in
        /// ToHexString form followed by a dash and the enum name. Nothing is sent to the card.
        /// </summary>
        public string[] GetInstructions()
        {
            var ins = new string[] {
                ((byte)InstructionCode.AppendRecord).ToHexString()+" - "+((InstructionCode.AppendRecord)).ToString(),
                ((byte)InstructionCode.Envelope).ToHexString()+" - "+((InstructionCode.Envelope)).ToString(),
                ((byte)InstructionCode.EraseBinary).ToHexString()+" - "+((InstructionCode.EraseBinary)).ToString(),
                ((byte)InstructionCode.ExternalAuthenticate).ToHexString()+" - "+((InstructionCode.ExternalAuthenticate)).ToString(),
                ((byte)InstructionCode.GetChallenge).ToHexString()+" - "+((InstructionCode.GetChallenge)).ToString(),
                ((byte)InstructionCode.GetData).ToHexString()+" - "+((InstructionCode.GetData)).ToString(),
                ((byte)InstructionCode.GetResponse).ToHexString()+" - "+((InstructionCode.GetResponse)).ToString(),
                ((byte)InstructionCode.InternalAuthenticate).ToHexString()+" - "+((InstructionCode.InternalAuthenticate)).ToString(),
                ((byte)InstructionCode.InternalAuthenticateObsolete).ToHexString()+" - "+((InstructionCode.InternalAuthenticateObsolete)).ToString(),
                ((byte)InstructionCode.ManageChannel).ToHexString()+" - "+((InstructionCode.ManageChannel)).ToString(),
                ((byte)InstructionCode.PutData).ToHexString()+" - "+((InstructionCode.PutData)).ToString(),
                ((byte)InstructionCode.ReadBinary).ToHexString()+" - "+((InstructionCode.ReadBinary)).ToString(),
                ((byte)InstructionCode.ReadRecord).ToHexString()+" - "+((InstructionCode.ReadRecord)).ToString(),
                ((byte)InstructionCode.SelectFile).ToHexString()+" - "+((InstructionCode.SelectFile)).ToString(),
                ((byte)InstructionCode.UpdateBinary).ToHexString()+" - "+((InstructionCode.UpdateBinary)).ToString(),
                ((byte)InstructionCode.UpdateData).ToHexString()+" - "+((InstructionCode.UpdateData)).ToString(),
                ((byte)InstructionCode.Verify).ToHexString()+" - "+((InstructionCode.Verify)).ToString(),
                ((byte)InstructionCode.WriteBinary).ToHexString()+" - "+((InstructionCode.WriteBinary)).ToString(),
                ((byte)InstructionCode.WriteRecord).ToHexString()+" - "+((InstructionCode.WriteRecord)).ToString()
            };

            return ins;
        }

        /// <summary>
        /// Opens a new system-scope context on each call and an IsoReader on it in shared mode with
        /// any protocol. The caller owns the reader and must dispose it, as getBuffer does with
        /// using. No substring matching happens here, so readerName must name a reader the context
        /// can open.
        /// </summary>
        private IsoReader GetIsoReader(string readerName)
        {
            var context = new SCardContext();
            context.Establish(SCardScope.System);
            return new IsoReader(context, readerName, SCardShareMode.Shared, SCardProtocol.Any, true);
        }

        /// <summary>
        /// Asks GetCardOSVersion which PIN format the card needs, then selects the application,
        /// sets the security environment, verifies the static CardPIN and selects the certificate
        /// file. It reads the file like GetCertificate(pin) and returns the certificate as base64
        /// DER. The four setup results are not checked, and an unrecognised version leaves
        /// OSCommand null. Returns false on a read failure, after 0x7FFF reads without a non-9000
        /// status, or on any exception.
        /// </summary>
        public bool GetPublicCertificateBlop(string readerName, out string base64certificate)
        {
            byte[] response;

            try
            {
                // A failed Connect returns false before any card I/O.
                if (Connect(readerName))
                {
                    // GetCardOSVersion connects again and disconnects m_Reader at its end. The
                    // next ExecuteCommand with a reader name reconnects before anything is sent.
                    CardOSVersion os = GetCardOSVersion(readerName);
                    byte[] OSCommand = null;
                    if (os == CardOSVersion.GT_OS_5_0)
                    {
                        // For GT_OS_5_0, Lc is 0x0C and six 0xFF bytes follow the ToPIN output.
                        OSCommand = ("002000810c" + Convert.ToString(new string(CardPIN)).ToPIN() + "FFFFFFFFFFFF").ToByteArray();
                    }
                    else if (os == CardOSVersion.GT_OS_5_3)
                    {
                        // For GT_OS_5_3, the PIN digits go directly into the hex after 26. A
                        // 6-digit PIN "918273" gives the body 26 91 82 73 FF FF FF FF, the same
                        // block getFormat2PIN builds.
                        OSCommand = ("002000810826" + new string(CardPIN) + "FFFFFFFF").ToByteArray();
                    }

                    // Only this first command reconnects. The three after it use the connection it
                    // opened, through the overload that keeps the status word and ignores its
                    // value.
                    ExecuteCommand(readerName, "00A4040007A0000001184543".ToByteArray(), out response);
                    ExecuteCommand("002241b606840188800144".ToByteArray(), out response);
                    ExecuteCommand(OSCommand, out response);
                    ExecuteCommand("00A4000002c002".ToByteArray(), out response);

                    int offset = 0;
                    byte[] apdu = new byte[] { 0x00, 0xb0, 0, 0, 0xff };
                    byte[] buf = new byte[512];
                    byte[] response1 = new byte[512];
                    string sw;

                    // The cap bounds the loop at 0x7FFF reads in case no read returns a status
                    // other than 9000.
                    for (int i = 0; i < 0x7FFF; i++)
                    {
                        apdu[2] = (byte)((0x7F & (offset >> 8)));
                        apdu[3] = (byte)(0xff & offset);
                        // This overload returns true for any status word, so the loop ends through
                        // the status check below, not through this test.
                        if (!ExecuteCommand(apdu, out response1))
                        {
                            base64certificate = null;
                            return false;
                        }
                        sw = response1.Skip(response1.Length - 2).ToArray().ToHexString();
                        // The buffer grows by this reply's data length first, so the copy at
                        // offset fits.
                        Array.Resize<byte>(ref buf, buf.Length + response1.Length - 2);
                        Buffer.BlockCopy(response1, 0, buf, offset, response1.Length - 2);
                        // As in GetCertificate(pin), only the bytes before offset are parsed,
                        // leaving out the data of the reply that ended the loop.
                        if (sw != "9000")
                        {
                            var certificate = new X509Certificate2(buf.Take(offset).ToArray());
                            // Export gives the DER form of the parsed certificate, which is then
                            // base64 encoded.
                            base64certificate = Convert.ToBase64String(certificate.Export(X509ContentType.Cert));
                            return true;
                        }

                        offset += response1.Length - 2;
                    }
                    base64certificate = null;
                    return false;
                }
                else
                {
                    base64certificate = null;
                    return false;
                }
            }
            catch (Exception e)
            {
                base64certificate = null;
                return false;
            }
        }

        /// <summary>
        /// Same flow as GetPublicCertificateBlop, but without asking the card's OS version. It
        /// sends one VERIFY format, built from the ToPIN output with two zero bytes after it.
        /// </summary>
        public bool GetPublicCertificateBlopATrust(string readerName, out string base64certificate)
        {
            byte[] response;

            try
            {
                if (Connect(readerName))
                {                    
                    byte[] OSCommand = ("0020008108" + Convert.ToString(new string(CardPIN)).ToPIN() + "0000").ToByteArray();

                    ExecuteCommand(readerName, "00A4040007A0000001184543".ToByteArray(), out response);
                    ExecuteCommand("002241b606840188800144".ToByteArray(), out response);
                    ExecuteCommand(OSCommand, out response);
                    ExecuteCommand("00A4000002c002".ToByteArray(), out response);

                    int offset = 0;
                    byte[] apdu = new byte[] { 0x00, 0xb0, 0, 0, 0xff };
                    byte[] buf = new byte[512];
                    byte[] response1 = new byte[512];
                    string sw;

                    for (int i = 0; i < 0x7FFF; i++)
                    {
                        apdu[2] = (byte)((0x7F & (offset >> 8)));
                        apdu[3] = (byte)(0xff & offset);
                        if (!ExecuteCommand(apdu, out response1))
                        {
                            base64certificate = null;
                            return false;
                        }
                        sw = response1.Skip(response1.Length - 2).ToArray().ToHexString();
                        Array.Resize<byte>(ref buf, buf.Length + response1.Length - 2);
                        Buffer.BlockCopy(response1, 0, buf, offset, response1.Length - 2);
                        if (sw != "9000")
                        {
                            var certificate = new X509Certificate2(buf.Take(offset).ToArray());
                            base64certificate = Convert.ToBase64String(certificate.Export(X509ContentType.Cert));
                            return true;
                        }

                        offset += response1.Length - 2;
                    }
                    base64certificate = null;
                    return false;
                }
                else
                {
                    base64certificate = null;
                    return false;
                }
            }
            catch (Exception e)
            {
                base64certificate = null;
                return false;
            }
        }

        /// <summary>
        /// Lists all readers known to a new system-scope context, which the using block releases.
        /// Returns false with readers null if establishing the context or listing the readers
        /// throws.
        /// </summary>
        public bool GetReaders(out string[] readers)
        {
            try
            {
                using (var context = new SCardContext())
                {
                    context.Establish(SCardScope.System);
                    readers = context.GetReaders();
                    return true;
                }        

            }
            catch (Exception e)
            {
                readers = null;
                return false;
            }
        }

        /// <summary>
        /// Connects, then selects a file through ExecuteCommand, which reconnects and whose result
        /// is ignored. It then sends a GET DATA command on that connection and returns the reply
        /// data, without its status word, as hex. Any failed step or exception gives an empty
        /// string and false.
        /// </summary>
        public bool GetSerialNumber(string readerName, out string response)
        {
            byte[] recResponse;
            string retVal;

            try
            {                
                byte[] res = null;
                
                if (!Connect(readerName))
                {
                    response = "";
                    return false;
                }

                ExecuteCommand(readerName, "00a40804021fff".ToByteArray(), out res);

                // The three-argument overload rejects any status other than 9000, so any such
                // reply yields false.
                if (!TransmitApduBytes("00ca018108".ToByteArray(), out recResponse, out retVal))
                {
                    response = "";
                    return false;
                }

                response = recResponse.ToHexString();
                return true;

            }
            catch (Exception e)
            {
                response = "";
                return false;
            }
        }

        /// <summary>
        /// Selects the application and sets the security environment, each through a reconnect with
        /// the result ignored. It then sends a proprietary-class command (CLA 0x80) and returns its
        /// data as hex. A non-9000 reply, a failed Connect or an exception gives an empty string
        /// and false.
        /// </summary>
        public bool GetSerialNumberATrust(string readerName, out string response)
        {
            byte[] out1;
            byte[] recResponse;
            string retVal;

            try
            {
                if (!Connect(readerName))
                {
                    response = "";
                    return false;
                }
                
                ExecuteCommand(readerName, "00A4040007A0000001184543".ToByteArray(), out out1);

                ExecuteCommand(readerName, "002241b606840188800144".ToByteArray(), out out1);

                if (!TransmitApduBytes("80F6000008".ToByteArray(), out recResponse, out retVal))
                {
                    response = "";
                    return false;
                }

                response = recResponse.ToHexString();
                return true;

            }
            catch (Exception e)
            {
                response = "";
                return false;
            }
        }

        /// <summary>
        /// Sends the same commands as GetSerialNumberATrust, but a rejected final command still
        /// returns true with a fixed placeholder text instead of a serial. Only a failed Connect or
        /// an exception returns false. Callers cannot tell the placeholder from a real serial by
        /// the return value alone.
        /// </summary>
        public bool GetSerialNumberATrustACOS(string readerName, out string response)
        {
            byte[] recResponse;
            string retVal = "";
            byte[] out1;

            try
            {
                response = "";
                bool success = false;
                if (!Connect(readerName))
                {
                    response = "";
                    return false;
                }

                ExecuteCommand(readerName, "00A4040007A0000001184543".ToByteArray(), out out1);

                ExecuteCommand(readerName, "002241b606840188800144".ToByteArray(), out out1);

                if (!TransmitApduBytes("80F6000008".ToByteArray(), out recResponse, out retVal))
                {
                    response = "unbekannte ACOS SN";
                    success = true;
                }
                else
                {
                    response = recResponse.ToHexString();
                    success = true;
                }
                
                return success;

            }
            catch (Exception e)
            {
                response = "";
                return false;
            }
        }

        private void Log(string log)
        { }

        /// <summary>
        /// Builds the signing command for a hash: four header bytes (CLA 00, INS 0x2A, P1 0x9E, P2
        /// 0x9A), three length bytes whose last holds sigData.Length, the data, then two fixed
        /// trailing bytes. A 32-byte SHA-256 hash gives a 41-byte command with 0x20 in byte 6. Only
        /// the low byte of the length is written, so this form fits data of up to 255 bytes.
        /// </summary>
        private static byte[] PsoCdsApdu(byte[] sigData)
        {
            byte[] psoCdsApduDummy = new byte[] { 0x00, 0x2a, 0x9e, 0x9a };
            byte[] apdu = new byte[7 + sigData.Length + 2];
            Array.Copy(psoCdsApduDummy, 0, apdu, 0, psoCdsApduDummy.Length);            
            byte[] psoCdsApduDummy1 = { 0x00, 0x00, (byte)sigData.Length };
            Array.Copy(psoCdsApduDummy1, 0, apdu, 4, psoCdsApduDummy1.Length);
            Array.Copy(sigData, 0, apdu, 7, sigData.Length);
            byte[] psoCdsApduDummy3 = { 0x01, 0x02 };
            Array.Copy(psoCdsApduDummy3, 0, apdu, 7 + sigData.Length, 2);            
            return apdu;
        }
       
        /// <summary>
        /// Builds an ISO case 2 command (no command data, Le expected) for the reader's active
        /// protocol and sends it through the IsoReader. The returned Response exposes the status
        /// word and data.
        /// </summary>
        protected static Response sendCase2APDU(IsoReader isoReader, byte cla, byte ins, byte p1, byte p2, int le = 0)
        {
            var capdu = new CommandApdu(IsoCase.Case2Short, isoReader.ActiveProtocol)
            {
                CLA = cla,
                INS = ins,
                P1 = p1,
                P2 = p2,
                Le = le
            };
            Response response = isoReader.Transmit(capdu);
            return response;
        }
        
        /// <summary>
        /// Case 3: command data is sent, and no response data is expected.
        /// </summary>
        protected static Response sendCase3APDU(IsoReader isoReader, byte cla, byte ins, byte p1, byte p2, byte[] data)
        {
            CommandApdu apdu = new CommandApdu(IsoCase.Case3Short, isoReader.ActiveProtocol)
            {
                CLA = cla,
                INS = ins,
                P1 = p1,
                P2 = p2,
                Data = data
            };
            Response response = isoReader.Transmit(apdu);
            return response;
        }
        
        /// <summary>
        /// Case 4: command data is sent, and up to le bytes of response are expected.
        /// </summary>
        protected Response sendCase4APDU(IsoReader isoReader, byte cla, byte ins, byte p1, byte p2, byte[] data, byte le)
        {
            CommandApdu apdu = new CommandApdu(IsoCase.Case4Short, isoReader.ActiveProtocol)
            {
                CLA = cla,
                INS = ins,
                P1 = p1,
                P2 = p2,
                Data = data,
                Le = le
            };
            Response response = isoReader.Transmit(apdu);
            
            return response;
        }

        /// <summary>
        /// SELECT with P1 0x00 (by file identifier) and P2 0x0C (no response data).
        /// </summary>
        protected Response sendSelectFID(IsoReader isoReader, byte[] fileId)
        {
            Response response = sendCase3APDU(isoReader, 0x00, 0xa4, 0x00, 0x0c, fileId);
            return response;
        }

        /// <summary>
        /// SELECT with P1 0x04, which selects by application name.
        /// </summary>
        protected Response sendSelectAID(IsoReader isoReader, byte[] applicationId)
        {
            
            Response response = sendCase3APDU(isoReader, 0x00, 0xa4, 0x04, 0x00, applicationId);

            return response;
        }

        /// <summary>
        /// Signs on the current connection without reconnecting. It hashes message with SHA-256,
        /// then selects the application, sets the security environment, verifies the static
        /// CardPIN, sends the hash and fetches the signature. Each step must answer 9000 or the
        /// method stops with false and a null signature; on success, signature is the reply data
        /// without the status word.
        /// </summary>
        public bool Sign(byte[] message, out byte[] signature)
        {
            // The last header byte, 0x20, is the length of the 32-byte hash appended after it,
            // giving a 37-byte command.
            byte[] psoCdsApduHeader = new byte[] { 0x00, 0x2a, 0x90, 0x81, 0x20 };
            byte[] apdu = new byte[psoCdsApduHeader.Length + 32];
            signature = null;
            
            Array.Copy(psoCdsApduHeader, 0, apdu, 0, psoCdsApduHeader.Length);

            // SHA-256 yields exactly 32 bytes, matching the fixed 32 copied below.
            SHA256Managed sha256 = new SHA256Managed();
            byte[] inData = sha256.ComputeHash(message);

            Buffer.BlockCopy(inData, 0, apdu, psoCdsApduHeader.Length, 32);
            byte[] output = null;
            string retVal = null;

            // select application
            if (!TransmitApduBytes("00A4040007A0000001184543".ToByteArray(), out output, out retVal))
            {
                return false;
            }

            // A failure here returns before the PIN is sent to the card.
            if (!TransmitApduBytes("002241b606840188800144".ToByteArray(), out output, out retVal))
            {
                return false;
            }
            
            // verify with PIN
            if (!TransmitApduBytes(("0020008108" + new string(CardPIN).ToPIN() + "0000").ToByteArray(), out output, out retVal))
            {
                return false;
            }

            // apdu hash
            if (!TransmitApduBytes(apdu, out output, out retVal))
            {
                return false;
            }
            
            // get signature
            if (!TransmitApduBytes("002A9E9A00".ToByteArray(), out output, out retVal))
            {
                return false;
            }

            // output holds the data of the last command, a case 2 read with Le 00.
            signature = output;
            return true;

        }

        /// <summary>
        /// Picks the VERIFY command for cardType and wraps the SHA-256 hash of data with
        /// PsoCdsApdu. It then selects a file, verifies the PIN, sends a set-up command and sends
        /// the signing command, each through ExecuteCommand so that each reconnects first. Only the
        /// PIN verify and the signing command must succeed. Unsupported card types return false
        /// before anything is sent.
        /// </summary>
        public bool SignData(string readerName, byte[] data, out byte[] signature, string pin, CardOSVersion cardType)
        {
            byte[] recResponse;
            byte[] pinByte;

            try
            {
                if (cardType == CardOSVersion.GT_OS_5_0)
                {
                    pinByte = ("002000810c" + Convert.ToString(pin).ToPIN() + "FFFFFFFFFFFF").ToByteArray();
                }
                else if (cardType == CardOSVersion.GT_OS_5_3)
                {
                    // For a 6-digit PIN such as "918273", this yields the body 26 91 82 73 FF FF
                    // FF FF; AT_OS_5_3 below uses the same string.
                    pinByte = ("002000810826" + pin + "FFFFFFFF").ToByteArray();
                }
                else if (cardType == CardOSVersion.AT_OS_ACOS)
                {
                    // Same PIN block as GT_OS_5_3, but with P2 0x8A instead of 0x81.
                    pinByte = ("0020008A0826" + pin + "FFFFFFFF").ToByteArray();
                }
                else if (cardType == CardOSVersion.AT_OS_5_3)
                {
                    pinByte = ("002000810826" + pin + "FFFFFFFF").ToByteArray();
                }
                else
                {
                    signature = null;
                    return false;
                }

                var cdsData = PsoCdsApdu(new SHA256Managed().ComputeHash(data));
                // The result is ignored; a failed select surfaces only as a failing PIN verify or
                // signing step.
                ExecuteCommand(readerName, "00a40804021fff".ToByteArray(), out recResponse);                                

                // A failure here ends the method before the hash is sent.
                if (!ExecuteCommand(readerName, pinByte, out recResponse))
                {
                    signature = null;
                    return false;
                }

                // This result is ignored as well.
                ExecuteCommand(readerName, "0022F304".ToByteArray(), out recResponse);                
                // cdsData is the 41-byte command from PsoCdsApdu; on success, recResponse holds
                // the signature without its status word.
                if (!ExecuteCommand(readerName, cdsData, out recResponse))
                {
                    signature = null;
                    return false;
                }
                // The reply to the PSO command is returned only when it succeeded.
                signature = recResponse;
                return true;

            }
            catch (Exception e)
            {
                signature = null;
                return false;
            }

        }

        /// <summary>
        /// AT_OS_5_3 variant of SignData. It selects by file ID, verifies a PIN written as digits
        /// after 26 with FFFFFFFF padding, then sends the PsoCdsApdu signing command, without the
        /// set-up command SignData sends. Any failure or exception gives false and a null
        /// signature.
        /// </summary>
        public bool SignDataAT53(string readerName, byte[] data, out byte[] signature, string pin, CardOSVersion cardType)
        {
            byte[] recResponse;

            try
            {
                
                // The digits go into the hex text as they are; for 6 digits, the block matches the
                // one getFormat2PIN builds.
                byte[] pinByte = ("002000810826" + pin + "FFFFFFFF").ToByteArray();
                var cdsData = PsoCdsApdu(new SHA256Managed().ComputeHash(data));
                ExecuteCommand(readerName, "00A4000C02DF01".ToByteArray(), out recResponse);

                if (!ExecuteCommand(readerName, pinByte, out recResponse))
                {
                    signature = null;
                    return false;
                }

                if (!ExecuteCommand(readerName, cdsData, out recResponse))
                {
                    signature = null;
                    return false;
                }
                signature = recResponse;
                return true;

            }
            catch (Exception e)
            {
                signature = null;
                return false;
            }

        }

        /// <summary>
        /// Hands signing to RKWrapper, creating one when rkw is null, and treats a result of 0 as
        /// success; no APDU passes through this class here.
        /// </summary>
        public bool SignDataATACOS(string readerName, byte[] data, out byte[] signature, string pin, RKWrapper rkw)
        {
            byte[] recResponse;

            try
            {
                if (rkw == null)
                {
                    rkw = new RKWrapper();
                }

                // Any result other than 0 gives false and a null signature.
                int result = rkw.Sign(data, out recResponse);

                if (result == 0)
                {
                    signature = recResponse;
                    return true;
                }
                else
                {
                    signature = null;
                    return false;
                }

            }
            catch (Exception e)
            {
                signature = null;
                return false;
            }

        }

        /// <summary>
        /// Like Sign, but each of the five commands goes through ExecuteCommand(readerName, ...),
        /// so every command reconnects and every one must answer 9000. signature stays null on any
        /// failure.
        /// </summary>
        public bool SignDataAT40(string readerName, byte[] data, out byte[] signature, string pin)
        {
            byte[] recResponse;

            try
            {
                // 37 bytes: the 5-byte header plus the 32-byte hash.
                byte[] apdu = new byte[37];                
                byte[] pinBytes = ("0020008108" + Convert.ToString(pin).ToPIN() + "0000").ToByteArray();                                
                signature = null;

                byte[] psoCdsApduHeader = "002A908120".ToByteArray();
                Buffer.BlockCopy(psoCdsApduHeader, 0, apdu, 0, psoCdsApduHeader.Length);
                byte[] inData = new SHA256Managed().ComputeHash(data);
                Buffer.BlockCopy(inData, 0, apdu, 5, 32);

                if (!ExecuteCommand(readerName, "00A4040007A0000001184543".ToByteArray(), out recResponse))
                {
                    return false;
                }

                if (!ExecuteCommand(readerName, "002241b606840188800144".ToByteArray(), out recResponse))
                {
                    return false;
                }

                if (!ExecuteCommand(readerName, pinBytes, out recResponse))
                {
                    return false;
                }

                if (!ExecuteCommand(readerName, apdu, out recResponse))
                {
                    return false;
                }

                // Final read of the signature; recResponse is its data with the status word
                // removed.
                if (!ExecuteCommand(readerName, "002A9E9A00".ToByteArray(), out recResponse))
                {
                    return false;
                }

                signature = recResponse;
                return true;                
            }
            catch (Exception e)
            {
                signature = null;
                return false;
            }

        }
        
        /// <summary>
        /// Builds a short command from header and data, then sends it through the three-argument
        /// overload. With data, byte 4 holds data.Length as Lc, so for lengths over 255 only the
        /// low byte is kept; without data, it is a 4-byte case 1 command. No Le is appended. For
        /// example, 3 data bytes give an 8-byte command with byte 4 = 0x03.
        /// </summary>
        public bool TransmitAPDU(byte CLA, byte INS, byte P1, byte P2, byte[] data, out byte[] response, out string retVal)
        {
            byte[] apdu;

            if (data != null)
            {
                apdu = new byte[5 + data.Length];
                apdu[0] = CLA;
                apdu[1] = INS;
                apdu[2] = P1;
                apdu[3] = P2;
                apdu[4] = (byte)data.Length;
                Buffer.BlockCopy(data, 0, apdu, 5, data.Length);
            }
            else
            {
                apdu = new byte[] { CLA, INS, P1, P2 };
            }

            // retVal and response pass through unchanged from the three-argument overload.
            if (TransmitApduBytes(apdu, out response, out retVal))
                return true;

            return false;
        }
        
        /// <summary>
        /// Sends on the current connection with a 512-byte receive buffer and returns whatever
        /// Transmit leaves in it, status word included. The result depends only on the PC/SC error
        /// code. There is no m_Pci check here, so a null m_Reader throws.
        /// </summary>
        public bool TransmitApduBytes(byte[] apdu, out byte[] response)
        {
            byte[] recBuf = new byte[512];
            var err = m_Reader.Transmit(m_Pci, apdu, ref recBuf);
            if (err != SCardError.Success)
            {
                response = null;
                return false;
            }
            response = recBuf;
            return true;

        }

        /// <summary>
        /// Sends on the current connection and splits off the status word. retVal carries the PC/SC
        /// error text on a transmission failure and the status word as hex otherwise. response
        /// holds the data on 9000, the full reply including the status word on any other status,
        /// and null when not connected or on a transmission failure.
        /// </summary>
        public bool TransmitApduBytes(byte[] apdu, out byte[] response, out string retVal)
        {
            if (m_Pci == IntPtr.Zero)
            {
                response = null;
                retVal = "reader not initialized";
                return false;
            }

            byte[] recBuf = new byte[512];

            var err = m_Reader.Transmit(m_Pci, apdu, ref recBuf);
            if (err != SCardError.Success)
            {
                retVal = SCardHelper.StringifyError(err);
                response = null;
                return false;
            }

            // len is the length Transmit leaves in recBuf; the status word is its last two bytes.
            int len = recBuf.Length;
            retVal = recBuf.Skip(len - 2).Take(2).ToArray().ToHexString();
            if (!retVal.Equals("9000"))
            {
                // Take(len) keeps the whole reply, status word included, so callers can inspect
                // it.
                response = recBuf.Take(len).ToArray();
                return false;
            }

            // On 9000, only the data before the two status bytes is returned; a bare 9000 reply
            // gives an empty array.
            response = recBuf.Take(len - 2).ToArray();
            return true;
        }
                
        /// <summary>
        /// Builds a VERIFY command with P2 0x81 and an 8-byte getFormat2PIN block (Lc 0x08),
        /// selects a file by ID, then sends the verify; it returns true only when the card answers
        /// 9000. getFormat2PIN throws for PIN lengths other than 4 or 6, and that exception reaches
        /// the caller. For example, "9182" sends 00 20 00 81 08 24 91 82 FF FF FF FF FF.
        /// </summary>
        public bool VerifyPinAT53(string readerName, string pin)
        {
            byte[] recResponse;

            byte[] pinByte = getFormat2PIN(pin);
            byte[] pinCmd = ("0020008108" + pinByte.ToHexString()).ToByteArray();
            // The result is ignored; a failed select shows up as a failed verify.
            ExecuteCommand(readerName, "00A4000C02DF01".ToByteArray(), out recResponse);

            if (!ExecuteCommand(readerName, pinCmd, out recResponse))
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Same as VerifyPinAT53, but with P2 0x8A in the VERIFY command.
        /// </summary>
        public bool VerifyPinATACOS(string readerName, string pin)
        {
            byte[] recResponse;

            byte[] pinByte = getFormat2PIN(pin);
            byte[] pinCmd = ("0020008A08" + pinByte.ToHexString()).ToByteArray();
            ExecuteCommand(readerName, "00A4000C02DF01".ToByteArray(), out recResponse);

            if (!ExecuteCommand(readerName, pinCmd, out recResponse))
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Selects the application, then sends a VERIFY built from the ToPIN output plus two zero
        /// bytes; only the verify result is returned.
        /// </summary>
        public bool VerifyPinAT40(string readerName, string pin)
        {
            byte[] recResponse;

            byte[] pinBytes = ("0020008108" + Convert.ToString(pin).ToPIN() + "0000").ToByteArray();

            ExecuteCommand(readerName, "00A4040007A0000001184543".ToByteArray(), out recResponse);

            if (!ExecuteCommand(readerName, pinBytes, out recResponse))
            {
                return false;
            }
          
            return true;               
        }

        /// <summary>
        /// Sends a VERIFY in the format for cardType after a select whose result is ignored; it
        /// returns true only on a 9000 reply.
        /// </summary>
        public bool VerifyPinGT(string readerName, string pin, CardOSVersion cardType)
        {
            // getFormat2PIN runs first, so a PIN of the wrong length throws before anything is
            // sent.
            var pinInt = getFormat2PIN(pin);            
            byte[] recResponse;
            byte[] pinByte;            

            if (cardType == CardOSVersion.GT_OS_5_0)
            {
                pinByte = ("002000810c" + Convert.ToString(pin).ToPIN() + "FFFFFFFFFFFF").ToByteArray();
            }
            else if (cardType == CardOSVersion.GT_OS_5_3)
            {
                pinByte = ("002000810826" + pin + "FFFFFFFF").ToByteArray();
            }
            else
            {
                // Any card type other than the two GT versions passes null on to ExecuteCommand,
                // whose result then decides the return value.
                pinByte = null;
            }
            
            ExecuteCommand(readerName, "00a40804021fff".ToByteArray(), out recResponse);
            
            if (!ExecuteCommand(readerName, pinByte, out recResponse))
            {                
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Checks a SHA-256 ECDSA signature over data against the public key of a DER certificate,
        /// read from a file when isFile is true or decoded from base64 by default. The card's
        /// signature holds r and s side by side, so it is split in half and re-encoded as a DER
        /// SEQUENCE of two INTEGERs, the form the BouncyCastle ECDSA verifier takes. Parse and
        /// decode errors throw to the caller.
        /// </summary>
        public bool VerifySignature(byte[] data, byte[] signature, string certfile, bool isFile = false)
        {
            Org.BouncyCastle.X509.X509CertificateParser certParser = new Org.BouncyCastle.X509.X509CertificateParser();
            byte[] _byteCertificate;

            if (isFile)
            {
                _byteCertificate = File.ReadAllBytes(certfile);
            }
            else
            {
                _byteCertificate = Convert.FromBase64String(certfile);
            }

            Org.BouncyCastle.X509.X509Certificate _certificate = certParser.ReadCertificate(_byteCertificate);
            Org.BouncyCastle.Crypto.AsymmetricKeyParameter publicKeyParams = _certificate.GetPublicKey();

            Org.BouncyCastle.Crypto.ISigner verifier = null;
            verifier = Org.BouncyCastle.Security.SignerUtilities.GetSigner("SHA-256withECDSA");
            // false selects verification mode, keyed with the certificate's public key.
            verifier.Init(false, publicKeyParams);
            verifier.BlockUpdate(data,0,data.Length);

            // Sign 1 reads each half as an unsigned big-endian number: a 64-byte signature gives r
            // from bytes 0-31 and s from bytes 32-63. For an odd length, the first half is one
            // byte shorter.
            Org.BouncyCastle.Math.BigInteger r = new Org.BouncyCastle.Math.BigInteger(1,signature.Take(signature.Length / 2).ToArray());
            Org.BouncyCastle.Math.BigInteger s = new Org.BouncyCastle.Math.BigInteger(1, signature.Skip(signature.Length / 2).ToArray());

            Org.BouncyCastle.Asn1.Asn1EncodableVector v1 = new Org.BouncyCastle.Asn1.Asn1EncodableVector(new Org.BouncyCastle.Asn1.Asn1Encodable[0])
            {
                new Org.BouncyCastle.Asn1.Asn1Encodable[] { new Org.BouncyCastle.Asn1.DerInteger(r) },
                new Org.BouncyCastle.Asn1.Asn1Encodable[] { new Org.BouncyCastle.Asn1.DerInteger(s) }
            };
            
            // The raw signature parameter is replaced by its DER form before verification.
            signature = new Org.BouncyCastle.Asn1.DerSequence(v1).GetDerEncoded();


            // Returns true only if the DER-encoded (r, s) pair matches data's hash under the
            // certificate key.
            bool result = verifier.VerifySignature(signature);

            return result;
            
        }
    }    
}
