/*
 * Builds, signs and renders chained receipts with a smart card reached through one APDUMaster
 * instance. SignReceipt calls SignRKSVReceipt, which first reads the certificate serial number for
 * the card type, falling back to the payload of the JWS in SigVorrigerBeleg. ConcatenateFields
 * then builds the underscore-separated payload, the payload is wrapped as a JWS, and
 * SignStringRKVCard signs it on the card. GetQrCode finally turns the token into QR and text
 * images. The card type is queried from m_APDU on every call and decides which card commands and
 * certificate sources apply. An RKWrapper created while reading the certificate is carried on to
 * signing so it can be reused.
 */
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;
using Gma.QrCodeNet.Encoding.Windows.Forms;
using Gma.QrCodeNet.Encoding;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO.Compression;
using System.Globalization;


namespace NORNENIX
{
    /// <summary>
    /// Needs no setup beyond construction. Every card-facing method asks m_APDU for the reader's
    /// card type and branches on it, so methods can be called in any order.
    /// </summary>
    public class NORNENIXLight
    {
        /// <summary>
        /// Card access object created once in Init and shared by all card operations; the signing
        /// methods additionally pass a PIN explicitly.
        /// </summary>
        private APDUMaster m_APDU;
        private string m_readername = String.Empty;

        #region constructor, members and helper function


        public NORNENIXLight()
        {
            this.Init("");
        }

        public NORNENIXLight(string CardPin)
        {
            this.Init(CardPin);
        }

        /// <summary>
        /// A null or empty PIN selects the parameterless APDUMaster constructor, so both public
        /// constructors end with a ready m_APDU.
        /// </summary>
        void Init(string sCardPin)
        {
            if (String.IsNullOrEmpty(sCardPin))
            {
                m_APDU = new APDUMaster();
            }
            else
            {
                m_APDU = new APDUMaster(sCardPin);
            }
        }
        #endregion


        #region functions for receipt


        /// <summary>
        /// Builds the string that becomes the JWS payload and, as a side effect, stores the
        /// encrypted counter in rkv.StandUmsatzZaehlerAES. The fields come in this order: algorithm
        /// id, KassenIdentifikation, Belegnummer, date, five amounts, encrypted counter,
        /// ZertifikatSeriennummer and chain value. SignRKSVReceipt later splits such strings on '_'
        /// and reads indexes 1 and 11, so this order must be kept and fields must not contain '_'.
        /// </summary>
        public void ConcatenateFields(ref RKSVReceipt rkv, out string result, byte[] aeskey, string algoShort, APDUMaster.CardOSVersion cardType)
        {
            result = "";
            // The counter is turned into whole hundredths: 12.34 becomes 1234.
            Int64 amount = Convert.ToInt64((rkv.StandUmsatzZaehlerPlain * 100));
            // Writes the 64-bit value big-endian, most significant byte first: 1234 (0x4D2) gives
            // 00 00 00 00 00 00 04 D2.
            byte[] amountAsByteArray = new byte[]
            {
                (byte) ((amount >> 56) & 0xFF),
                (byte) ((amount >> 48) & 0xFF),
                (byte) ((amount >> 40) & 0xFF),
                (byte) ((amount >> 32) & 0xFF),
                (byte) ((amount >> 24) & 0xFF),
                (byte) ((amount >> 16) & 0xFF),
                (byte) ((amount >> 8) & 0xFF),
                (byte) (amount & 0xFF)
            };
            // encrypt AES
            byte[] aesBytes;

            // The IV comes from KassenIdentifikation and Belegnummer through GetIV, so decryption
            // needs the same key and those same two fields. If encryption fails, aesBytes stays
            // null and the BlockCopy below throws to the caller.
            EncryptAES256_CTR(amountAsByteArray, out aesBytes, aeskey, rkv.KassenIdentifikation, rkv.Belegnummer);
            byte[] encryptedFirst8Bytes = new byte[8];
            System.Buffer.BlockCopy(aesBytes, 0, encryptedFirst8Bytes, 0, 8);

            string signature = "";
            // Only the first 8 encrypted bytes are kept on the receipt object.
            rkv.StandUmsatzZaehlerAES = Convert.ToBase64String(encryptedFirst8Bytes);

            // Continue with hashing

            SHA256 ccc = new SHA256Managed();
            // Chain value: SHA-256 over the UTF-8 text of SigVorrigerBeleg, cut to its first 8
            // bytes and Base64-encoded. Eight bytes always give 12 characters ending in one '='.
            byte[] hash = ccc.ComputeHash(System.Text.Encoding.UTF8.GetBytes(rkv.SigVorrigerBeleg));
            byte[] firstEight = new byte[8];
            System.Buffer.BlockCopy(hash, 0, firstEight, 0, firstEight.Length);
            signature = Convert.ToBase64String(firstEight);

            ccc.Dispose();
            string algoID = "";

            // GT card types map to one fixed id and AT card types to another. Any other card type
            // uses algoShort, which SignRKSVReceipt reads from the earlier payload in its fallback
            // path. Every id carries a leading and a trailing '_', so the payload always starts
            // with '_'.
            switch (cardType)
            {
                case APDUMaster.CardOSVersion.GT_OS_5_3:
                    algoID = "_R1-AT2_";
                    break;
                case APDUMaster.CardOSVersion.GT_OS_5_0:
                    algoID = "_R1-AT2_";
                    break;
                case APDUMaster.CardOSVersion.AT_OS_4_0:
                    algoID = "_R1-AT1_";
                    break;
                case APDUMaster.CardOSVersion.AT_OS_5_3:
                    algoID = "_R1-AT1_";
                    break;
                case APDUMaster.CardOSVersion.AT_OS_ACOS:
                    algoID = "_R1-AT1_";
                    break;
                default:
                    algoID = "_" + algoShort + "_";
                    break;
            }

            // From here each field is followed by '_' except the last, giving 13 elements when
            // split, the first of them empty.
            result = algoID + rkv.KassenIdentifikation + "_";
            result = result + rkv.Belegnummer + "_";
            result = result + Helpers.ConvertDateTimeToISOTime(rkv.BelegDatumUhrzeit) + "_";
            Decimal z = rkv.BetragSatzNormal;
            // Amounts use two decimals and the invariant culture, so the separator is '.' on every
            // system locale: 7.5 gives "7.50" and -3 gives "-3.00".
            result = result + z.ToString("0.00", CultureInfo.InvariantCulture) + "_";
            Decimal a = rkv.BetragSatzErmaessigt1;
            result = result + a.ToString("0.00", CultureInfo.InvariantCulture) + "_";
            Decimal b = rkv.BetragSatzErmaessigt2;
            result = result + b.ToString("0.00", CultureInfo.InvariantCulture) + "_";
            Decimal c = rkv.BetragSatzNull;
            result = result + c.ToString("0.00", CultureInfo.InvariantCulture) + "_";
            Decimal d = rkv.BetragSatzBesonders;
            result = result + d.ToString("0.00", CultureInfo.InvariantCulture) + "_";
            // The payload embeds Base64 of the whole aesBytes array, while StandUmsatzZaehlerAES
            // above holds its first 8 bytes.
            result = result + Convert.ToBase64String(aesBytes) + "_";
            result = result + rkv.ZertifikatSeriennummer + "_";
            result = result + signature;
        }

