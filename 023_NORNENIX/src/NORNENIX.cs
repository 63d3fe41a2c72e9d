/*
 * Fetches a smart card's public certificate as DER bytes from an LDAP directory, either by binding
 * straight to an entry named after the serial number or by searching on a formatted hardware id,
 * and can return it as Base64 text with a RetVal status. It also defines DataContract classes for
 * a receipt and its outputs, which here only hold values, and a base64url codec that maps between
 * standard Base64 and the URL-safe alphabet while adding or removing '=' padding. Every member
 * that does work is static, and no state is shared between calls.
 */
namespace NORNENIX {
    using System;
    using System.Text;
    using System.IO;


    using System.Runtime.Serialization;


    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.DirectoryServices;



    #region LDAP



    public class RKSVLDAPCertificate
    {

        /// <summary>
        /// Nothing is initialized here; every method of the class is static, so an instance is
        /// never needed to use it.
        /// </summary>
        public RKSVLDAPCertificate()
        {

        }


        /// <summary>
        /// Liefert das &ouml;ffentliche Zertifikat der Karte als Base64-Text
        /// </summary>
        public static RetVal GetCertificateForRKSCard(string serial, out string certificate)
        {
            // Any failure becomes an error RetVal carrying the exception message. This includes
            // Convert.ToBase64String throwing ArgumentNullException when the lookup yields null.
            try
            {
                certificate = Convert.ToBase64String(GetPublicCertificate(serial));
                return RetVal.OK();
            }
            catch (Exception ex)
            {
                // The out parameter must be assigned on every path, so the error path sets it to
                // null.
                certificate = null;
                return RetVal.Error(ex.Message, RetVal.Err_codes.GENERAL_ERROR);
            }
        }


        public static byte[] GetPublicCertificate(string serial)
        {
            byte[] cert_der;
            // Binds anonymously, with empty user and password and AuthenticationTypes.None, to the
            // entry whose distinguished name begins with serialNumber=<serial> under a fixed
            // organizational unit.
            using (System.DirectoryServices.DirectoryEntry DirEntry = new System.DirectoryServices.DirectoryEntry("LDAP://ldap.globaltrust.eu:389/serialNumber=" + serial + ",ou=GLOBALTRUST QUALIFIED TEST,o=GLOBALTRUST,c=AT", "", "", System.DirectoryServices.AuthenticationTypes.None))
            {
                // The ;binary option makes the directory return the attribute as a byte array. The
                // as-cast yields null if the attribute is absent or holds anything else, such as
                // several values, and that null is returned as is.
                cert_der = DirEntry.Properties["userCertificate;binary"].Value as byte[];
            }
            return cert_der;
        }

        
        public static byte[] GetPublicCertificateByCardSerial(string serial)
        {
            byte[] cert_der;

            // Turns the first 16 characters into eight colon-separated pairs. For example,
            // "0123456789ABCDEF" becomes "01:23:45:67:89:AB:CD:EF". A shorter string throws
            // IndexOutOfRangeException, and characters after the 16th are ignored.
            string card_serial = serial[0].ToString() + serial[1].ToString() + ":" + serial[2].ToString() + serial[3].ToString() + ":" + serial[4].ToString() + serial[5].ToString() + ":" + serial[6].ToString() + serial[7].ToString() + ":" + serial[8].ToString() + serial[9].ToString() + ":" + serial[10].ToString() + serial[11].ToString() + ":" + serial[12].ToString() + serial[13].ToString() + ":" + serial[14].ToString() + serial[15].ToString();



            // The organizational unit itself serves as the search base, opened with the same
            // anonymous binding.
            using (DirectoryEntry d = new DirectoryEntry("LDAP://ldap.globaltrust.eu:389/ou=GLOBALTRUST QUALIFIED TEST,o=GLOBALTRUST,c=AT", "", "", AuthenticationTypes.None))
            {
                DirectorySearcher ds = new DirectorySearcher(d);
                // The formatted id is escaped so that any filter metacharacters in it match
                // literally, not as wildcards or grouping.
                ds.Filter = "(ecmScdHardwareId=" + EscapeLdapFilterValue(card_serial) + ")";
                // Only the first match is used. Its path is then opened as a separate entry to
                // read the certificate attribute.
                SearchResult sr = ds.FindOne();
                string path = sr.Path;
                using (DirectoryEntry cert_entry = new DirectoryEntry(path, "", "", AuthenticationTypes.None))
                {
                    cert_der = cert_entry.Properties["userCertificate;binary"].Value as byte[];
                }                
            }
            return cert_der;
        }


