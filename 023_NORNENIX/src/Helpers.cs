/*
 * Helpers that wrap Base64Url coding, turn hex text into decimal text, format a DateTime as text,
 * and test or chain-build X.509 certificates. GetCertificateChain builds the chain and puts the
 * Base64 of each chain certificate into a JSON-style array fragment, handed back through an out
 * parameter next to the build result.
 */
using System;
using System.Globalization;
using System.Numerics;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace NORNENIX
{
    public class Helpers
    {
        public static byte[] Base64UrlDecode(string data)
        {
            return Base64Url.Decode(data);
        }

        public static string Base64UrlEncode(byte[] data)
        {
            return Base64Url.Encode(data);
        }

        ///<summary>
        /// Function to convert a big integer hex-string into a decadic number string.
        /// </summary>
        public static string BigIntegerConversion(string hexstring)
        {
            BigInteger bc  = default(BigInteger);
            // Convert the number expressed in base-16 to a BigInteger.
            bc = BigInteger.Parse("0" + hexstring, NumberStyles.AllowHexSpecifier);
            return bc.ToString();
        }

        ///<summary>
        /// Function to decode a Base64URL encoded string 
        /// </summary>
        public static byte[] DecodeBase64URL(string data)
        {
            // Same result as Base64UrlDecode; this only forwards to it.
            return Base64UrlDecode(data);
        }
        ///<summary>
        /// Function to convert a datetime object to a XML-Schema xs:dateTime object
        /// </summary>
        public static string ConvertDateTimeToISOTime(DateTime date)
        {
            // The components are taken as stored, with no conversion to UTC and no time-zone
            // offset or fractional seconds in the output.
            string year = date.Year.ToString("D4");
            string month = date.Month.ToString("D2");
            string day = date.Day.ToString("D2");
            string hour = date.Hour.ToString("D2");
            string minute = date.Minute.ToString("D2");
            string second = date.Second.ToString("D2");
            
            string[] parts = { year, "-", month, "-", day, "T", hour, ":", minute, ":", second };
            return string.Concat(parts);
        }

        public static bool IsValidCertificate(X509Certificate2 x509Certificate2)
        {
            try
            {
                // The certificate counts as valid only in that reading and encoding its raw bytes
                // does not throw; expiry, trust and revocation are not checked here.
                Convert.ToBase64String(x509Certificate2.RawData);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool GetCertificateChain(string certificate, out string chainBase64, bool isFile = true)
        {
            if (certificate == null)
            {
                chainBase64 = null;
                return false;
            }

            try
            {
                // With isFile true the argument is a file path; otherwise it must be Base64 text
                // of the certificate bytes.
                var x509Certificate2 = (!isFile) ?
                                        new X509Certificate2(Convert.FromBase64String(certificate)) : new X509Certificate2(certificate);

                var ch = new X509Chain();
                // Revocation is checked online, and each URL fetch may take up to one minute.
                ch.ChainPolicy.RevocationMode = X509RevocationMode.Online;
                ch.ChainPolicy.UrlRetrievalTimeout = new TimeSpan(0, 1, 0);
                ch.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
                // The build result becomes the return value, while the chain text is still
                // produced from whatever elements the chain holds.
                var success = ch.Build(x509Certificate2);
                var chain_string = "\"Zertifizierungsstellen\":[";
                foreach (X509ChainElement element in ch.ChainElements)
                {
                    chain_string += "" + "\"" + Convert.ToBase64String(element.Certificate.GetRawCertData()) + "\",\r\n";
                }
                // Drops the trailing comma and CRLF that follow the last entry, so the array
                // closes cleanly.
                chain_string = chain_string.Substring(0, chain_string.Length - 3);
                chain_string += "\r\n";
                chain_string += "]";
                chainBase64 = chain_string;
                return success;
            }
            catch (Exception ex)
            {
                // On failure the out value holds the exception message instead of chain text, so
                // callers must check the return value first.
                chainBase64 = ex.Message;
                return false;
            }
        }
    }
}