        /// <summary>
        /// Uses the same layout and algorithm-id choice as ConcatenateFields. The only difference
        /// is that the counter field holds Base64 of specialMarker's UTF-8 bytes. No encryption
        /// takes place and rkv.StandUmsatzZaehlerAES is left untouched.
        /// </summary>
        public void ConcatenateFieldsSpecial(string specialMarker, ref RKSVReceipt rkv, out string result, byte[] aeskey, string algoShort, APDUMaster.CardOSVersion cardType)
        {

            string sha256HashSixteen = "";
            SHA256 managed = new SHA256Managed();
            byte[] hash = managed.ComputeHash(System.Text.Encoding.UTF8.GetBytes(rkv.SigVorrigerBeleg));
            byte[] firstEight = new byte[8];
            System.Buffer.BlockCopy(hash, 0, firstEight, 0, firstEight.Length);
            sha256HashSixteen = Convert.ToBase64String(firstEight);

            managed.Dispose();
            string algoID = "";

            switch (cardType)
            {
                case APDUMaster.CardOSVersion.GT_OS_5_3:
                    algoID = "_R1-AT2_";
                    break;
                case APDUMaster.CardOSVersion.GT_OS_5_0:
                    algoID = "_R1-AT2_";
                    break;
                case APDUMaster.CardOSVersion.AT_OS_4_0:
                    algoID = "_R1-AT1_";
                    break;
                case APDUMaster.CardOSVersion.AT_OS_5_3:
                    algoID = "_R1-AT1_";
                    break;
                case APDUMaster.CardOSVersion.AT_OS_ACOS:
                    algoID = "_R1-AT1_";
                    break;
                default:
                    algoID = "_" + algoShort + "_";
                    break;
            }

            result = algoID + rkv.KassenIdentifikation + "_";
            result = result + rkv.Belegnummer + "_";
            result = result + Helpers.ConvertDateTimeToISOTime(rkv.BelegDatumUhrzeit) + "_";
            Decimal z = rkv.BetragSatzNormal;
            result = result + z.ToString("0.00", CultureInfo.InvariantCulture) + "_";
            Decimal a = rkv.BetragSatzErmaessigt1;
            result = result + a.ToString("0.00", CultureInfo.InvariantCulture) + "_";
            Decimal b = rkv.BetragSatzErmaessigt2;
            result = result + b.ToString("0.00", CultureInfo.InvariantCulture) + "_";
            Decimal c = rkv.BetragSatzNull;
            result = result + c.ToString("0.00", CultureInfo.InvariantCulture) + "_";
            Decimal d = rkv.BetragSatzBesonders;
            result = result + d.ToString("0.00", CultureInfo.InvariantCulture) + "_";

            // Example: a specialMarker of "AB" is written as "QUI=".
            result = result + Convert.ToBase64String(Encoding.UTF8.GetBytes(specialMarker)) + "_";
            result = result + rkv.ZertifikatSeriennummer + "_";
            result = result + sha256HashSixteen;

        }

        /// <summary>
        /// Decrypts with the IV that GetIV derives from kassenid and renummer; the key and both
        /// strings must match those given to EncryptAES256_CTR. On any exception decrypted is null
        /// and a GENERAL_ERROR RetVal carries the message.
        /// </summary>
        public RetVal DecryptAES256_CTR(
            byte[] encrypted,
            out byte[] decrypted,
            byte[] key,
            string kassenid,
            string renummer)
        {

            try
            {
                // The IV is handed to the Aes256CounterMode constructor; CreateDecryptor receives
                // only the key and null.
                using (Aes256CounterMode crypto = new Aes256CounterMode(this.GetIV(kassenid, renummer)))
                {
                    MemoryStream ms = new MemoryStream();
                    var cryptoStream = new CryptoStream(
                        ms,
                        crypto.CreateDecryptor(key, null),
                        CryptoStreamMode.Write);
                    cryptoStream.Write(encrypted, 0, encrypted.Length);
                    // Closing the CryptoStream flushes the final block into ms, so ms.ToArray must
                    // come after this call or the output could be short.
                    cryptoStream.Close();

                    decrypted = ms.ToArray();
                    crypto.Dispose();
                    return RetVal.OK();
                }
            }
            catch (Exception e)
            {
                decrypted = null;
                return RetVal.Error(e.Message, RetVal.Err_codes.GENERAL_ERROR);
            }
        }

