/*
 * Wraps PDFsharp to merge PDF files, build a PDF from images, pull images back out, add, remove or
 * read embedded files, set document properties and attach an XML metadata stream. Most public
 * operations follow the same shape: optionally show a wait form, do the work inside a try, and on
 * failure close the form and pass the exception to AssemblyInfoHelper.HandleException with a
 * caller-chosen enuExHandling mode. The form is closed again after the try, and a bool or
 * collection is returned. AddInfo stamps author, creator and producer into each document the
 * file-producing methods save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Filters;

using ZallaFen;
using static ZallaFen.ExHandler;




namespace SelriTo
{
    /// <summary>
    /// Static helpers shared by PDFHelper: a version string for captions and one routing point for
    /// exceptions.
    /// </summary>
    static public class AssemblyInfoHelper
    {
        public static string AssemblyVersion
        {
            get
            {
                try
                {
                    var asm = Assembly.GetExecutingAssembly().GetName();
                    return asm.Version.Major.ToString() + "." + asm.Version.Minor.ToString() + "." + asm.Version.Build.ToString();
                }
                catch  { return "?.?.?"; }
            }
        }

        /// <summary>
        /// Acts only on a non-null exception; the enuExHandling value decides whether it is
        /// rethrown or shown to the user.
        /// </summary>
        public static void HandleException(Exception ex, enuExHandling handling, string title, bool mbAdvancedMessages)
        {
            if (ex != null)
            {
                switch (handling)
                {
                    // EventLog rethrows a new exception carrying only the message, so the caller's
                    // own catch handles it; AddFileToPdf relies on this to abort a merge.
                    case enuExHandling.EventLog:
                        throw new Exception(ex.Message);
                    // MsgBox and None both show the exception; the flag picks the Exception
                    // message level over the Errors level.
                    case enuExHandling.MsgBox:
                    case enuExHandling.None:
                        if (mbAdvancedMessages)
                            ExHandlerFunctions.ShowException(ex, title, enuMessageLevel.Exception);
                        else
                            ExHandlerFunctions.ShowException(ex, title, enuMessageLevel.Errors);
                        break;
                }

                ex = null;
            }
        }
    }

    [Guid("588E149B-25D7-4E5B-AB75-A4EB9AD22F95")]
    public static class PDFHelper
    {
        /// <summary>
        /// Caption used for wait forms, error dialogs and the document author, e.g. "PDFHelper
        /// 1.2.3".
        /// </summary>
        private static string GetCaption()
        {
            return string.Format(@"PDFHelper {0}", AssemblyInfoHelper.AssemblyVersion);
        }

        /// <summary>
        /// Appends all pages of the master file and then the child file into a new document and
        /// saves it under sNewFile; returns true only when the save ran.
        /// </summary>
        public static bool MergeFiles(string sMasterFile, string sChildFile, string sNewFile, bool bUseWaitForm = true)
        {
            var retValue = false;

            try
            {
                if (bUseWaitForm) 
                    WaitForm.ShowWaitForm(GetCaption(), @"generiere Datei ...");

                // The && short-circuits, so the child is read only after the master was added. A
                // failing read throws out of AddFileToPdf, control lands in the catch below, and
                // nothing is saved.
                var pdfAll = new PdfDocument();

                // singleton pdf
                if (AddFileToPdf(ref pdfAll, sMasterFile) && AddFileToPdf(ref pdfAll, sChildFile))
                {
                    AddInfo(pdfAll);
                    pdfAll.Save(sNewFile);

                    retValue = true;
                }
            }
            catch (Exception ex)
            {
                if (bUseWaitForm) 
                    WaitForm.CloseForm();

                AssemblyInfoHelper.HandleException(ex, enuExHandling.MsgBox, GetCaption(), true);
            }

            if (bUseWaitForm) 
                WaitForm.CloseForm();

            return retValue;
        }

        /// <summary>
        /// Same as the two-file merge for any number of inputs, added in list order.
        /// </summary>
        public static bool MergeFiles(List<string> sFiles, string sNewFile, bool bUseWaitForm = true)
        {
            var retValue = false;

            try
            {
                if (bUseWaitForm) 
                    WaitForm.ShowWaitForm(GetCaption(), @"generiere Datei ...");

                var pdfAll = new PdfDocument();
                // An empty list never enters the loop, so retValue stays false and no file is
                // written.
                for (var i = 0; i < sFiles.Count; i++)
                {
                    retValue = AddFileToPdf(ref pdfAll, sFiles[i]);
                    if (!retValue)
                        break;
                }

                // Saving happens only if the last AddFileToPdf call reported success; a failing
                // file throws into the catch instead of returning false.
                if (retValue)
                {
                    AddInfo(pdfAll);
                    pdfAll.Save(sNewFile);
                }
            }
            catch (Exception ex)
            {
                if (bUseWaitForm) 
                    WaitForm.CloseForm();

                AssemblyInfoHelper.HandleException(ex, enuExHandling.MsgBox, GetCaption(), true);
            }

            if (bUseWaitForm) 
                WaitForm.CloseForm();

            return retValue;
        }

        /// <summary>
        /// Copies every page of sFileName to the end of pdfResult; on error it rethrows through the
        /// EventLog mode, so callers see an exception, not false.
        /// </summary>
        private static bool AddFileToPdf(ref PdfDocument pdfResult, string sFileName)
        {
            var retValue = false;

            try
            {
                // Import mode is the open mode PDFsharp requires for pages that are added to
                // another document.
                var pdfTemp = PdfReader.Open(sFileName, PdfDocumentOpenMode.Import);

                // Each added file overwrites the version, so the merged file takes the version of
                // the last source file.
                pdfResult.Version = pdfTemp.Version;

                var pCnt = pdfTemp.PageCount;
                for (var idx = 0; idx < pCnt; idx++)
                {
                    var pPage = pdfTemp.Pages[idx];
                    pdfResult.AddPage(pPage);
                }

                retValue = true;
            }
            catch (Exception ex)
            {
                AssemblyInfoHelper.HandleException(ex, enuExHandling.EventLog, GetCaption(), true);
            }

            return retValue;
        }

        /// <summary>
        /// Creates one page per image, in list order, draws the image at the top-left corner and
        /// saves the document to sFileName.
        /// </summary>
        public static bool GenerateFile(string sFileName, List<Image> images, enuExHandling onEx, bool bFullPageSize = false, bool bUseWaitForm = true)
        {
            var retValue = false;

            try
            {
                if (bUseWaitForm) 
                    WaitForm.ShowWaitForm(GetCaption(), @"generiere Datei ...");

                var document = new PdfDocument();

                for (var i = 0; i < images.Count; i++)
                {
                    // Pages are appended to an empty document, one per iteration, so Pages[i] is
                    // the page just added for images[i].
                    document.Pages.Add(new PdfPage());

                    var graph = XGraphics.FromPdfPage(document.Pages[i]);

                    // pic
                    var ms = new MemoryStream(); images[i].Save(ms, ImageFormat.Png); ms.Position = 0;
                    // The image is re-encoded as PNG into memory and the stream is rewound so
                    // XImage reads it from the first byte.
                    var pic = XImage.FromStream(ms);
                    // Without bFullPageSize the image keeps its own size and may extend past the
                    // page; with it, it is stretched to the page's width and height.
                    if (!bFullPageSize)
                    {
                        graph.DrawImage(pic, 0, 0);
                    }
                    else
                    {
                        graph.DrawImage(pic, 0, 0, document.Pages[i].Width, document.Pages[i].Height);
                    }
                }

                AddInfo(document);

                document.Save(sFileName);
                document.Close();

                retValue = true;
            }
            catch (Exception ex)
            {
                if (bUseWaitForm) 
                    WaitForm.CloseForm();

                AssemblyInfoHelper.HandleException(ex, onEx, GetCaption(), true);
            }

            if (bUseWaitForm) 
                WaitForm.CloseForm();

            return retValue;
        }

        /// <summary>
        /// Called before each document is saved by the file-producing methods; Producer combines
        /// the library name with the caption, e.g. "PDFsharp und PDFHelper 1.2.3".
        /// </summary>
        private static void AddInfo(PdfDocument doc)
        {
            doc.Info.Author = GetCaption();
            doc.Info.Creator = "ZenlaVik";
            doc.Info.Elements.SetString("/Producer", "PDFsharp und " + doc.Info.Author);
        }

        /// <summary>
        /// Overload that always shows the wait form.
        /// </summary>
        public static List<Image> ExtractImages(string sFileName, enuExHandling onEx)
        {
            return ExtractImages(sFileName, true, onEx);
        }
        /// <summary>
        /// Collects images referenced from each page's /Resources /XObject dictionary. Entries that
        /// are not indirect image dictionaries, or whose format GetImage cannot decode, are
        /// skipped. On an error the images found so far are returned.
        /// </summary>
        public static List<Image> ExtractImages(string sFileName, bool bUseWaitForm, enuExHandling onEx)
        {
            var images = new List<Image>();

            try
            {
                if (bUseWaitForm) 
                    WaitForm.ShowWaitForm(GetCaption(), @"lese Datei ...");

                var document = PdfReader.Open(sFileName);

                for (var pageIndex = 0; pageIndex < document.PageCount; pageIndex++)
                {
                    // Pages without resources or without an XObject dictionary contribute nothing.
                    var resources = document.Pages[pageIndex].Elements.GetDictionary("/Resources");
                    if (resources == null)
                        continue;

                    var dictionary = resources.Elements.GetDictionary("/XObject");
                    if (dictionary == null)
                        continue;

                    foreach (var item in dictionary.Elements.Values)
                    {
                        var pdfReference = item as PdfReference;
                        if (pdfReference == null)
                            continue;

                        // The reference is resolved to its dictionary; form XObjects fail IsImage
                        // and are skipped, so images nested inside forms are not found.
                        var image = pdfReference.Value as PdfDictionary;
                        if ((image == null) || (!image.IsImage()))
                            continue;

                        var img = GetImage(image);
                        if (img == null)
                            continue;

                        images.Add(img);
                    }
                }
            }
            catch (Exception ex)
            {
                if (bUseWaitForm) 
                    WaitForm.CloseForm();

                AssemblyInfoHelper.HandleException(ex, onEx, GetCaption(), true);
            }

            if (bUseWaitForm) 
                WaitForm.CloseForm();

            return images;
        }

        /// <summary>
        /// Rewrites sFileName with its pages only: the pages are imported into a fresh document, so
        /// file entries held outside the pages are not carried over. This overload always shows the
        /// wait form.
        /// </summary>
        public static bool RemoveEmbeddedFiles(string sFileName, enuExHandling onEx)
        {
            var retValue = false;
            string sOrgCopy = null;

            try
            {
                // The original is copied to a GUID-named file in the same folder and then deleted,
                // so the new file can be saved under the original name.
                WaitForm.ShowWaitForm(GetCaption(), @"generiere Datei ...");

                // temp name
                var tempFile = Routines.AddSlashToPath(Path.GetDirectoryName(sFileName), true) + Guid.NewGuid().ToString() + ".pdf";

                // rename org. file
                File.Copy(sFileName, tempFile);
                File.Delete(sFileName);
                // Set only after the original is gone, so the restore in the catch runs only when
                // there is an original to put back.
                sOrgCopy = tempFile;

                // The copy is opened in Import mode because its pages are added to pdfNew.
                var pdfTemp = PdfReader.Open(tempFile, PdfDocumentOpenMode.Import);
                var pdfNew = new PdfDocument();

                var pCnt = pdfTemp.PageCount;
                for (var idx = 0; idx < pCnt; idx++)
                {
                    var pPage = pdfTemp.Pages[idx];
                    pdfNew.AddPage(pPage);
                }

                AddInfo(pdfNew);

                // save new file
                pdfNew.Save(sFileName);
                pdfNew.Close();
                pdfTemp.Close();

                // The backup is removed only after the new file was saved and both documents
                // closed.
                File.Delete(tempFile);

                retValue = true;
            }
            catch (Exception ex)
            {
                WaitForm.CloseForm();

                // the org. file is put back from its copy
                if (sOrgCopy != null)
                {
                    // Overwrites whatever partial file was written under the original name with
                    // the backup, then drops the backup.
                    File.Copy(sOrgCopy, sFileName, true);
                    File.Delete(sOrgCopy);
                }

                AssemblyInfoHelper.HandleException(ex, onEx, GetCaption(), true);
            }

            WaitForm.CloseForm();

            return retValue;
        }

        /// <summary>
        /// Opens sFileName, embeds each listed file under the name Routines.FileName returns for
        /// its path, and saves over the same path.
        /// </summary>
        public static bool AddEmbeddedFiles(string sFileName, List<string> Files, enuExHandling onEx, bool bUseWaitForm = true)
        {
            var retValue = false;

            try
            {
                if (bUseWaitForm) 
                    WaitForm.ShowWaitForm(GetCaption(), @"generiere Datei ...");

                // The single-argument Open is used for in-place changes and saves back to the path
                // it read.
                var document = PdfReader.Open(sFileName);

                for(var i = 0; i < Files.Count; i++) 
                    document.AddEmbeddedFile(Routines.FileName(Files[i], true), Files[i]);

                AddInfo(document);

                document.Save(sFileName);
                document.Close();

                retValue = true;
            }
            catch (Exception ex)
            {
                if (bUseWaitForm) 
                    WaitForm.CloseForm();

                AssemblyInfoHelper.HandleException(ex, onEx, GetCaption(), true);
            }

            if (bUseWaitForm) 
                WaitForm.CloseForm();

            return retValue;
        }

        /// <summary>
        /// Like the path-list overload, but each key is the name stored in the PDF and each stream
        /// supplies that file's content.
        /// </summary>
        public static bool AddEmbeddedFiles(string sFileName, Dictionary<string, Stream> Files, enuExHandling onEx, bool bUseWaitForm = true)
        {
            var retValue = false;

            try
            {
                if (bUseWaitForm) 
                    WaitForm.ShowWaitForm(GetCaption(), @"generiere Datei ...");

                var document = PdfReader.Open(sFileName);

                foreach(var file in Files)
                    document.AddEmbeddedFile(file.Key, file.Value);

                AddInfo(document);

                document.Save(sFileName);
                document.Close();

                retValue = true;
            }
            catch (Exception ex)
            {
                if (bUseWaitForm) 
                    WaitForm.CloseForm();

                AssemblyInfoHelper.HandleException(ex, onEx, GetCaption(), true);
            }

            if (bUseWaitForm) 
                WaitForm.CloseForm();

            return retValue;
        }

        /// <summary>
        /// Embeds the XML file, adds an XML metadata stream to the catalog and saves to
        /// sNewFileName, or over sFileName when that is empty or null.
        /// </summary>
        public static bool GenerateZugferdPDF(string sFileName, string sXMLFileName, enuExHandling onEx, string sNewFileName = "", bool bUseWaitForm = true)
        {
            var retValue = false;

            try
            {
                if (bUseWaitForm) 
                    WaitForm.ShowWaitForm(GetCaption(), @"generiere Datei ...");

                // Modify mode is needed because the document is changed and saved, not used as a
                // page source.
                var document = PdfReader.Open(sFileName, PdfDocumentOpenMode.Modify);

                document.AddEmbeddedFile(Routines.FileName(sXMLFileName, true), sXMLFileName);

                AddInfo(document);

                // Fixed metadata text, identical for every call; it is stored UTF-8 encoded as the
                // body of the metadata stream.
                const string xml = @"<rdf:RDF xmlns:rdf='http://www.w3.org/1999/02/22-rdf-syntax-ns#'>
                            <rdf:Description xmlns:pdfaExtension='http://www.aiim.org/pdfa/ns/extension/' 
                                             xmlns:pdfaSchema='http://www.aiim.org/pdfa/ns/schema#' 
                                             xmlns:pdfaProperty='http://www.aiim.org/pdfa/ns/property#' 
                                             xmlns:zugferd='urn:ferd:pdfa:CrossIndustryDocument:invoice:1p0#' 
                                             xmlns:xmp='http://ns.adobe.com/xap/1.0/'>
                                <zugferd:DocumentFileName>ZUGFeRD-invoice.xml</zugferd:DocumentFileName>
                                <zugferd:DocumentType>INVOICE</zugferd:DocumentType>
                                <zugferd:Version>1.0</zugferd:Version>
                                <zugferd:ConformanceLevel>BASIC</zugferd:ConformanceLevel>
                            </rdf:Description>
                        </rdf:RDF>";

                var buffer = Encoding.UTF8.GetBytes(xml);

                // The stream dictionary is typed /Metadata with subtype /XML and holds the encoded
                // bytes.
                var dic = new PdfDictionary(document);
                dic.Elements["/Type"] = new PdfName("/Metadata");
                dic.Elements["/Subtype"] = new PdfName("/XML");
                dic.CreateStream(buffer);

                // The dictionary must be registered as an indirect object before GetReference can
                // give a reference to it.
                document.Internals.AddObject(dic);

                var pdfReference = PdfInternals.GetReference(dic);
                // Points the catalog's /Metadata entry at the new stream, replacing any earlier
                // entry under that key.
                document.Internals.Catalog.Elements.SetReference("/Metadata", pdfReference);

                if (string.IsNullOrEmpty(sNewFileName))
                    document.Save(sFileName);
                else
                    document.Save(sNewFileName);

                document.Close();

                retValue = true;
            }
            catch (Exception ex)
            {
                if (bUseWaitForm) 
                    WaitForm.CloseForm();

                AssemblyInfoHelper.HandleException(ex, onEx, GetCaption(), true);
            }

            if (bUseWaitForm) 
                WaitForm.CloseForm();

            return retValue;
        }

        /// <summary>
        /// Sets or adds a string entry in the document info dictionary; the name gets a leading
        /// slash, so "Company" becomes "/Company". The document is not saved here; the caller must
        /// save it.
        /// </summary>
        public static bool AddProperty(PdfDocument document, string propertyName, string propertyValue, enuExHandling onEx)
        {
            var retValue = false;

            try
            {
                var dict = document.Info.Elements;

                if (dict.ContainsKey("/" + propertyName))
                    dict.SetValue("/" + propertyName, new PdfString(propertyValue));
                else
                    dict.Add(new KeyValuePair<string, PdfItem>("/" + propertyName, new PdfString(propertyValue)));

                retValue = true;
            }
            catch (Exception ex)
            {
                AssemblyInfoHelper.HandleException(ex, onEx, GetCaption(), true);
            }

            return retValue;
        }

        /// <summary>
        /// Scans every object in the document and returns the first dictionary that contains the
        /// given key, or null when none does.
        /// </summary>
        private static PdfObject FindInternalObject(PdfDocument doc, string objectName)
        {
            PdfObject retValue = null;

            var allElements = doc.Internals.GetAllObjects();
            for (var i = 0; i < allElements.Length; i++)
            {
                if (allElements[i].IsDictionary() && ((PdfDictionary)allElements[i]).Elements.ContainsKey(objectName))
                {
                    retValue = allElements[i];
                    break;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Reads all embedded files into a map from file name to bytes by scanning every document
        /// object for a file specification, a dictionary with an /EF entry. On an error the files
        /// found so far are returned. This overload always shows the wait form.
        /// </summary>
        public static Dictionary<string, byte[]> GetEmbeddedFiles(string sFileName, enuExHandling onEx)
        {
            var retValue = new Dictionary<string, byte[]>();

            try
            {
                WaitForm.ShowWaitForm(GetCaption(), @"lese Datei ...");

                var document = PdfReader.Open(sFileName);

                PdfDictionary obj1 = null;
                PdfDictionary obj2 = null;
                PdfDictionary obj3 = null;
                PdfItem dicRef = null;

                if (retValue.Count == 0)
                {
                    var allElements = document.Internals.GetAllObjects();
                    for (var i = 0; i < allElements.Length; i++)
                    {
                        if (allElements[i].IsDictionary())
                        {
                            obj1 = (PdfDictionary)allElements[i];
                            if (obj1 != null)
                            {
                                // /EF holds the stream references of the embedded file; each
                                // resolved entry that is a dictionary supplies the content.
                                obj2 = obj1.Elements.GetDictionary("/EF");
                                if (obj2 != null)
                                {
                                    foreach (var obj in obj2.Elements)
                                    {
                                        dicRef = obj.Value.Get();
                                        if (dicRef.IsDictionary())
                                        {
                                            // The name comes from the specification's /F string;
                                            // the first entry seen for a name wins, so later
                                            // duplicates are ignored.
                                            var fName = ((PdfString)obj1.Elements["/F"]).Value;
                                            if (!retValue.ContainsKey(fName))
                                            {
                                                // Decoded bytes are used when available; otherwise
                                                // the stored stream bytes are returned as they are
                                                // in the file.
                                                obj3 = (PdfDictionary)dicRef;
                                                if (obj3.Stream.UnfilteredValue != null)
                                                    retValue.Add(fName, obj3.Stream.UnfilteredValue);
                                                else
                                                    retValue.Add(fName, obj3.Stream.Value);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The document is closed only on success; on an error the partial map is returned.
                document.Close();
            }
            catch (Exception ex)
            {
                WaitForm.CloseForm();
                AssemblyInfoHelper.HandleException(ex, onEx, GetCaption(), true);
            }

            WaitForm.CloseForm();

            return retValue;
        }

        /// <summary>
        /// Picks a decoder from the /Filter value; unsupported or unlisted filters give null, which
        /// ExtractImages skips.
        /// </summary>
        private static Bitmap GetImage(PdfDictionary image)
        {
            Bitmap retValue = null;

            try
            {
                var filter = GetFilter(image);
                switch (filter)
                {
                    case "/FlateDecode":
                        retValue = GetPngImage(image);
                        break;

                    case "/DCTDecode":
                        retValue = GetJpgImage(image);
                        break;

                    // Fax and JBIG2 data throw; the catch shows the message under the None mode
                    // and null is returned.
                    case "/CCITTFaxDecode":
                    case "/JBIG2Decode":
                        throw new Exception("Nicht unterstütztes Bildformat !");

                    // Matches the text GetValue produces when /Filter is an array holding Flate
                    // then DCT.
                    case "[ /FlateDecode /DCTDecode ]":
                        retValue = GetZippedImage(image);
                        break;
                }
            }
            catch (Exception ex)
            {
                AssemblyInfoHelper.HandleException(ex, enuExHandling.None, GetCaption(), true);
            }

            return retValue;
        }

        private static string GetFilter(PdfDictionary image)
        {
            return GetValue(image, @"Filter");
        }

        /// <summary>
        /// Reads a dictionary entry as a name, e.g. "/FlateDecode". When the entry is not a name,
        /// such as a filter array, its ToString text is used instead.
        /// </summary>
        private static string GetValue(PdfDictionary image, string value)
        {
            var retValue = "";

            try
            {
                retValue = image.Elements.GetName("/" + value);
            }
            catch  
            {
                retValue = image.Elements["/" + value].ToString();
            }

            return retValue;
        }

        /// <summary>
        /// Inflates the stream, then lets GDI+ decode the result as JPEG data.
        /// </summary>
        private static Bitmap GetZippedImage(PdfDictionary image)
        {
            var decode = new FlateDecode();

            return new Bitmap(new MemoryStream(decode.Decode(image.Stream.Value)));
        }

        /// <summary>
        /// DCT stream bytes are a complete JPEG file, so GDI+ can read them directly.
        /// </summary>
        private static Bitmap GetJpgImage(PdfDictionary image)
        {
            return new Bitmap(new MemoryStream(image.Stream.Value));
        }

        /// <summary>
        /// Rebuilds a raw pixel image: decodes the stream, infers bits per pixel from its size,
        /// copies rows into a bitmap and turns it upright.
        /// </summary>
        private static Bitmap GetPngImage(PdfDictionary image)
        {
            var width = image.Elements.GetInteger("/Width");
            var height = image.Elements.GetInteger("/Height");
            byte[] rgb;
            
            // TryUnfilter decodes in place when PDFsharp can; otherwise the stream is inflated
            // manually.
            if (image.Stream.TryUnfilter())
                rgb = image.Stream.Value;
            else
                rgb = new FlateDecode().Decode(image.Stream.Value);

            var nbBitsPerComponent = 0;
            // Finds the smallest bit count whose packed size equals the data length. A 100x50
            // image with 15000 bytes stops at 24, since 100*50*24/8 is 15000. With no match up to
            // 64 the loop ends at 65 and the default case throws.
            while (nbBitsPerComponent <= 64 && rgb.Length - ((width * height * nbBitsPerComponent) / 8) != 0)
                nbBitsPerComponent++;

            PixelFormat nPixelFormat;
            switch (nbBitsPerComponent)
            {
                case 1:
                    nPixelFormat = PixelFormat.Format1bppIndexed;
                    break;

                case 8:
                    nPixelFormat = PixelFormat.Format8bppIndexed;
                    break;

                case 16:
                    nPixelFormat = PixelFormat.Format16bppArgb1555;
                    break;

                case 24:
                    nPixelFormat = PixelFormat.Format24bppRgb;
                    break;

                case 32:
                    nPixelFormat = PixelFormat.Format32bppArgb;
                    break;

                case 64:
                    nPixelFormat = PixelFormat.Format64bppArgb;
                    break;

                default:
                    throw new Exception("Unknown pixel format " + nbBitsPerComponent);
            }

            // Reversing the whole buffer reverses row order and pixel order, and also turns each
            // 3-byte RGB pixel into the BGR byte order that GDI+ uses for 24bpp.
            rgb = Enumerable.Reverse(rgb).ToArray();
            // The turn by 180 degrees below puts the bytes back in order; with one bit per pixel
            // the bits in each byte must be turned too.
            if (nbBitsPerComponent == 1)
                for (var i = 0; i < rgb.Length; i++)
                    rgb[i] = (byte)Enumerable.Range(0, 8).Sum(bit => ((rgb[i] >> bit) & 1) << (7 - bit));
            var bmp = new Bitmap(width, height, nPixelFormat);
            // 8-bit data is treated as grayscale: palette entry i becomes the colour (i, i, i).
            if (nPixelFormat == PixelFormat.Format8bppIndexed)
            {
                var palette = bmp.Palette;
                for (var i = 0; i < 256; i++)
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                bmp.Palette = palette;
            }
            var bitmapData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, bmp.PixelFormat);
            // Source rows are packed without padding, e.g. width 10 at 1 bit needs 2 bytes;
            // destination rows use bitmapData.Stride, which GDI+ may pad, so each row is copied
            // separately.
            var stride = (int)Math.Ceiling(width * (nbBitsPerComponent / 8.0));
            for (var i = 0; i < height; i++)
            {
                var sourceIdx = i * stride;
                var destinationIdx = (i * bitmapData.Stride);
                Marshal.Copy(rgb, sourceIdx, new IntPtr(bitmapData.Scan0.ToInt64() + destinationIdx), stride); 
            }

            bmp.UnlockBits(bitmapData);
            // The reversed buffer produced an image turned by 180 degrees; rotating it back
            // restores the original orientation.
            bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
            return bmp;
        }
    }
}
