/*
 * Accepts an address whose trimmed text has exactly one @, no spaces and a dotted part after the
 * @.
 */
using System.Text.RegularExpressions;

namespace ZallaFen
{
    public static class Validators
    {
        public static bool IsValidEmail(string address)
        {
            return !string.IsNullOrWhiteSpace(address) && Regex.IsMatch(address.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
