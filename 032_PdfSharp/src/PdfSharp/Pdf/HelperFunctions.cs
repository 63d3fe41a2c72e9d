/*
 * Extension helpers for PDFsharp objects. One recognises image XObject dictionaries. Get resolves
 * an indirect reference to the object it points at. The Is* tests let callers check what kind of
 * item they hold before casting it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace PdfSharp.Pdf
{
    public static class PdfDictionaryExtensions
    {
        /// <summary>
        /// liefert, ob das Dictionary ein Image enthält
        /// </summary>
        public static bool IsImage(this PdfDictionary dictionary)
        {
            // Returns false for a null dictionary. Both entries must match, so a dictionary with
            // /Subtype /Image but no /Type entry is not treated as an image.
            return (dictionary != null) && 
                   (dictionary.Elements.GetString("/Type") == "/XObject") &&
                   (dictionary.Elements.GetString("/Subtype") == "/Image");
        }

    }
    
    public static class PdfItemExtensions
    {
        /// <summary>
        /// Returns the target object of an indirect reference and returns any other item, including
        /// null, unchanged. GetEmbeddedFiles relies on this to reach the file stream dictionaries
        /// behind /EF entries.
        /// </summary>
        public static PdfItem Get(this PdfItem item)
        {
            if ((item != null) && item.IsReference())
                return ((PdfReference)item).Value.Get();
            else
                return item;
        }

        /// <summary>
        /// Each Is* test is a plain type check. It returns false for null and true for subclasses,
        /// so a PdfDictionary also passes IsObject.
        /// </summary>
        public static bool IsBoolean(this PdfItem item)
        {
            return item is PdfBoolean;
        }

        public static bool IsDate(this PdfItem item)
        {
            return item is PdfDate;
        }

        public static bool IsLiteral(this PdfItem item)
        {
            return item is PdfLiteral;
        }

        public static bool IsName(this PdfItem item)
        {
            return item is PdfName;
        }

        public static bool IsDictionary(this PdfItem item)
        {
            return item is PdfDictionary;
        }

        public static bool IsNull(this PdfItem item)
        {
            return item is PdfNull;
        }

        public static bool IsNumber(this PdfItem item)
        {
            return item is PdfNumber;
        }

        public static bool IsObject(this PdfItem item)
        {
            return item is PdfObject;
        }

        public static bool IsArray(this PdfItem item)
        {
            return item is PdfArray;
        }

        public static bool IsRectangle(this PdfItem item)
        {
            return item is PdfRectangle;
        }

        public static bool IsReference(this PdfItem item)
        {
            return item is PdfReference;
        }

        public static bool IsString(this PdfItem item)
        {
            return item is PdfString;
        }
    }


}
