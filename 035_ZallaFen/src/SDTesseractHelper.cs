using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Tesseract;
using ZallaFen;

namespace SDTesseractHelper
{
    /// <summary>
    /// Text recognition of scanned pages and images with the Tesseract engine. A failing engine
    /// start is not thrown: IsInitialised is false and InitialisationError holds the reason.
    /// </summary>
    public class TesseractHelper : IDisposable
    {
        private TesseractEngine mEngine;
        private PageSegMode mPageSegMode;
        private string msInitialisationError = "";

        public TesseractHelper(string language, string dataPath, EngineMode engineMode, PageSegMode pageSegMode)
        {
            mPageSegMode = pageSegMode;
            try
            {
                mEngine = new TesseractEngine(dataPath, language, engineMode);
            }
            catch (Exception ex)
            {
                msInitialisationError = ex.Message;
                mEngine = null;
            }
        }

        /// <summary>
        /// The "tessdata" folder beside the program.
        /// </summary>
        public static string DefaultDataPath
        {
            get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "tessdata"); }
        }

        public bool IsInitialised
        {
            get { return mEngine != null; }
        }

        public string InitialisationError
        {
            get { return msInitialisationError; }
        }

        /// <summary>
        /// Returns the recognised text, or "" when the engine is not running or the recognition
        /// fails; the failure is handled as onEx says.
        /// </summary>
        public string ProcessImage(Bitmap image, bool showWaitForm, ExHandler.enuExHandling onEx)
        {
            string sText = "";
            try
            {
                if (mEngine == null)
                {
                    throw new Exception("Tesseract konnte nicht initialisiert werden (" + msInitialisationError + ")");
                }
                if (showWaitForm)
                {
                    WaitForm.ShowWaitForm("Tesseract", "Texterkennung läuft ...");
                }
                using (Page page = mEngine.Process(image, mPageSegMode))
                {
                    sText = page.GetText();
                }
            }
            catch (Exception ex)
            {
                if (showWaitForm) WaitForm.CloseForm();
                showWaitForm = false;
                ExHandlerFunctions.HandleException(ex, "Tesseract", onEx);
            }
            finally
            {
                if (showWaitForm) WaitForm.CloseForm();
            }
            return sText ?? "";
        }

        /// <summary>
        /// Writes a searchable PDF: one page per image, the image over the whole page and the
        /// recognised text of the page laid over it invisibly (when no font can be had for that,
        /// the text of all pages goes into the document's keywords). Returns false on failure,
        /// handled as onEx says.
        /// </summary>
        public bool GenerateReadablePDF(string fileName, string title, List<Image> images, ExHandler.enuExHandling onEx, bool showWaitForm)
        {
            try
            {
                if (showWaitForm) WaitForm.ShowWaitForm("Tesseract", "PDF wird erstellt ...");
                PdfDocument document = new PdfDocument();
                document.Info.Title = title ?? "";
                StringBuilder allText = new StringBuilder();
                bool bTextLayer = true;
                foreach (Image image in images)
                {
                    string sText = ProcessImage(new Bitmap(image), false, onEx);
                    allText.AppendLine(sText);
                    PdfPage page = document.AddPage();
                    page.Width = XUnit.FromPoint(image.Width * 72.0 / Math.Max(1, image.HorizontalResolution));
                    page.Height = XUnit.FromPoint(image.Height * 72.0 / Math.Max(1, image.VerticalResolution));
                    using (XGraphics gfx = XGraphics.FromPdfPage(page))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        ms.Position = 0;
                        gfx.DrawImage(XImage.FromStream(ms), 0, 0, page.Width.Point, page.Height.Point);
                        if (bTextLayer && sText.Trim() != "")
                        {
                            try
                            {
                                XFont font = new XFont("Arial", 10);
                                double y = 12;
                                foreach (string line in sText.Replace("\r", "").Split('\n'))
                                {
                                    gfx.DrawString(line, font, XBrushes.Transparent, 4, y);
                                    y += 12;
                                }
                            }
                            catch (Exception)
                            {
                                bTextLayer = false;
                            }
                        }
                    }
                }
                if (!bTextLayer) document.Info.Keywords = allText.ToString().Trim();
                document.Save(fileName);
                document.Close();
                return true;
            }
            catch (Exception ex)
            {
                ExHandlerFunctions.HandleException(ex, "Tesseract", onEx);
                return false;
            }
            finally
            {
                if (showWaitForm) WaitForm.CloseForm();
            }
        }

        public void Dispose()
        {
            if (mEngine != null)
            {
                mEngine.Dispose();
                mEngine = null;
            }
        }
    }
}