        /// <summary>
        /// Replaces each of the five characters that are special in LDAP filters with a backslash
        /// and two hex digits, following RFC 4515. Other characters pass through unchanged, so
        /// "(a*)" becomes "\28a\2a\29". Because the string is handled one character at a time, a
        /// backslash added here is never escaped again.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\5c"); break;
                    case '*': sb.Append("\\2a"); break;
                    case '(': sb.Append("\\28"); break;
                    case ')': sb.Append("\\29"); break;
                    case '\0': sb.Append("\\00"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

    }





    #endregion




    #region Receipt


    /// <summary>
    /// Holds a token and its OCRA and QR renderings, each as output plus text, for serialization
    /// through DataContract.
    /// </summary>
    [DataContract()]
    public class RKSVReceiptOutput
    {
        [DataMemberAttribute()]
        public string JWSToken { get; set; }
        [DataMemberAttribute()]
        public string OCRAOutput { get; set; }
        [DataMemberAttribute()]
        public string OCRAText { get; set; }
        [DataMemberAttribute()]
        public string QROutput { get; set; }
        [DataMemberAttribute()]
        public string QRText { get; set; }
    }




    //
    //Spec https://www.bmf.gv.at/public/file/7b7d7b76dcf3eaa2b9fbd1193f7634874f2c7381.pdf
    //
    // <kasseIdentifikationsnummer>-<zertifikatSeriennummer>-<belegnummerKasse>-<zeitpunkt>

    [DataContract()]
    public class RKSVReceipt
    {


        /// <summary>
        /// String fields start as empty strings, not null, so an unset receipt still serializes
        /// empty values. The timestamp defaults to the local time at construction.
        /// </summary>
        private string m_KassenIdentifikation = string.Empty;
        private string m_Belegnummer = string.Empty;
        private DateTime m_DatumUhrzeit = DateTime.Now;
        private decimal m_BetragSatzNormal;
        private decimal m_BetragSatzErmaessigt1;
        private decimal m_BetragSatzErmaessigt2;
        private decimal m_BetragSatzNull;
        private decimal m_BetragSatzBesonders;
        private string m_StandUmsatzzaehlerAES = string.Empty;
        /// <summary>
        /// The counter is kept both as a string and as a decimal. Nothing in this class converts
        /// one into the other or keeps the two consistent.
        /// </summary>
        private decimal m_StandUmsatzZaehlerPlain;
        private string m_ZertifikatSeriennummer = string.Empty;
        private string m_SigVorrigerBeleg = string.Empty;
        private string m_SigBeleg = string.Empty;

        /// <summary>
        /// The token and its header, payload and signature parts are stored independently. This
        /// class does not join or split them.
        /// </summary>
        private string m_JWSToken = string.Empty;
        private string m_JWSHeader = string.Empty;
        private string m_JWSPayload = string.Empty;
        private string m_JWSSignature = string.Empty;

        /// <summary>
        /// This property lacks DataMember, so DataContract serialization leaves it out.
        /// </summary>
        private string GUID { get; set; }


       

        [DataMemberAttribute()]
        public DateTime BelegDatumUhrzeit
        { get { return m_DatumUhrzeit; } set { m_DatumUhrzeit = value; } }
        [DataMemberAttribute()]
        public string Belegnummer
        { get { return m_Belegnummer; } set { m_Belegnummer = value; } }
        [DataMemberAttribute()]
        public decimal BetragSatzBesonders
        { get { return m_BetragSatzBesonders; } set { m_BetragSatzBesonders = value; } }
        [DataMemberAttribute()]
        public decimal BetragSatzErmaessigt1
        { get { return m_BetragSatzErmaessigt1; } set { m_BetragSatzErmaessigt1 = value; } }
        [DataMemberAttribute()]
        public decimal BetragSatzErmaessigt2
        { get { return m_BetragSatzErmaessigt2; } set { m_BetragSatzErmaessigt2 = value; } }
        [DataMemberAttribute()]
        public decimal BetragSatzNormal
        { get { return m_BetragSatzNormal; } set { m_BetragSatzNormal = value; } }
        [DataMemberAttribute()]
        public decimal BetragSatzNull
        { get { return m_BetragSatzNull; } set { m_BetragSatzNull = value; } }


