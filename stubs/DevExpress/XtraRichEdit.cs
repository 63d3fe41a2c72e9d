// Stand-in for DevExpress.XtraRichEdit (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms.
namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Mht, WordML, OpenDocument, Doc, ePub }
}

namespace DevExpress.XtraRichEdit.API.Layout
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraRichEdit.Model
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}
