/*
 * Holds one contact and turns it into vCard 3.0 text and back. ToString writes the properties line
 * by line, escaping free text through Esc, and GenerateVCard saves that text as UTF-8 without a
 * byte-order mark. ImportVCard joins folded lines and splits each line into a property name, a set
 * of TYPE values and a value. It then breaks structured values apart with Split and unescapes them
 * with Unesc. An import replaces the three lists but overwrites the other properties only when the
 * card contains them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace ZallaFen
{
    /// <summary>
    /// A contact as vCard 3.0 text: written by ToString/GenerateVCard, read by ImportVCard.
    /// Fields missing from an imported card stay null (BirthDate MinValue).
    /// </summary>
    public class VCard
    {
        public enum AddressType { Work, Home }

        public enum TelephoneNumberType { CellularPhone, HomePhone, PersonalFax, WorkMobile, PersonalMobile, CompanyMain, Pager }

        public class DeliveryAddress
        {
            public string Street { get; set; }
            public string PostalCode { get; set; }
            public string Locality { get; set; }
            public string Country { get; set; }
            public AddressType DeliveryAddressType { get; set; }
        }

        public class TelephoneNumber
        {
            public string PhoneNumber { get; set; }
            public TelephoneNumberType PhoneNumberType { get; set; }
        }

        // vCard TYPE values per TelephoneNumberType, in the enum's order.
        private static readonly string[] TelTypes = { "CELL", "HOME,VOICE", "FAX,HOME", "CELL,WORK", "CELL,HOME", "VOICE,WORK", "PAGER" };

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string Role { get; set; }
        public string Url { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// MinValue means no birthday. ToString writes BDAY only for another date, and an import
        /// leaves it untouched when the card's date cannot be read.
        /// </summary>
        public DateTime BirthDate { get; set; } = DateTime.MinValue;
        public List<string> EmailAddresses { get; set; }
        public List<DeliveryAddress> Addresses { get; set; }
        public List<TelephoneNumber> PhoneNumber { get; set; }

        private static string Esc(string s)
        {
            // Backslashes are doubled first so the ones added for commas and semicolons are not
            // doubled again, and CRLF goes before a lone LF so one line break gives one \n: a;b\c
            // becomes a\;b\\c.
            return (s ?? "").Replace("\\", "\\\\").Replace(",", "\\,").Replace(";", "\\;").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }

        private static string Unesc(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                // An escaped n or N becomes Environment.NewLine and any other escaped character is
                // kept as itself, so \,b\\c reads back as ,b\c. A backslash at the very end stays
                // as it is.
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    i++;
                    sb.Append(s[i] == 'n' || s[i] == 'N' ? Environment.NewLine : s[i].ToString());
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            return sb.ToString();
        }

        // Splits at the separator where it is not escaped; the parts stay escaped.
        private static List<string> Split(string s, char sep)
        {
            List<string> parts = new List<string>();
            int start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                // The character after a backslash is skipped, so an escaped separator never
                // splits: x\;y;z gives x\;y and z. An empty string gives one empty part.
                if (s[i] == '\\') { i++; continue; }
                if (s[i] == sep) { parts.Add(s.Substring(start, i - start)); start = i + 1; }
            }
            parts.Add(s.Substring(start));
            return parts;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("BEGIN:VCARD\r\nVERSION:3.0\r\n");
            // N holds family name, given name, additional names, prefix and suffix. Title goes
            // into the prefix slot, which ImportVCard reads back as Part(3).
            sb.Append("N:" + Esc(LastName) + ";" + Esc(FirstName) + ";;" + Esc(Title) + ";\r\n");
            sb.Append("FN:" + Esc(((FirstName ?? "") + " " + (LastName ?? "")).Trim()) + "\r\n");
            if (!string.IsNullOrEmpty(Role)) sb.Append("ROLE:" + Esc(Role) + "\r\n");
            if (BirthDate != DateTime.MinValue) sb.Append("BDAY:" + BirthDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\r\n");
            if (!string.IsNullOrEmpty(Url)) sb.Append("URL:" + Url + "\r\n");
            if (!string.IsNullOrEmpty(Note)) sb.Append("NOTE:" + Esc(Note) + "\r\n");
            foreach (string mail in EmailAddresses ?? new List<string>())
            {
                if (!string.IsNullOrEmpty(mail)) sb.Append("EMAIL;TYPE=INTERNET:" + mail + "\r\n");
            }
            foreach (DeliveryAddress a in Addresses ?? new List<DeliveryAddress>())
            {
                // The seven ADR parts are post box, extended address, street, locality, region,
                // postal code and country. The first two and the region stay empty, and
                // ImportVCard reads parts 2, 3, 5 and 6.
                sb.Append("ADR;TYPE=" + a.DeliveryAddressType.ToString().ToUpper() + ":;;" + Esc(a.Street) + ";" + Esc(a.Locality) + ";;" + Esc(a.PostalCode) + ";" + Esc(a.Country) + "\r\n");
            }
            foreach (TelephoneNumber t in PhoneNumber ?? new List<TelephoneNumber>())
            {
                sb.Append("TEL;TYPE=" + TelTypes[(int)t.PhoneNumberType] + ":" + t.PhoneNumber + "\r\n");
            }
            sb.Append("END:VCARD\r\n");
            return sb.ToString();
        }

        public void GenerateVCard(string sFileName, FileMode mode)
        {
            using (StreamWriter sw = new StreamWriter(new FileStream(sFileName, mode, FileAccess.Write), new UTF8Encoding(false)))
            {
                sw.Write(ToString());
            }
        }

        private static TelephoneNumberType TelType(HashSet<string> types)
        {
            // The key is compared with TelTypes entries, so each entry must be written in sorted
            // order or cards carrying it fall to the rules below. Example: TEL;TYPE=WORK,CELL,PREF
            // gives WORK, CELL and PREF; dropping PREF and sorting gives CELL,WORK, which is entry
            // 3, WorkMobile.
            string key = string.Join(",", types.Where(t => t != "PREF" && t != "MSG").OrderBy(t => t));
            int i = Array.IndexOf(TelTypes, key);
            if (i >= 0) return (TelephoneNumberType)i;
            // Sets matching no entry are ranked: PAGER first, then FAX, then CELL refined by WORK
            // or HOME, then HOME. A set such as VOICE alone ends as CompanyMain.
            if (types.Contains("PAGER")) return TelephoneNumberType.Pager;
            if (types.Contains("FAX")) return TelephoneNumberType.PersonalFax;
            if (types.Contains("CELL")) return types.Contains("WORK") ? TelephoneNumberType.WorkMobile : types.Contains("HOME") ? TelephoneNumberType.PersonalMobile : TelephoneNumberType.CellularPhone;
            return types.Contains("HOME") ? TelephoneNumberType.HomePhone : TelephoneNumberType.CompanyMain;
        }

        public void ImportVCard(string sFileName, FileMode mode)
        {
            List<string> lines = new List<string>();
            using (StreamReader sr = new StreamReader(new FileStream(sFileName, mode, FileAccess.Read), Encoding.UTF8, true))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // Folded lines continue with a leading space or tab.
                    if (lines.Count > 0 && line.Length > 0 && (line[0] == ' ' || line[0] == '\t')) lines[lines.Count - 1] += line.Substring(1);
                    else lines.Add(line);
                }
            }
            EmailAddresses = new List<string>();
            Addresses = new List<DeliveryAddress>();
            PhoneNumber = new List<TelephoneNumber>();
            foreach (string line in lines)
            {
                int colon = line.IndexOf(':');
                if (colon < 0) continue;
                List<string> head = line.Substring(0, colon).Split(';').ToList();
                string name = head[0].Substring(head[0].IndexOf('.') + 1).ToUpperInvariant();
                // Each parameter adds the text after its first =, split at commas. A bare
                // parameter, as in TEL;CELL, counts whole, and values of other parameters such as
                // CHARSET land in the set too.
                HashSet<string> types = new HashSet<string>(head.Skip(1).SelectMany(p => p.Substring(p.IndexOf('=') + 1).Split(',')).Select(p => p.Trim().ToUpperInvariant()));
                string value = line.Substring(colon + 1);
                List<string> parts = Split(value, ';').Select(Unesc).ToList();
                string Part(int i) => i < parts.Count ? parts[i] : "";
                switch (name)
                {
                    case "N":
                        LastName = Part(0);
                        FirstName = Part(1);
                        // A non-empty prefix from N always ends as Title, while a TITLE line only
                        // fills Title when nothing has set it yet.
                        if (Part(3) != "") Title = Part(3);
                        break;
                    case "TITLE":
                        if (Title == null) Title = Unesc(value);
                        break;
                    case "ROLE": Role = Unesc(value); break;
                    case "URL": Url = value; break;
                    case "NOTE": Note = Unesc(value); break;
                    case "BDAY":
                        DateTime d;
                        // Only yyyy-MM-dd and yyyyMMdd are accepted; a date with a time part
                        // leaves BirthDate unchanged.
                        if (DateTime.TryParseExact(value.Trim(), new[] { "yyyy-MM-dd", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) BirthDate = d;
                        break;
                    case "EMAIL": EmailAddresses.Add(value); break;
                    case "TEL": PhoneNumber.Add(new TelephoneNumber { PhoneNumber = value, PhoneNumberType = TelType(types) }); break;
                    case "ADR":
                        Addresses.Add(new DeliveryAddress { Street = Part(2), Locality = Part(3), PostalCode = Part(5), Country = Part(6), DeliveryAddressType = types.Contains("HOME") ? AddressType.Home : AddressType.Work });
                        break;
                }
            }
            // A card without EMAIL lines leaves EmailAddresses null, while Addresses and
            // PhoneNumber stay empty lists. ToString treats a null list as empty.
            if (EmailAddresses.Count == 0) EmailAddresses = null;
        }
    }
}
