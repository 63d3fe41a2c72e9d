/*
 * Exposes smart-card and receipt-signing functions to COM clients. Card and reader queries go
 * through one shared APDUMaster, while certificate, signing, verification, export and QR work each
 * create a fresh NORNENIXLight. Signing methods first build an RKSVReceipt from culture-dependent
 * strings, then map the returned RetVal and RKSVReceiptOutput onto the ref parameters. Exceptions
 * from parsing or signing become false, with the message in sAntwort.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using QRCoder;

namespace NORNENIX
{
    /// <summary>
    /// COM-visible facade over NORNENIXLight and APDUMaster: card readers, certificate, PIN,
    /// receipt signing (RKSV), verification, DEP export and QR images. Amounts and dates come as
    /// strings in the current culture; results and error text come back through the ref strings.
    /// </summary>
    [ComVisible(true)]
    public class NORNENIXCom
    {
        /// <summary>
        /// The one instance used by every reader, card type, serial and PIN call.
        /// </summary>
        private readonly APDUMaster mAPDU = new APDUMaster();

        public string[] GetCardReaders()
        {
            mAPDU.GetReaders(out string[] readers);
            // A null reader list becomes an empty array, so the IsCardReaderPresent overloads
            // return false instead of throwing.
            return readers ?? new string[0];
        }

        public bool IsCardReaderPresent()
        {
            return GetCardReaders().Length > 0;
        }

        public bool IsCardReaderPresent(string readername)
        {
            // An exact, case-sensitive match against the reader names.
            return GetCardReaders().Contains(readername);
        }

        public bool GetCardCertificate(string readerName, ref string certificateBase64, ref string certificateChainBase64)
        {
            RetVal ret = new NORNENIXLight().GetCardCertificate(readerName, out string cert);
            // On failure both ref strings keep whatever the caller passed in.
            if (!ret.Passed || string.IsNullOrEmpty(cert))
            {
                return false;
            }
            certificateBase64 = cert;
            // The chain lookup's result is not checked; whatever chain it yields is returned.
            Helpers.GetCertificateChain(cert, out string chain, false);
            certificateChainBase64 = chain;
            return true;
        }

        public string GetCardInReader(string reader)
        {
            string serial;
            // The card type picks the serial-number query; every type not listed here goes to
            // GetSerialNumberATrust.
            switch (mAPDU.GetCardType(reader))
            {
                case APDUMaster.CardOSVersion.GT_OS_5_0:
                case APDUMaster.CardOSVersion.GT_OS_5_3:
                    mAPDU.GetSerialNumber(reader, out serial);
                    break;
                case APDUMaster.CardOSVersion.AT_OS_ACOS:
                    mAPDU.GetSerialNumberATrustACOS(reader, out serial);
                    break;
                case APDUMaster.CardOSVersion.Unknown:
                    serial = "";
                    break;
                default:
                    mAPDU.GetSerialNumberATrust(reader, out serial);
                    break;
            }
            // Callers always get a string, never null.
            return serial ?? "";
        }

        /// <summary>
        /// A code for this computer: the first 16 hex digits of the SHA-256 of machine and domain name.
        /// </summary>
        public bool GetMachineCode(ref string machinecode)
        {
            using (SHA256 sha = SHA256.Create())
            {
                // The separator keeps pairs such as "AB"+"C" and "A"+"BC" from hashing alike.
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.UserDomainName));
                machinecode = BitConverter.ToString(hash, 0, 8).Replace("-", "");
            }
            return true;
        }

        public bool VerifyPin(string readerName, string pin)
        {
            try
            {
                APDUMaster.CardOSVersion cardType = mAPDU.GetCardType(readerName);
                switch (cardType)
                {
                    case APDUMaster.CardOSVersion.GT_OS_5_0:
                    case APDUMaster.CardOSVersion.GT_OS_5_3:
                        return mAPDU.VerifyPinGT(readerName, pin, cardType);
                    case APDUMaster.CardOSVersion.AT_OS_4_0:
                        return mAPDU.VerifyPinAT40(readerName, pin);
                    case APDUMaster.CardOSVersion.AT_OS_5_3:
                        return mAPDU.VerifyPinAT53(readerName, pin);
                    case APDUMaster.CardOSVersion.AT_OS_ACOS:
                        return mAPDU.VerifyPinATACOS(readerName, pin);
                }
                // Reached for Unknown and any other unlisted card type.
                return false;
            }
            catch (Exception)
            {
                // a PIN of the wrong length (getFormat2PIN throws) is not valid
                return false;
            }
        }

        /// <summary>
        /// Parsing uses the current culture, so "12,50" is 12.5 under a German culture but 1250
        /// under en-US; a bad number or date throws FormatException, which the callers turn into
        /// false.
        /// </summary>
        private static RKSVReceipt Receipt(string sKassenID, string sReNummer, string sDate, string sNormal, string sErm1, string sErm2, string sBesonders, string sNull, string sSigPrev)
        {
            // The start receipt chains to the cash box id (RKSV): no previous signature yet.
            return new RKSVReceipt
            {
                KassenIdentifikation = sKassenID,
                Belegnummer = sReNummer,
                BelegDatumUhrzeit = DateTime.Parse(sDate, CultureInfo.CurrentCulture),
                BetragSatzNormal = decimal.Parse(sNormal, CultureInfo.CurrentCulture),
                BetragSatzErmaessigt1 = decimal.Parse(sErm1, CultureInfo.CurrentCulture),
                BetragSatzErmaessigt2 = decimal.Parse(sErm2, CultureInfo.CurrentCulture),
                BetragSatzBesonders = decimal.Parse(sBesonders, CultureInfo.CurrentCulture),
                BetragSatzNull = decimal.Parse(sNull, CultureInfo.CurrentCulture),
                SigVorrigerBeleg = string.IsNullOrEmpty(sSigPrev) ? sKassenID : sSigPrev
            };
        }

        /// <summary>
        /// The output fields are copied only when a receipt output exists, but answer and the
        /// return value are always set from ret.
        /// </summary>
        private static bool Result(RetVal ret, RKSVReceiptOutput output, ref string jws, ref string qr, ref string ocra, ref string text, ref string answer)
        {
            if (output != null)
            {
                jws = output.JWSToken;
                qr = output.QROutput;
                ocra = output.OCRAOutput;
                text = output.QRText;
            }
            answer = ret.Status;
            return ret.Passed;
        }

        public bool SignReceipt(string sKassenID, string sReaderName, string sCardPIN, string sReNummer, string sReBelegDatumUhrzeit, string sReBetragSatzNormal, string sReBetragSatzErmaessigt1, string sReBetragSatzErmaessigt2, string sReBetragSatzBesonders, string sReBetragSatzNull, string sReStandUmsatzzaehler, string sReSigVorigerBeleg, string sAesKey, ref string sJWSCompactresult, ref string sQRImageBase64, ref string sOCRAImageBase64, ref string sImageText, ref string sAntwort)
        {
            try
            {
                RKSVReceipt receipt = Receipt(sKassenID, sReNummer, sReBelegDatumUhrzeit, sReBetragSatzNormal, sReBetragSatzErmaessigt1, sReBetragSatzErmaessigt2, sReBetragSatzBesonders, sReBetragSatzNull, sReSigVorigerBeleg);
                // The plain turnover counter is needed only for normal receipts; the training path
                // never sets it.
                receipt.StandUmsatzZaehlerPlain = decimal.Parse(sReStandUmsatzzaehler, CultureInfo.CurrentCulture);
                // The AES key arrives as Base64, and invalid Base64 throws here into the catch
                // below. The PIN goes to both the constructor and the call.
                RetVal ret = new NORNENIXLight(sCardPIN).SignReceipt(receipt, out RKSVReceiptOutput output, Convert.FromBase64String(sAesKey), null, sCardPIN, sReaderName);
                return Result(ret, output, ref sJWSCompactresult, ref sQRImageBase64, ref sOCRAImageBase64, ref sImageText, ref sAntwort);
            }
            catch (Exception e)
            {
                // Only sAntwort is set; the other ref strings stay unchanged.
                sAntwort = e.Message;
                return false;
            }
        }

        public bool SignTrainReceipt(string sKassenID, string sReaderName, string sCardPIN, string sReNummer, string sReBelegDatumUhrzeit, string sReBetragSatzNormal, string sReBetragSatzErmaessigt1, string sReBetragSatzErmaessigt2, string sReBetragSatzBesonders, string sReBetragSatzNull, string sReSigVorigerBeleg, ref string sJWSCompactresult, ref string sQRImageBase64, ref string sOCRAImageBase64, ref string sAntwort)
        {
            try
            {
                RKSVReceipt receipt = Receipt(sKassenID, sReNummer, sReBelegDatumUhrzeit, sReBetragSatzNormal, sReBetragSatzErmaessigt1, sReBetragSatzErmaessigt2, sReBetragSatzBesonders, sReBetragSatzNull, sReSigVorigerBeleg);
                // Signs a "TRA" receipt without an AES key or turnover counter.
                RetVal ret = new NORNENIXLight(sCardPIN).SignReceiptSpecial("TRA", receipt, out RKSVReceiptOutput output, null, sReaderName, sCardPIN);
                // The discarded target for the QR text, because this method has no parameter for
                // it.
                string text = "";
                return Result(ret, output, ref sJWSCompactresult, ref sQRImageBase64, ref sOCRAImageBase64, ref text, ref sAntwort);
            }
            catch (Exception e)
            {
                sAntwort = e.Message;
                return false;
            }
        }

        public bool VerifyJWS(string jwsCompact, string certificateBase64)
        {
            // Only the pass flag reaches the caller; the status text is dropped.
            return new NORNENIXLight().VerifyJWS(jwsCompact, certificateBase64).Passed;
        }

        public bool ExportJWS(string certificate, string certificateChain, string[] jwsCompactReceipts, ref string exportResult)
        {
            return new NORNENIXLight().ExportJWS(certificate, certificateChain, jwsCompactReceipts, ref exportResult);
        }

        /// <summary>
        /// The receipt's QR code (payload and signature of the JWS) as a Base64 JPEG.
        /// </summary>
        public bool RKSVJwsToImage(string jws, ref string qrCode)
        {
            RetVal ret = new NORNENIXLight().GetQrCodeBase64(jws, out string qr);
            // On failure qrCode keeps the caller's value.
            if (ret.Passed) qrCode = qr;
            return ret.Passed;
        }

        public bool SaveImageToFile(string base64image, string path, System.Drawing.Imaging.ImageFormat format)
        {
            try
            {
                // Bad Base64, data that is not an image, or an unwritable path all end in the
                // catch and return false.
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Convert.FromBase64String(base64image)))
                using (Image img = Image.FromStream(ms))
                {
                    img.Save(path, format);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Draws text as a QR code, size pixels per module.
        /// </summary>
        public bool QrCodeFromString(string text, int size, ref Bitmap bitmap)
        {
            try
            {
                // Error correction level M. The new Bitmap belongs to the caller; on failure
                // bitmap is left untouched.
                using (QRCodeGenerator gen = new QRCodeGenerator())
                using (QRCodeData data = gen.CreateQrCode(text, QRCodeGenerator.ECCLevel.M))
                using (QRCode qr = new QRCode(data))
                {
                    bitmap = qr.GetGraphic(size);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