        [DataMemberAttribute()]
        public string JWSHeader
        { get { return m_JWSHeader; } set { m_JWSHeader = value; } }
        [DataMemberAttribute()]
        public string JWSPayload
        { get { return m_JWSPayload; } set { m_JWSPayload = value; } }
        [DataMemberAttribute()]
        public string JWSSignature
        { get { return m_JWSSignature; } set { m_JWSSignature = value; } }
        [DataMemberAttribute()]
        public string JWSToken
        { get { return m_JWSToken; } set { m_JWSToken = value; } }
        [DataMemberAttribute()]
        public string KassenIdentifikation
        { get { return m_KassenIdentifikation; } set { m_KassenIdentifikation = value; } }
        [DataMemberAttribute()]
        public string SigBeleg
        { get { return m_SigBeleg; } set { m_SigBeleg = value; } }
        [DataMemberAttribute()]
        public string SigVorrigerBeleg
        { get { return m_SigVorrigerBeleg; } set { m_SigVorrigerBeleg = value; } }
        [DataMemberAttribute()]
        public string StandUmsatzZaehlerAES
        { get { return m_StandUmsatzzaehlerAES; } set { m_StandUmsatzzaehlerAES = value; } }
        [DataMemberAttribute()]
        public decimal StandUmsatzZaehlerPlain
        { get { return m_StandUmsatzZaehlerPlain; } set { m_StandUmsatzZaehlerPlain = value; } }
        [DataMemberAttribute()]
        public string ZertifikatSeriennummer
        { get { return m_ZertifikatSeriennummer; } set { m_ZertifikatSeriennummer = value; } }
    }
   


    #region Base64Url
    ///<summary>
    /// RFC 4648: Implements base64url encoding.
    ///</summary> 
    public static class Base64Url
    {
        ///<summary>
        /// Decodes a base64url-encoded string
        ///</summary>
        ///
        ///<param name="input">base64url-encoded string</param>
        ///
        ///<returns>Decode byte array</returns>
        ///
        public static byte[] Decode(string input)
        {

            // Maps '-' and '_' back to '+' and '/', then pads the string to a multiple of four.
            // For example, "-_8" (length 3) becomes "+/8=".
            string output = input;
            output = output.Replace('-', '+'); // 62nd char of encoding
            output = output.Replace('_', '/'); // 63rd char of encoding
            switch (output.Length % 4) // Pad with trailing '='s
            {
                // No pad chars in this case
                case 0:
                    break;
                // A remainder of one cannot come from any encoding, because a single leftover
                // character carries only six bits, less than one byte.
                case 1:
                    throw new Exception("Illegal base64url string!");
                // Two pad chars
                case 2: output += "=="; break;
                // One pad char
                case 3:
                    output += "=";
                    break;
                // Length % 4 is always 0 to 3, so this branch is never reached.
                default:
                    throw new Exception(

          "Illegal base64url string!");

            }
            // Characters outside the Base64 alphabet, such as spaces, make this throw
            // FormatException.
            return Convert.FromBase64String(output);
        }

        ///<summary>
        /// Encodes a byte array to a base64url string
        ///</summary> 
        ///
        ///<param name="input">Byte array</param> 
        ///
        ///<returns>base64url encoded string</returns> 
        ///
        public static string Encode(byte[] input)
        {
            // For bytes {0xFB, 0xFF}, standard Base64 gives "+/8=". Stripping the padding gives
            // "+/8", and the alphabet swap gives "-_8", which Decode turns back into the same two
            // bytes.
            string output = Convert.ToBase64String(input);
            // '=' appears only as trailing padding in Base64 output, so the first piece of the
            // split is the whole encoded text without padding.
            output = output.Split('=')[0]; // Remove
            // any trailing '='s
            output = output.Replace('+', '-'); // 62nd char of
            // encoding
            return output.Replace('/', '_'); // 63rd char of
            // encoding
        }
    }
    #endregion

    #endregion
}
