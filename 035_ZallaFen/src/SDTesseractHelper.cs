using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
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
