// Stand-in for Redemption's MAPITable (part of the Redemption COM library stand-in): the rows of a
// folder's items, filtered by a bitmask restriction (e.g. unread: PR_MESSAGE_FLAGS & MSGFLAG_READ
// equal to zero). The kind and BMR enums come from the caller's interop types, so they are taken as Enum.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Redemption
{
    public class MAPITable
    {
        readonly RDOItems items;
        List<RDOMail> rows;
        int pos;
        public TableFilter Filter { get; }
        public string Columns { get; set; } = "EntryID";
        public int RowCount { get { return rows.Count; } }

        internal MAPITable(RDOItems items)
        {
            this.items = items;
            Filter = new TableFilter(this);
            rows = items.Items.ToList();
        }

        internal void Restrict(Func<RDOMail, bool> match)
        {
            rows = items.Items.Where(m => match == null || match(m)).ToList();
            pos = 0;
        }

        public void GoToFirst()
        {
            pos = 0;
        }

        // One object[] per row with the values of Columns; EntryID as its bytes.
        public object GetRows(int Count)
        {
            string[] cols = Columns.Split(',').Select(c => c.Trim()).ToArray();
            object[] result = rows.Skip(pos).Take(Count).Select(m => (object)cols.Select(c => c == "EntryID"
                ? Enumerable.Range(0, m.EntryID.Length / 2).Select(i => Convert.ToByte(m.EntryID.Substring(i * 2, 2), 16)).ToArray()
                : typeof(RDOMail).GetProperty(c)?.GetValue(m, null)).ToArray()).ToArray();
            pos += result.Length;
            return result;
        }
    }

    public class TableFilter
    {
        readonly MAPITable table;
        RestrictionBitmask restriction;

        internal TableFilter(MAPITable table)
        {
            this.table = table;
        }

        public void Clear()
        {
            restriction = null;
            table.Restrict(null);
        }

        public object SetKind(Enum Kind)
        {
            if (Convert.ToInt32(Kind) != 6)
            {
                throw new NotSupportedException("Only bitmask restrictions are supported.");
            }
            return restriction = new RestrictionBitmask();
        }

        public void Restrict()
        {
            RestrictionBitmask r = restriction;
            table.Restrict(r == null ? (Func<RDOMail, bool>)null : m => r.Matches(m));
        }
    }

    public class RestrictionBitmask
    {
        public Enum relBMR { get; set; }
        public int ulPropTag { get; set; }
        public int ulMask { get; set; }

        internal bool Matches(RDOMail m)
        {
            object v = m[ulPropTag];
            // PR_MESSAGE_FLAGS not set on the item: its read flag follows UnRead.
            int flags = v != null ? Convert.ToInt32(v) : ulPropTag == 0x0E070003 && !m.UnRead ? 1 : 0;
            bool zero = (flags & ulMask) == 0;
            return Convert.ToInt32(relBMR) == 0 ? zero : !zero;
        }
    }
}