        /// <summary>
        /// Password variant: key and IV do not depend on any receipt, so text encrypted by the
        /// matching EncryptAES256_CTR overload with the same password decrypts here. On failure
        /// decrypted keeps the value the caller passed in, because only the success path writes
        /// this ref parameter.
        /// </summary>
        public RetVal DecryptAES256_CTR(
            string password,
            ref string decrypted,
            byte[] encrypted)
        {

            try
            {

                // The IV is always GetIV("00000001", "00000001"), the same value for every call of
                // both password overloads.
                using (Aes256CounterMode crypto = new Aes256CounterMode(this.GetIV("00000001", "00000001")))
                {
                    byte[] pass = Encoding.UTF8.GetBytes(password);

                    // Derives the key with Rfc2898DeriveBytes using a fixed nine-byte salt and
                    // 1000 iterations, taking 32 bytes for AES-256. The same password therefore
                    // always gives the same key.
                    Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(pass, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }, 1000);
                    byte[] key = pdb.GetBytes(32);

                    MemoryStream ms = new MemoryStream();
                    var cryptoStream = new CryptoStream(
                        ms,
                        crypto.CreateDecryptor(key, null),
                        CryptoStreamMode.Write);
                    cryptoStream.Write(encrypted, 0, encrypted.Length);
                    cryptoStream.Close();


                    // The decrypted bytes are read as UTF-8, the encoding the encrypting overload
                    // uses.
                    decrypted = Encoding.UTF8.GetString(ms.ToArray());

                    crypto.Dispose();

                }
                return RetVal.OK();
            }
            catch (Exception e)
            {

                return RetVal.Error(e.Message, RetVal.Err_codes.GENERAL_ERROR);
            }
        }
        /// <summary>
        /// Encrypts with the IV from GetIV(kassenid, renummer); ConcatenateFields uses this for the
        /// 8-byte turnover counter. On exception encrypted is null and the error message is
        /// returned.
        /// </summary>
        public RetVal EncryptAES256_CTR(
            byte[] decrypted,
            out byte[] encrypted,
            byte[] key,
            string kassenid,
            string renummer)
        {

            try
            {
                using (Aes256CounterMode crypto = new Aes256CounterMode(this.GetIV(kassenid, renummer)))
                {
                    var ms = new MemoryStream();
                    var cryptoStream = new CryptoStream(
                            ms,
                            crypto.CreateEncryptor(key, null),
                            CryptoStreamMode.Write);
                    cryptoStream.Write(decrypted, 0, decrypted.Length);
                    // Closing flushes the last block before ms is read.
                    cryptoStream.Close();

                    encrypted = ms.ToArray();

                    crypto.Dispose();
                }
                return RetVal.OK();

            }
            catch (Exception e)
            {
                encrypted = null;
                return RetVal.Error(e.Message, RetVal.Err_codes.GENERAL_ERROR);
            }
        }
        /// <summary>
        /// Password counterpart of the ref-string DecryptAES256_CTR. It UTF-8 encodes the text and
        /// encrypts it with the fixed IV and the password-derived key. The caller's array is
        /// replaced with the result, or set to null on any exception.
        /// </summary>
        public RetVal EncryptAES256_CTR(
            string password,
            string decrypted,
            ref byte[] encrypted)
        {

            try
            {
                using (Aes256CounterMode crypto = new Aes256CounterMode(this.GetIV("00000001", "00000001")))
                {
                    byte[] pass = Encoding.UTF8.GetBytes(password);

                    // Must stay identical to the derivation in the decrypting overload, or data
                    // encrypted here cannot be decrypted there.
                    Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(pass, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }, 1000);
                    byte[] key = pdb.GetBytes(32);

                    var ms = new MemoryStream();
                    var cryptoStream = new CryptoStream(
                            ms,
                            crypto.CreateEncryptor(key, null),
                            CryptoStreamMode.Write);
                    byte[] plainBytes = Encoding.UTF8.GetBytes(decrypted);
                    cryptoStream.Write(plainBytes, 0, plainBytes.Length);
                    cryptoStream.Close();

                    encrypted = ms.ToArray();

                    crypto.Dispose();
                }
                return RetVal.OK();

            }
            catch (Exception e)
            {
                encrypted = null;
                return RetVal.Error(e.Message, RetVal.Err_codes.GENERAL_ERROR);
            }
        }

        /// <summary>
        /// Assembles a JSON-shaped export by string concatenation. certificate is placed in quotes,
        /// certificateChain is inserted verbatim and must already be a complete key-value fragment,
        /// and each compact JWS is quoted on its own line. Nothing is escaped, so values must not
        /// contain quotes. On exception export holds the message and false is returned; a null
        /// receipt array ends up there.
        /// </summary>
        public bool ExportJWS(
            string certificate,
            string certificateChain,
            string[] jwsCompactReceipts,
            ref string export)
        {


            try
            {
                export = "";
                export = export + "{ \"Belege-Gruppe\": [";
                export = export + "{\"Signaturzertifikat\":\"";
                export = export + certificate + "\",\r\n";
                export = export + certificateChain + ",\r\n";

                export = export + "\"Belege-kompakt\": [\r\n";
                foreach (string data in jwsCompactReceipts)
                {
                    export = export + "\"" + data + "\",\r\n";
                }

                // Strips the trailing \r\n and comma after the last receipt so the array closes
                // cleanly: entries a and b end as "a",\r\n"b"]}]}. With no receipts the newline
                // after '[' is removed and the array is empty.
                export = export.TrimEnd('\n');
                export = export.TrimEnd('\r');
                export = export.TrimEnd(',');

                export = export + "]}]}";

                return true;
            }
            catch (Exception e)
            {
                export = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the certificate serial number in the way the card type allows. GT cards and
        /// AT_OS_4_0 parse the card certificate directly. AT_OS_5_3 and AT_OS_ACOS read it from the
        /// card; when Helpers.IsValidCertificate rejects it, they ask an RKWrapper instead and
        /// return that wrapper so signing can reuse it. For other card types, or a failed GetInfo,
        /// serialnumber stays null while OK is still returned.
        /// </summary>
        public RetVal GetCertificateSerialNumber(string readerName, out string serialnumber, out RKWrapper wrapper)
        {
            String saReaderList;
            String certificate;
            RetVal ret;
            // GetCardType runs outside the try, so an exception here reaches the caller instead of
            // becoming a RetVal.
            APDUMaster.CardOSVersion cardType = m_APDU.GetCardType(readerName);
            wrapper = null;
            serialnumber = null;
            certificate = string.Empty;
            try
            {
                switch (cardType)
                {
                    case APDUMaster.CardOSVersion.GT_OS_5_3:
                        byte[] certData;
                        certData = m_APDU.GetCert(readerName);
                        System.Security.Cryptography.X509Certificates.X509Certificate2 cert =
                            new System.Security.Cryptography.X509Certificates.X509Certificate2(certData);
                        serialnumber = cert.SerialNumber;
                        break;
                    case APDUMaster.CardOSVersion.GT_OS_5_0:
                        certData = m_APDU.GetCert(readerName);

                        X509Certificate2 cert2 = new X509Certificate2(certData);
                        serialnumber = cert2.SerialNumber;
                        break;
                    case APDUMaster.CardOSVersion.AT_OS_4_0:
                        m_APDU.GetPublicCertificateBlopATrust(readerName, out certificate);

                        // AT_OS_4_0 delivers the certificate as Base64 text, so it is decoded
                        // before parsing.
                        X509Certificate2 _cert = new X509Certificate2(Convert.FromBase64String(certificate));
                        serialnumber = _cert.SerialNumber;
                        break;
                    case APDUMaster.CardOSVersion.AT_OS_5_3:
                        // Any parse exception from the on-card bytes ends in the catch below as
                        // GENERAL_ERROR; the wrapper fallback applies only to a certificate that
                        // parses but is rejected.
                        X509Certificate2 cert3 = new X509Certificate2(m_APDU.GetCertAT53(readerName));

                        if (Helpers.IsValidCertificate(cert3))
                        {
                            serialnumber = cert3.SerialNumber;
                        }
                        else
                        {
                            // we need the headers when using the external lib
                            wrapper = new RKWrapper();
                            // Only a 0 result from GetInfo yields a serial number; the wrapper is
                            // handed out through the out parameter either way.
                            int retWrapper = 0;
                            retWrapper = wrapper.GetInfo(out saReaderList, out X509Certificate aTCert, out X509Certificate dummy);
                            if (retWrapper == 0)
                                serialnumber = aTCert.GetSerialNumberString();
                        }
                        break;

                    case APDUMaster.CardOSVersion.AT_OS_ACOS:
                        X509Certificate2 cert4 = new X509Certificate2(m_APDU.GetCertAT53(readerName));
                        if (Helpers.IsValidCertificate(cert4))
                        {
                            serialnumber = cert4.SerialNumber;
                        }
                        else
                        {
                            // we need the headers when using the external lib
                            wrapper = new RKWrapper();
                            int retWrapper = 0;
                            retWrapper = wrapper.GetInfo(out saReaderList, out X509Certificate aTCert, out X509Certificate dummy);
                            if (retWrapper == 0)
                                serialnumber = aTCert.GetSerialNumberString();
                        }
                        break;
                }

                // OK is returned whenever no exception occurred, even if serialnumber is still
                // null, so callers test it for null or empty.
                ret = RetVal.OK();
            }
            catch (Exception e)
            {
                ret = RetVal.Error(e.Message, RetVal.Err_codes.GENERAL_ERROR);
            }

            return ret;
        }


        /// <summary>
        /// Returns the card certificate as Base64 text. It uses the same card-type branches and
        /// RKWrapper fallback as GetCertificateSerialNumber, but does not hand the wrapper back.
        /// Unknown card types or a nonzero GetInfo leave certificate null while OK is returned.
        /// </summary>
        public RetVal GetCardCertificate(string readerName, out string certificate)
        {
            certificate = null;
            RetVal ret;
            byte[] certData;
            APDUMaster.CardOSVersion cardType = m_APDU.GetCardType(readerName);
            try
            {
                switch (cardType)
                {
                    case APDUMaster.CardOSVersion.GT_OS_5_3:
                        certData = m_APDU.GetCert(readerName);
                        certificate = Convert.ToBase64String(certData);
                        break;
                    case APDUMaster.CardOSVersion.GT_OS_5_0:
                        certData = m_APDU.GetCert(readerName);
                        certificate = Convert.ToBase64String(certData);
                        break;
                    case APDUMaster.CardOSVersion.AT_OS_4_0:
                        // This card type already yields Base64 text, so no encoding is needed
                        // here.
                        m_APDU.GetPublicCertificateBlopATrust(readerName, out certificate);
                        break;
                    case APDUMaster.CardOSVersion.AT_OS_5_3:
                        // due to FW 2.0.4 we have to do this:
                        X509Certificate2 cert = new X509Certificate2(m_APDU.GetCertAT53(readerName));

                        if (Helpers.IsValidCertificate(cert))
                        {
                            certificate = Convert.ToBase64String(cert.RawData);
                        }
                        else
                        {
                            // Fallback when the on-card certificate fails
                            // Helpers.IsValidCertificate: the certificate comes from
                            // RKWrapper.GetInfo, and its reader list output is ignored.
                            RKWrapper wrapper = new RKWrapper();
                            int retWrapper = 0;
                            retWrapper = wrapper.GetInfo(out var reader, out X509Certificate aTCert, out X509Certificate dummy);
                            if (retWrapper == 0)
                                certificate = Convert.ToBase64String(aTCert.GetRawCertData());

                        }
                        break;

                    case APDUMaster.CardOSVersion.AT_OS_ACOS:
                        X509Certificate2 acosCert = new X509Certificate2(m_APDU.GetCertAT53(readerName));

                        if (Helpers.IsValidCertificate(acosCert))
                        {
                            certificate = Convert.ToBase64String(acosCert.RawData);
                        }
                        else
                        {
                            // we need the headers when using the external lib
                            RKWrapper wrapper = new RKWrapper();
                            int retWrapper = 0;
                            retWrapper = wrapper.GetInfo(out var reader, out X509Certificate aTCert, out X509Certificate dummy);
                            if (retWrapper == 0)
                                certificate = Convert.ToBase64String(aTCert.GetRawCertData());
                        }
                        break;
                }

                ret = RetVal.OK();
            }
            catch (Exception e)
            {
                ret = RetVal.Error(e.Message, RetVal.Err_codes.GENERAL_ERROR);
            }

            return ret;
        }

        /// <summary>
        /// Derives the 16-byte IV by hashing the UTF-8 bytes of kassenID followed by belegNummer
        /// with SHA-256 and keeping the first 16 of the 32 bytes. The password overloads call it
        /// with "00000001" twice, so their IV is constant.
        /// </summary>
        public byte[] GetIV(string kassenID, string belegNummer)
        {
            string roh = kassenID + belegNummer;
            byte[] rohBytes = Encoding.UTF8.GetBytes(roh);
            rohBytes = SHA256.Create().ComputeHash(rohBytes);
            byte[] FirstEight = new byte[16];
            Array.Copy(rohBytes, 0, FirstEight, 0, 16);
            return FirstEight;
        }

        /// <summary>
        /// Renders text in 16-point Courier New onto a fixed 1000x200 bitmap; anything drawn beyond
        /// that area is clipped.
        /// </summary>
        private Image GetOCRAImage(string input)
        {
            Image img = new Bitmap(1000, 200);
            Graphics g = Graphics.FromImage(img);
            Font os = new Font(new FontFamily("Courier New"), 16, FontStyle.Regular);
            g.MeasureString(input, os);
            for (int i = 0; i < input.Length; i++)
            {
                // Inserts \r\n at every index that is a multiple of 64, including index 0. The
                // loop re-reads input.Length, so the inserted characters count toward later
                // positions.
                if ((i % 64) == 0)
                {
                    input = input.Insert(i, "\r\n");
                }
            }
            g.DrawString(input, os, Brushes.Black, new Point(1, 1));
            g.Save();
            return img;

        }

        /// <summary>
        /// Turns a signed compact JWS into display forms. The text is the decoded payload, then
        /// '_', then the signature re-encoded as standard Base64 rather than Base64url. That text
        /// is drawn as a 256x256 QR code and as a multi-line text image; both are stored
        /// JPEG-encoded in Base64 together with the text. A token without three '.'-separated parts
        /// throws inside the try and yields null output and GENERAL_ERROR.
        /// </summary>
        public RetVal GetQrCode(
            ref RKSVReceipt receipt,
            out RKSVReceiptOutput output
            )
        {
            try
            {
                Bitmap ajpeg = new Bitmap(256, 256);
                QrCodeImgControl qr = new QrCodeImgControl
                {
                    Width = 256,
                    Height = 256
                };
                string[] tokens = receipt.JWSToken.Split('.');
                // tokens[0], the header, is not needed for the printed text.
                byte[] payLoadDecoded = Helpers.Base64UrlDecode(tokens[1]);
                byte[] sigDecoded = Helpers.Base64UrlDecode(tokens[2]);

                qr.BackColor = System.Drawing.Color.White;
                // Appending the signature as one more '_' field gives the printed text one element
                // more than the payload.
                qr.Text = Encoding.UTF8.GetString(payLoadDecoded) + "_" + Convert.ToBase64String(sigDecoded);
                // DrawToBitmap captures the control's current appearance, so Text and BackColor
                // must be set before this call.
                qr.DrawToBitmap(ajpeg, new Rectangle(0, 0, 256, 256));

                MemoryStream ms = new MemoryStream();
                ajpeg.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                output = new RKSVReceiptOutput();
                output.JWSToken = receipt.JWSToken;
                output.QROutput = Convert.ToBase64String(ms.ToArray());
                output.QRText = qr.Text;


                // The text image uses exactly the same string as the QR code.
                string ocrResult = Encoding.UTF8.GetString(payLoadDecoded) + "_" + Convert.ToBase64String(sigDecoded);
                Image img = GetOCRAImage(ocrResult);

                MemoryStream ms2 = new MemoryStream();
                img.Save(ms2, System.Drawing.Imaging.ImageFormat.Jpeg);
                output.OCRAOutput = Convert.ToBase64String(ms2.ToArray());
                output.OCRAText = ocrResult;
            }
            catch (Exception e)
            {
                output = null;
                RKSVReceipt receipt1 = new RKSVReceipt();
                receipt1.JWSToken = e.Message;
                return RetVal.Error(e.Message, RetVal.Err_codes.GENERAL_ERROR);

            }

            return RetVal.OK();
        }


        /// <summary>
        /// Performs the same text conversion as GetQrCode without any imaging; GetQrCodeBase64
        /// builds on it.
        /// </summary>
        public RetVal GetQrCodeString(
            string jwsInput,
            out string qrOutput)
        {

            try
            {
                string[] tokens = jwsInput.Split('.');
                byte[] payLoadDecoded = Helpers.Base64UrlDecode(tokens[1]);
                byte[] sigDecoded = Helpers.Base64UrlDecode(tokens[2]);
                qrOutput = Encoding.UTF8.GetString(payLoadDecoded) + "_" + Convert.ToBase64String(sigDecoded);
                return RetVal.OK();
            }
            catch (Exception e)
            {
                qrOutput = null;
                return RetVal.Error(e.Message, RetVal.Err_codes.GENERAL_ERROR);
            }
        }
        public RetVal GetQrCodeBase64(
            string jwsInput,
            out string qrOutput)
        {
            // Starts as an error so that any path that skips the success assignment reports
            // failure; a failed GetQrCodeString replaces it with its own error.
            RetVal suc = RetVal.Error("Cannot create Base 64 decoded string.", RetVal.Err_codes.GENERAL_ERROR);
            try
            {
                qrOutput = null;
                Bitmap ajpeg = new Bitmap(256, 256);
                QrCodeImgControl qr = new QrCodeImgControl
                {
                    Width = 256,
                    Height = 256
                };

                string output = "";
                suc = GetQrCodeString(jwsInput, out output);
                // The QR image is rendered only when the text conversion succeeded; otherwise
                // qrOutput stays null.
                if (suc.Passed)
                {
                    qr.BackColor = System.Drawing.Color.White;
                    qr.Text = output;
                    qr.DrawToBitmap(ajpeg, new Rectangle(0, 0, 256, 256));
                    MemoryStream ms = new MemoryStream();
                    ajpeg.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                    qrOutput = Convert.ToBase64String(ms.ToArray());
                    suc = RetVal.OK();
                }
            }
            catch (Exception e)
            {
                qrOutput = null;
                suc = RetVal.Error(e.Message, RetVal.Err_codes.GENERAL_ERROR);
            }
            return suc;
        }

        /// <summary>
        /// Returns OK without contacting any card or reader.
        /// </summary>
        public RetVal IsServiceAvailable()
        {
            return RetVal.OK();
        }


        /// <summary>
        /// Derives a 256 bit AES key from the initial value.
        /// </summary>
        /// <param name="password">The initial value, at least 16 characters long.</param>
        /// <param name="result">The base64 encoded key.</param>
        /// <param name="errorMessage">Output of the error message.</param>
        /// <returns>True if the method succeeds, otherwise false.</returns>
        public bool GenerateAes256Key(
            string password,
            ref string result,
            ref string errorMessage)
        {
            try
            {
                // Length is counted in UTF-16 characters before UTF-8 encoding, and a null
                // password throws into the catch with the exception text in errorMessage. The key
                // is the SHA-256 of the UTF-8 bytes, Base64-encoded to 44 characters.
                if (password.Length >= 16)
                {
                    var bPass = Encoding.UTF8.GetBytes(password);
                    var bArray = new SHA256Managed().ComputeHash(bPass);

                    if (bArray.Length == 32)
                    {
                        result = Convert.ToBase64String(bArray);
                        return true;
                    }
                    else
                    {
                        errorMessage = "Key has bad length.";
                        return false;
                    }
                }
                else
                {
                    errorMessage = "The length of the initial value must be at least 16.";
                    return false;
                }
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Public entry point for normal receipts: signs through SignRKSVReceipt, then always tries
        /// to render QR and text output. If signing fails, the token is built from the existing
        /// JWSHeader and JWSPayload plus the Base64url of a fixed failure text as its signature.
        /// Output is still rendered and an error is returned. cardPIN comes before reader here, the
        /// reverse of SignReceiptSpecial.
        /// </summary>
        public RetVal SignReceipt(
            RKSVReceipt receipt,
            out RKSVReceiptOutput output,
            byte[] aeskey,
            string cardSerial,
            string cardPIN,
            string reader
            )
        {

            try
            {
                // No certificate Found or no card readers found: due to belege-generation-kassen-sig-erstellung.pdf this is error and stop immediately
                bool specialReceipt = false;
                output = new RKSVReceiptOutput();
                // SignRKSVReceipt takes aeskey, PIN and reader in that order.
                if (!SignRKSVReceipt(ref receipt, out byte[] chainedBytes, out byte[] signature, aeskey, cardPIN, reader))
                {
                    byte[] failMsg = Encoding.UTF8.GetBytes("Sicherheitseinrichtung ausgefallen");
                    // SignRKSVReceipt returns false only after it has set JWSHeader and
                    // JWSPayload, so these describe this receipt; only the signature part is
                    // replaced.
                    receipt.JWSToken = receipt.JWSHeader + "." + receipt.JWSPayload + "." + Helpers.Base64UrlEncode(failMsg);
                    specialReceipt = true;
                }
                // Runs for both signed and failure tokens, since the failure token also has three
                // '.'-separated parts; output is replaced by what GetQrCode produces.
                RetVal suc = GetQrCode(ref receipt, out output);
                if (!suc.Passed)
                {
                    return RetVal.Error("Sicherheitseinrichtung ausgefallen", RetVal.Err_codes.RECEIPT_NOT_CORRECT);
                }
                else
                {
                    // The rendered output of the failure token stays in output even though the
                    // result is an error.
                    if (specialReceipt)
                        return RetVal.Error("Sicherheitseinrichtung ausgefallen");
                }


                return RetVal.OK();
            }
            catch (Exception e)
            {
                output = null;
                return RetVal.Error(e.Message, RetVal.Err_codes.GENERAL_ERROR);
            }
        }



        /// <summary>
        /// Counterpart of SignReceipt for receipts whose counter field is replaced by
        /// specialMarker, via SignRKSVReceiptSpecial. Failure handling is the same, except that a
        /// GetQrCode failure returns an error without RECEIPT_NOT_CORRECT. reader comes before
        /// cardPIN here.
        /// </summary>
        public RetVal SignReceiptSpecial(
            string specialMarker,
            RKSVReceipt receipt,
            out RKSVReceiptOutput output,
            byte[] aeskey,
            string reader,
            string cardPIN)
        {

            try
            {
                // No certificate Found or no card readers found: due to belege-generation-kassen-sig-erstellung.pdf this is error and stop immediately
                bool specialReceipt = false;
                output = new RKSVReceiptOutput();
                if (!SignRKSVReceiptSpecial(specialMarker, ref receipt, out byte[] chainedBytes, out byte[] signature, aeskey, cardPIN, reader))
                {
                    byte[] failMsg = Encoding.UTF8.GetBytes("Sicherheitseinrichtung ausgefallen");
                    receipt.JWSToken = receipt.JWSHeader + "." + receipt.JWSPayload + "." + Helpers.Base64UrlEncode(failMsg);
                    specialReceipt = true;
                }
                RetVal suc = GetQrCode(ref receipt, out output);
                if (!suc.Passed)
                {
                    return RetVal.Error("Sicherheitseinrichtung ausgefallen");
                }
                else
                {
                    if (specialReceipt)
                        return RetVal.Error("Sicherheitseinrichtung ausgefallen");
                }


                return RetVal.OK();
            }
            catch (Exception e)
            {
                output = null;
                return RetVal.Error(e.Message, RetVal.Err_codes.GENERAL_ERROR);
            }
        }


        /// <summary>
        /// Fills the receipt's JWS fields and JWSToken. It finds the certificate serial for the
        /// card type, builds the payload with ConcatenateFields, and Base64url-encodes a fixed
        /// header and the payload. It then signs "header.payload" on the card and joins header,
        /// payload and signature with '.'. Returns false only when card signing fails; errors while
        /// building the payload propagate as exceptions.
        /// </summary>
        public bool SignRKSVReceipt(
            ref RKSVReceipt rkv,
            out byte[] chainedBytes,
            out byte[] signature,
            byte[] aeskey,
            string pin,
            string reader)
        {
            string result;

            string algoShort = string.Empty;

            // Outside the try: an exception from GetCardType leaves this method at once.
            APDUMaster.CardOSVersion cardType = m_APDU.GetCardType(reader);
            RKWrapper wrapper = null;
            try
            {
                switch (cardType)
                {
                    case APDUMaster.CardOSVersion.GT_OS_5_3:
                        result = "";
                        RetVal success = GetCertificateSerialNumber(reader, out result, out wrapper);
                        if (success.Passed)
                        {
                            rkv.ZertifikatSeriennummer = result;
                        }
                        break;
                    case APDUMaster.CardOSVersion.GT_OS_5_0:
                        result = "";
                        success = GetCertificateSerialNumber(reader, out result, out wrapper);
                        if (success.Passed)
                        {
                            rkv.ZertifikatSeriennummer = result;
                        }
                        break;
                    case APDUMaster.CardOSVersion.AT_OS_4_0:
                        result = "";
                        success = GetCertificateSerialNumber(reader, out result, out wrapper);
                        if (success.Passed)
                        {
                            rkv.ZertifikatSeriennummer = result;
                        }
                        break;
                    case APDUMaster.CardOSVersion.AT_OS_5_3:
                        result = "";
                        success = GetCertificateSerialNumber(reader, out result, out wrapper);
                        if (success.Passed)
                        {
                            rkv.ZertifikatSeriennummer = result;
                        }
                        break;
                    case APDUMaster.CardOSVersion.AT_OS_ACOS:
                        result = "";
                        success = GetCertificateSerialNumber(reader, out result, out wrapper);
                        if (success.Passed)
                        {
                            rkv.ZertifikatSeriennummer = result;
                        }
                        break;
                    default:
                        chainedBytes = null;
                        signature = null;
                        break;
                }

                // A missing serial, whether from any card type or from an unrecognised one, is
                // forced into the catch below by throwing.
                if ((rkv.ZertifikatSeriennummer == null) || rkv.ZertifikatSeriennummer == "")
                    throw new NullReferenceException();
            }
            catch (Exception)
            {


                // Fallback: SigVorrigerBeleg is read as a compact JWS whose payload has the
                // ConcatenateFields layout. Splitting "_R1-AT1_K_B_D_n_e1_e2_z_b_C_S_H" on '_'
                // gives an empty element 0, the id R1-AT1 at 1 and the serial S at 11; both are
                // reused for this receipt. An exception here, such as a value without '.', leaves
                // the method.
                string[] HSMtokens = rkv.SigVorrigerBeleg.Split('.');
                string hData = Encoding.UTF8.GetString(Helpers.Base64UrlDecode(HSMtokens[1]));
                // cut
                string[] HSMelems = hData.Split('_');
                rkv.ZertifikatSeriennummer = HSMelems[11];
                algoShort = HSMelems[1];
            }

            // Receives cardType even after the fallback, so known card types still select their
            // fixed algorithm id; algoShort matters only for other types.
            ConcatenateFields(ref rkv, out result, aeskey, algoShort, cardType);
            chainedBytes = System.Text.Encoding.UTF8.GetBytes(result);
            // The header text is fixed; its Base64url form is the first JWS part.
            string JWSHeaderED25519 = "{\"alg\":\"ES256\"}";
            rkv.JWSHeader = Helpers.Base64UrlEncode(Encoding.UTF8.GetBytes(JWSHeaderED25519));
            rkv.JWSPayload = Helpers.Base64UrlEncode(chainedBytes);
            result = rkv.JWSHeader + "." + rkv.JWSPayload;
            byte[] sigBytes = null;
            // The card signs the UTF-8 bytes of "header.payload". The wrapper from
            // GetCertificateSerialNumber is passed by ref so AT_OS_ACOS signing can reuse it or
            // create one.
            if (!SignStringRKVCard(reader, Encoding.UTF8.GetBytes(result), out sigBytes, pin, ref wrapper))
            {
                signature = null;
                return false;
            }

            signature = sigBytes;
            rkv.JWSSignature = Helpers.Base64UrlEncode(sigBytes);
            // Joins the three parts with '.' into the compact form that GetQrCode and VerifyJWS
            // later split.
            string[] composite = { rkv.JWSHeader, ".", rkv.JWSPayload, ".", rkv.JWSSignature };
            rkv.JWSToken = String.Concat(composite);
            return true;
        }

        /// <summary>
        /// Identical to SignRKSVReceipt apart from building the payload with
        /// ConcatenateFieldsSpecial, so the serial fallback and signing rules there apply here too.
        /// </summary>
        public bool SignRKSVReceiptSpecial(
            string specialMarker,
            ref RKSVReceipt rkv,
            out byte[] chainedBytes,
            out byte[] signature,
            byte[] aeskey,
            string pin,
            string reader)
        {
            string result;

            string algoShort = string.Empty;

            APDUMaster.CardOSVersion cardType = m_APDU.GetCardType(reader);
            RKWrapper wrapper = null;
            try
            {
                switch (cardType)
                {
                    case APDUMaster.CardOSVersion.GT_OS_5_3:
                        result = "";
                        RetVal success = GetCertificateSerialNumber(reader, out result, out wrapper);
                        if (success.Passed)
                        {
                            rkv.ZertifikatSeriennummer = result;
                        }
                        break;
                    case APDUMaster.CardOSVersion.GT_OS_5_0:
                        result = "";
                        success = GetCertificateSerialNumber(reader, out result, out wrapper);
                        if (success.Passed)
                        {
                            rkv.ZertifikatSeriennummer = result;
                        }
                        break;
                    case APDUMaster.CardOSVersion.AT_OS_4_0:
                        result = "";
                        success = GetCertificateSerialNumber(reader, out result, out wrapper);
                        if (success.Passed)
                        {
                            rkv.ZertifikatSeriennummer = result;
                        }
                        break;
                    case APDUMaster.CardOSVersion.AT_OS_5_3:
                        result = "";
                        success = GetCertificateSerialNumber(reader, out result, out wrapper);
                        if (success.Passed)
                        {
                            rkv.ZertifikatSeriennummer = result;
                        }
                        break;
                    case APDUMaster.CardOSVersion.AT_OS_ACOS:
                        result = "";
                        success = GetCertificateSerialNumber(reader, out result, out wrapper);
                        if (success.Passed)
                        {
                            rkv.ZertifikatSeriennummer = result;
                        }
                        break;
                    default:
                        chainedBytes = null;
                        signature = null;
                        break;
                }

                if ((rkv.ZertifikatSeriennummer == null) || rkv.ZertifikatSeriennummer == "")
                    throw new NullReferenceException();
            }
            catch (Exception)
            {

                string[] HSMtokens = rkv.SigVorrigerBeleg.Split('.');
                string hData = Encoding.UTF8.GetString(Helpers.Base64UrlDecode(HSMtokens[1]));
                // cut
                string[] HSMelems = hData.Split('_');
                rkv.ZertifikatSeriennummer = HSMelems[11];
                algoShort = HSMelems[1];
            }

            ConcatenateFieldsSpecial(specialMarker, ref rkv, out result, aeskey, algoShort, cardType);
            chainedBytes = System.Text.Encoding.UTF8.GetBytes(result);
            string JWSHeaderED25519 = "{\"alg\":\"ES256\"}";
            rkv.JWSHeader = Helpers.Base64UrlEncode(Encoding.UTF8.GetBytes(JWSHeaderED25519));
            rkv.JWSPayload = Helpers.Base64UrlEncode(chainedBytes);
            result = rkv.JWSHeader + "." + rkv.JWSPayload;
            byte[] sigBytes = null;
            if (!SignStringRKVCard(reader, Encoding.UTF8.GetBytes(result), out sigBytes, pin, ref wrapper))
            {
                signature = null;
                return false;
            }

            
            signature = sigBytes;
            rkv.JWSSignature = Helpers.Base64UrlEncode(sigBytes);
            string[] composite = { rkv.JWSHeader, ".", rkv.JWSPayload, ".", rkv.JWSSignature };
            rkv.JWSToken = String.Concat(composite);
            return true;
        }


        /// <summary>
        /// Dispatches signing of input to the APDUMaster method that fits the reader's card type.
        /// GT cards share SignData, while each AT type has its own method. Every failure, including
        /// unknown card types and exceptions, yields false with result null.
        /// </summary>
        public bool SignStringRKVCard(
            string readerName,
            byte[] input,
            out byte[] result,
            string pin,
            ref RKWrapper rkw)
        {
            APDUMaster.CardOSVersion cardOsversion;
            try
            {
                // The card type is queried again here rather than passed in, so this method also
                // works when called directly.
                cardOsversion = m_APDU.GetCardType(readerName);
                switch (cardOsversion)
                {
                    case APDUMaster.CardOSVersion.GT_OS_5_3:
                        if (!m_APDU.SignData(readerName, input, out result, pin, cardOsversion))
                        {
                            result = null;
                            return false;
                        }
                        return true;

                    case APDUMaster.CardOSVersion.GT_OS_5_0:
                        if (!m_APDU.SignData(readerName, input, out result, pin, cardOsversion))
                        {
                            result = null;
                            return false;
                        }
                        return true;
                    case APDUMaster.CardOSVersion.AT_OS_4_0:
                        if (!m_APDU.SignDataAT40(readerName, input, out result, pin))
                        {
                            result = null;
                            return false;
                        }
                        return true;

                    case APDUMaster.CardOSVersion.AT_OS_5_3:
                        if (!m_APDU.SignDataAT53(readerName, input, out result, pin, cardOsversion))
                        {
                            result = null;
                            return false;
                        }

                        return true;
                    case APDUMaster.CardOSVersion.AT_OS_ACOS:
                        // rkw may arrive from GetCertificateSerialNumber's fallback; otherwise a
                        // new wrapper is created and handed back to the caller through ref.
                        if (rkw == null)
                            rkw = new RKWrapper();
                        if (!m_APDU.SignDataATACOS(readerName, input, out result, pin, rkw))
                        {
                            result = null;
                            return false;
                        }

                        return true;
                    default:
                        result = null;
                        return false;
                }
            }
            catch (Exception)
            {
                result = null;
                return false;
            }

        }


        /// <summary>
        /// Checks a compact JWS by verifying the UTF-8 bytes of "header.payload" against the
        /// Base64url-decoded third part, using the given certificate. Fewer than three parts throws
        /// and comes back as GENERAL_ERROR rather than SIGNATURE_INVALID.
        /// </summary>
        public RetVal VerifyJWS(string JWSCompact, string certificate)
        {
            try
            {
                string[] splitted = JWSCompact.Split('.');
                string JWSHeader = splitted[0];
                string JWSPayload = splitted[1];
                string JWSSignature = splitted[2];

                string toVerify = JWSHeader + "." + JWSPayload;
                byte[] signature = Helpers.Base64UrlDecode(JWSSignature);

                if (!m_APDU.VerifySignature(
                        Encoding.UTF8.GetBytes(toVerify),
                        signature,
                        certificate,
                        false))
                {
                    return RetVal.Error("Signature is invalid", RetVal.Err_codes.SIGNATURE_INVALID);
                }
                else
                {
                    return RetVal.OK("Signature is valid");
                }

            }
            catch (Exception e)
            {
                return RetVal.Error(e.Message, RetVal.Err_codes.GENERAL_ERROR);
            }

        }



        public RetVal VerifyReceiptJWS(
            string JWSStringCurrent,
            long cardID)
        {

            try
            {
                return RetVal.OK();
            }
            catch (Exception ex)
            {
                return RetVal.Error(ex.Message, RetVal.Err_codes.GENERAL_ERROR);
            }
        }

        #endregion
    }
}
