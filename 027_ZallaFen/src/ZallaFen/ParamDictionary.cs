/*
 * Holds named values parsed from text such as "a=1|b=2" and writes them back in the same form.
 * FillDictionary replaces every entry whenever the constructor or the String setter receives text.
 * GetValue and SetValue read and change single entries, and the String getter rebuilds the text
 * from them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;

namespace ZallaFen
{
    public class ParamDictionary
    {
        private string msParamDelimiter = "|";
        private string msFieldDelimiter = "=";
        Dictionary <String,Object> msDictionary = new Dictionary <String,Object>();

        public ParamDictionary(String Params)
        {
            FillDictionary(Params);
        }

        public String ParamDelimiter
        {
            // Only parsing and writing after this point use the new delimiter; the constructor has
            // already split on "|". Each character of the delimiter acts as a separate separator
            // when parsing.
            set { this.msParamDelimiter = value; }
        }

        public String String
        {
            get { return GetParamstring(); }
            set { FillDictionary(value); }
        }

        public ArrayList Fieldnames
        {
            get
            {
                ArrayList FieldList = new ArrayList();

                foreach (string key in this.msDictionary.Keys)
                {
                    FieldList.Add(key);
                }
                return FieldList;
            }
        }

        /// <summary>
        /// A null string throws NullReferenceException at Split.
        /// </summary>
        private void FillDictionary(String sParams)
        {
            int position;

            msDictionary.Clear();

            // Any part without "=" makes IndexOf return -1 and is skipped. That includes the
            // empty string, or an empty part from "a=1||b=2". A repeated key throws
            // ArgumentException from Add. The dictionary is cleared first, so it is left half
            // filled.
            foreach (String s in sParams.Split(msParamDelimiter.ToCharArray()))
            {
                position = s.IndexOf(msFieldDelimiter);
                if (position < 0) continue;

                // Splits at the first "=", so "a=b=c" gives key "a" and value "b=c"; parsed values
                // are always strings.
                msDictionary.Add(s.Substring(0, position), s.Substring(position + 1));
            }
        }
        private String GetParamstring()
        {
            StringBuilder sParams = new StringBuilder();

            foreach (KeyValuePair<string, object> entry in this.msDictionary)
            {
                if (sParams.Length > 0) sParams.Append(this.msParamDelimiter);
                // A null value is written as empty text after "=".
                sParams.Append(entry.Key + this.msFieldDelimiter + entry.Value?.ToString());
            }

            return sParams.ToString();
        }

        public Object GetValue(String Fieldname)
        {
            return GetValue(Fieldname, "");
        }

        public Object GetValue(String Fieldname, object defValue)
        {
            Object oValue = null;

            this.msDictionary.TryGetValue(Fieldname, out oValue);

            // A missing key and a key stored with a null value both return defValue.
            if (oValue == null)
            { oValue = defValue; }

            return oValue;
        }

        /// <summary>
        /// Adds or replaces, so unlike parsing it never throws on a repeated key.
        /// </summary>
        public void SetValue(String Fieldname, Object Value)
        {
            if (this.msDictionary.ContainsKey(Fieldname))
            {
                this.msDictionary[Fieldname] = Value;
            }
            else
            {
                this.msDictionary.Add(Fieldname, Value);
            }
        }
    }
}
