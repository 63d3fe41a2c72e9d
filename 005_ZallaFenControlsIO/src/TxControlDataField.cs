using System;

namespace ZallaFen.Controls.IO
{
    /// <summary>
    /// A data field of a document template: what the .fld file says about it (ID, data field
    /// name, format, description, header/footer use) and where the document holds it (page,
    /// detail table row and column, text line, bold/italic/size). Col -1 means not placed in a
    /// detail table column.
    /// </summary>
    public class TxControlDataField : IComparable<TxControlDataField>, IComparable
    {
        public int ID { get; set; }
        public string Name { get; set; } = "";
        public string Format { get; set; } = "";
        public string Description { get; set; } = "";
        public bool AllowInHeader { get; set; }
        public bool AllowInFooter { get; set; }
        public int Page { get; set; }
        public int Row { get; set; } = -1;
        public int Col { get; set; } = -1;
        public int TextRow { get; set; }
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public int FontSize { get; set; }

        /// <summary>
        /// Document order: page, then detail row, then text line; the ID breaks ties.
        /// </summary>
        public int CompareTo(TxControlDataField other)
        {
            if (other == null) return 1;
            int c = Page.CompareTo(other.Page);
            if (c == 0) c = Row.CompareTo(other.Row);
            if (c == 0) c = TextRow.CompareTo(other.TextRow);
            if (c == 0) c = ID.CompareTo(other.ID);
            return c;
        }

        public int CompareTo(object obj)
        {
            return CompareTo(obj as TxControlDataField);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
