using System;
using System.Linq;
using System.Text;

namespace NORNENIX
{
    ///<summary>
    /// Extensions for byte-array, string and int
    /// </summary>
    public static class Extensions
    {
        ///<summary>
        /// Extension-method for generating a byte array from a hex string
        /// </summary>
        public static byte[] ToByteArray(this String hex)
        {
            // Pairs of hex digits become bytes, upper or lower case; an odd length throws at the
            // last pair.
            return Enumerable.Range(0, hex.Length)
                .Where(x => x % 2 == 0)
                .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                .ToArray();
        }
        ///<summary>
        /// Extension methods for generating a hex string from a byte array
        /// </summary>
        public static string ToHexString(this byte[] ba)
        {
            // Null gives an empty string; otherwise two lowercase digits per byte.
            if (ba == null) return "";
            var hex = new StringBuilder(ba.Length * 2);
            foreach (byte b in ba)
                hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        ///<summary>
        /// Extension method for generating a hex string from a byte
        /// </summary>
        public static string ToHexString(this byte b)
        {
            var hex = new StringBuilder(2);
            hex.AppendFormat("{0:x2}", b);
            return hex.ToString();
        }

        ///<summary>
        /// Extension method for generating a hex string from an int
        /// </summary>
        public static string ToHexString(this int i)
        {
            var hex = new StringBuilder();
            // x2 sets only a minimum width: 255 gives "ff", 256 gives "100", and -1 gives
            // "ffffffff".
            hex.AppendFormat("{0:x2}", i);
            return hex.ToString();
        }

        ///<summary>
        /// Extension method for transforming a cleartext-pin in a obfuscated pin
        /// </summary>
        public static string ToPIN(this string pin)
        {
            var returnpin = string.Empty;

            // Each character is prefixed with "3", so "1234" becomes "31323334", the hex of its
            // ASCII digits.
            for (int counter = 0; counter < pin.Length; counter++)
            {
                returnpin += "3" + pin[counter];
            }
            return returnpin;
        }
    }
}
