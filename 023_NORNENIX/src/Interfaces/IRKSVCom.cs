/*
 * Declares the contract a COM client uses to list card readers and cards, read card certificates,
 * sign receipts into JWS compact strings, render them as QR and OCRA images, and export, verify
 * and convert them. Many members report success as a bool and hand their output back through ref
 * string parameters, so a caller passes in variables and reads them after the call; the reader and
 * card queries return their value directly instead. The dual interface type lets clients bind
 * either early through the vtable or late through IDispatch.
 */
using System;
using System.Runtime.InteropServices;

namespace NORNENIX.Interfaces
{
    /// <summary>
    /// The fixed GUID and the member order below form the COM identity and vtable layout, so
    /// changing the GUID or reordering members breaks clients bound early against the registered
    /// interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("A9931D17-48B0-4DB8-9ED0-A80E69C063F5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRKSVCom
    {
        bool ConvertJWSCompactToText(string jwsCompact, ref string text, ref string errorMessage);

        /// <summary>
        /// The four export variants take the receipts either as an array or as one delimited
        /// string, and either return the result through exportResult or write it to path.
        /// </summary>
        bool ExportJWS(string certificate, string certificateChain, string[] jwsCompactReceipts, ref string exportResult);
        bool ExportJWSDelimitedString(string certificate, string certificateChain, string delimitedReceipts, ref string exportResult);
        bool ExportJWSDelimitedStringToFile(string certificate, string certificateChain, string delimitedReceipts, string path);
        bool ExportJWSToFile(string certificate, string certificateChain, string[] jwsCompactReceipts, string path);

        bool GenerateAes256Key(string initialvalue, ref string result, ref string errorMessage);

        /// <summary>
        /// Both the certificate and its chain come back through ref parameters rather than the
        /// return value, which only signals success.
        /// </summary>
        bool GetCardCertificate(string readerName, ref string certificateBase64, ref string certificateChainBase64);

        string GetCardInReader(string reader);

        string GetSerialNumber(string reader);

        string[] GetCardReaders();

        bool GetMachineCode(ref string machinecode);
        string GetCertificateSerialNumber(string readerName);

        /// <summary>
        /// GetReaderAt together with GetReadersCount gives an index-based alternative to the string
        /// array returned by GetCardReaders.
        /// </summary>
        string GetReaderAt(int position);
        int GetReadersCount();

        string GetVersion(string readername);

        bool IsCardNumberPresent(string cardnumber);

        bool IsCardReaderPresent(string readername);

        /// <summary>
        /// COM export gives overloaded members such as these decorated names, with later overloads
        /// suffixed _2, _3 and so on, so late-bound clients must call them by those names, and
        /// keeping the overload order keeps the names stable.
        /// </summary>
        bool RKSVJwsToImage(string jws, ref string qrCode, ref string ocraCode);

        bool RKSVJwsToImage(string jws, ref string qrCode);

        bool RKSVJwsToImageText(string jws, ref string qrCode, ref string ocraCode);

        bool RKSVJwsToQRImageText(string jws, ref string qrCode);

        bool SaveImageToFile(string base64image, string path, string mimetype);
        bool SaveImageToFile(string base64image, string path, System.Drawing.Imaging.ImageFormat format);

        /// <summary>
        /// The two SignReceipt overloads differ only in the extra sImageText ref parameter before
        /// sAntwort; every amount and the date are passed as strings, not numbers.
        /// </summary>
        bool SignReceipt(string sKassenID, string sReaderName, string sCardPIN, string sReNummer, string sReBelegDatumUhrzeit, string sReBetragSatzNormal, string sReBetragSatzErmaessigt1, string sReBetragSatzErmaessigt2, string sReBetragSatzBesonders, string sReBetragSatzNull, string sReStandUmsatzzaehler, string sReSigVorigerBeleg, string sAesKey, ref string sJWSCompactresult, ref string sQRImageBase64, ref string sOCRAImageBase64, ref string sAntwort);
        bool SignReceipt(string sKassenID, string sReaderName, string sCardPIN, string sReNummer, string sReBelegDatumUhrzeit, string sReBetragSatzNormal, string sReBetragSatzErmaessigt1, string sReBetragSatzErmaessigt2, string sReBetragSatzBesonders, string sReBetragSatzNull, string sReStandUmsatzzaehler, string sReSigVorigerBeleg, string sAesKey, ref string sJWSCompactresult, ref string sQRImageBase64, ref string sOCRAImageBase64, ref string sImageText, ref string sAntwort);

        /// <summary>
        /// Unlike SignReceipt, the storno and training variants take no sReStandUmsatzzaehler and
        /// no sAesKey argument.
        /// </summary>
        bool SignStornoReceipt(string sKassenID, string sReaderName, string sCardPIN, string sReNummer, string sReBelegDatumUhrzeit, string sReBetragSatzNormal, string sReBetragSatzErmaessigt1, string sReBetragSatzErmaessigt2, string sReBetragSatzBesonders, string sReBetragSatzNull, string sReSigVorigerBeleg, ref string sJWSCompactresult, ref string sQRImageBase64, ref string sOCRAImageBase64, ref string sAntwort);
        bool SignStornoReceipt(string sKassenID, string sReaderName, string sCardPIN, string sReNummer, string sReBelegDatumUhrzeit, string sReBetragSatzNormal, string sReBetragSatzErmaessigt1, string sReBetragSatzErmaessigt2, string sReBetragSatzBesonders, string sReBetragSatzNull, string sReSigVorigerBeleg, ref string sJWSCompactresult, ref string sQRImageBase64, ref string sOCRAImageBase64, ref string sImageText, ref string sAntwort);

        bool SignTrainReceipt(string sKassenID, string sReaderName, string sCardPIN, string sReNummer, string sReBelegDatumUhrzeit, string sReBetragSatzNormal, string sReBetragSatzErmaessigt1, string sReBetragSatzErmaessigt2, string sReBetragSatzBesonders, string sReBetragSatzNull, string sReSigVorigerBeleg, ref string sJWSCompactresult, ref string sQRImageBase64, ref string sOCRAImageBase64, ref string sAntwort);

        /// <summary>
        /// VerifyJWS and VerifyPin return only a bool, so a false result carries no error text back
        /// to the caller.
        /// </summary>
        bool VerifyJWS(string jwsCompact, string certificateBase64);
        bool VerifyPin(string readerName, string pin);



    }
}
