// Stand-in for DevExpress.XtraRichEdit (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms.
namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Mht, WordML, OpenDocument, Doc, ePub }
}
