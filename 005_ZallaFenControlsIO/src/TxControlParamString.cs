using System;
using System.Collections.Generic;

namespace ZallaFen.Controls.IO
{
    /// <summary>
    /// The "name=value|name=value" values of one document row or header, as ParamString, with
    /// the field names also as a set for quick lookups while fields are filled.
    /// </summary>
    public class TxControlParamString : ZallaFen.ParamString
    {
        public TxControlParamString(string Params) : base(Params ?? "")
        {
        }

        public HashSet<string> FieldnamesHS
        {
            get
            {
                HashSet<string> hs = new HashSet<string>();
                foreach (object name in Fieldnames)
                {
                    hs.Add(name.ToString());
                }
                return hs;
            }
        }
    }
}
