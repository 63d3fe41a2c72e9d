/*
 * Extracts plain text from one file while the object is being constructed, and exposes it through
 * TextFromFile, with ErrorMessage and InfoMessage as side channels. GetText picks a route from the
 * file extension: documents are loaded into a TX Text Control ServerTextControl and read from its
 * Text, images go through Tesseract OCR, and other listed text formats and .msg emails are read
 * directly. When a PDF loads with no visible text and OCR is enabled, CheckText reloads it with
 * images. ExtractImages then writes those images to a folder through a save, and GetOCRText runs
 * Tesseract on each one. Constructor flags control the wait form, message boxes, image deletion
 * and an optional log writer that the caller opens.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using TXTextControl;
using AlneZo;
using SDHelpers;
using SDTesseractHelper;


namespace ZallaFen
{
    /// <summary>
    /// Holds one file's results. A new instance is needed per file, because the work runs only in
    /// the constructors.
    /// </summary>
    public class SDTextAnalyzer
    {
        /// <summary>
        /// When false, image files are not even counted as readable, and a PDF with no text is
        /// never sent to OCR.
        /// </summary>
        private bool museOCR;
        /// <summary>
        /// Set by GetOCRText once it has closed the wait form itself, so that GetText does not
        /// close it a second time.
        /// </summary>
        private bool mbWaitFormClosed;
        /// <summary>
        /// Created and disposed inside GetText for document formats. ExtractImages creates it on
        /// demand when it is null or not yet created.
        /// </summary>
        private ServerTextControl mServerControl;
        private string msFilePath = "";
        private string msReturnText = "";
        private string msErrorMessage = "";
        private string msInfoMessage = "";
        /// <summary>
        /// An empty value makes ExtractImages fall back to StartupPath\Docs\TextAnalyzer.
        /// </summary>
        private string msOCRExportPath = "";
        private bool museMessageBox = true;
        private bool museWaitAndProgressForms = true;
        /// <summary>
        /// When true, extracted image files are deleted after they are loaded into memory.
        /// Non-image files in the export folder are deleted either way.
        /// </summary>
        private bool mbDeleteImageFiles = true;
        /// <summary>
        /// Owned by the caller: it is only written to here, never flushed or closed. Null turns
        /// logging off.
        /// </summary>
        private StreamWriter mLogFileHandler;

        /// <summary>
        /// Keeps the field defaults, so message boxes and the wait form are on, images are deleted
        /// and nothing is logged. Like every constructor, it assigns its fields before GetText,
        /// because GetText reads them at once.
        /// </summary>
        public SDTextAnalyzer(String FilePath, Boolean useOCR)
        {
            msFilePath = FilePath;
            museOCR = useOCR;
            GetText();
        }

        public SDTextAnalyzer(String FilePath, Boolean useOCR, Boolean useMessageBox)
        {
            // Same as the two-argument form, with message boxes switchable.
            msFilePath = FilePath;
            museMessageBox = useMessageBox;
            museOCR = useOCR;
            GetText();
        }

        public SDTextAnalyzer(String FilePath, Boolean useOCR, Boolean useMessageBox, Boolean useWaitAndProgressForms)
        {
            // Adds control over the wait and progress forms. The OCR export path stays empty, so
            // the default folder is used.
            msFilePath = FilePath;
            museMessageBox = useMessageBox;
            museOCR = useOCR;
            museWaitAndProgressForms = useWaitAndProgressForms;
            GetText();
        }


        public SDTextAnalyzer(String FilePath, Boolean useOCR, Boolean useMessageBox, Boolean useWaitAndProgressForms, String OCRExportPath)
        {
            // Adds an export folder for images pulled out of PDFs for OCR.
            msFilePath = FilePath;
            museMessageBox = useMessageBox;
            museOCR = useOCR;
            msOCRExportPath = OCRExportPath;
            museWaitAndProgressForms = useWaitAndProgressForms;
            GetText();
        }

        /// <summary>
        /// Convert an Image / PDF file to a Textstream.
        /// A filehandle for logging can be passed
        /// </summary>
        /// <param name="FilePath">To convert to Text</param>
        /// <param name="useOCR">OCR via Tesseract?</param>
        /// <param name="useMessageBox">Show messages?</param>
        /// <param name="useWaitAndProgressForms">Show progress form?</param>
        /// <param name="OCRExportPath">Export location fos images from docs</param>
        /// <param name="deleteImageFiles">After conversion?</param>
        /// <param name="logFileHandler">File oberject that is already opened for writing logging</param>
        public SDTextAnalyzer(String FilePath, Boolean useOCR, Boolean useMessageBox, Boolean useWaitAndProgressForms, String OCRExportPath,
            Boolean deleteImageFiles, StreamWriter logFileHandler)
        {
            // The only constructor that can keep extracted images on disk and write a log.
            msFilePath = FilePath;
            museMessageBox = useMessageBox;
            museOCR = useOCR;
            msOCRExportPath = OCRExportPath;
            museWaitAndProgressForms = useWaitAndProgressForms;
            mbDeleteImageFiles = deleteImageFiles;
            mLogFileHandler = logFileHandler;
            GetText();
        }

        #region Properties
        /// <summary>
        /// Holds an empty string when the extension is not in the readable lists, the file does not
        /// exist, or extraction failed. Its setter is public, so callers can overwrite the result.
        /// </summary>
        public string TextFromFile
        {
            get { return msReturnText; }
            set { msReturnText = value; }
        }
        /// <summary>
        /// Holds the last error text, overwritten by each failing step rather than collected.
        /// </summary>
        public string ErrorMessage
        {
            get { return msErrorMessage; }
            set { msErrorMessage = value; }
        }

        /// <summary>
        /// Grows with each step as new lines are appended, and is never cleared.
        /// </summary>
        public string InfoMessage
        {
            get { return msInfoMessage; }
            set { msInfoMessage = value; }
        }
        #endregion

        #region File Types
        /// <summary>
        /// Entries carry no leading dot and are compared after lower-casing. Every entry of
        /// TextcontrolFiles is also listed here. The entry "msg" appears in neither of the other
        /// lists, so it falls through to ReadFile.
        /// </summary>
        private string[] ReadableFiles
        {
            get
            {
                string[] sFiles = new string[] {"txt", "vbs", "bas", "rtf", "doc", "docx", "pdf",
                "bat", "shtml", "htm", "html", "cs", "vb", "sql", "css", "js", "java", "cpp", "csv", "xml", "php", "conf",
                "xfd", "pl", "tsv", "ascii", "text", "lst", "manifest", "xsd", "xsl", "reg", "log", "tab", "cas", "asp",
                "asm", "cmd", "c", "h", "hpp", "cc", "diff", "patch", "shtm", "xhtml", "ini", "inf", "url", "iss", "nsi", "php3", "phtml",
                "ps", "wsdl", "aff", "dic", "dot", "tx", "docm", "dotx", "dotm", "msg", "xlsx", "xlsm", "cls"};
                return sFiles;
            }
        }

        /// <summary>
        /// Extensions that GetText sends to ServerTextControl. FileOpen's switch maps each of them
        /// to a StreamType.
        /// </summary>
        private string[] TextcontrolFiles
        {
            get
            {
                string[] sFiles = new string[] {"rtf", "doc", "docx", "pdf",
                    "htm", "html", "dot", "tx", "docm", "dotx", "dotm", "xlsx", "xlsm"};
                return sFiles;
            }
        }

        /// <summary>
        /// Not part of ReadableFiles. These files count as readable only when OCR is enabled, and
        /// the same list picks image files out of the export folder in ExtractImages.
        /// </summary>
        private string[] ImageFiles
        {
            get
            {
                string[] sFiles = new string[] { "jpg", "png", "gif", "tif", "tiff", "bmp", "jpeg" };
                return sFiles;
            }
        }
        #endregion


        // Version ....
        private static string AssemblyVersion
        {
            get
            {
                try
                {
                    System.Version vCurrent = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                    return vCurrent.Major.ToString() + "." + vCurrent.Minor.ToString() + "." + vCurrent.Build.ToString();
                }
                catch
                {
                    return "?.?.?";
                }
            }
        }



        #region LogMessages

        /// <summary>
        /// A write error is swallowed on purpose, so logging can never stop text extraction.
        /// </summary>
        private void LogEvent(string sMessage)
        {
            try
            {
                if (mLogFileHandler != null)
                {
                    mLogFileHandler.WriteLine(sMessage);
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Runs the whole extraction and stores its results in the three properties. Nothing is
        /// thrown to the caller: an exception here is recorded and passed to HandleException
        /// regardless of museMessageBox.
        /// </summary>
        private void GetText()
        {
            try
            {
                // Lets pending window messages run before the wait form is shown.
                System.Windows.Forms.Application.DoEvents();
                if (museWaitAndProgressForms)
                    WaitForm.ShowWaitForm(string.Format("SDTextAnalyzer {0}", AssemblyVersion), "Texterkennung läuft ...");
                // A missing file or an unlisted extension skips every route, so TextFromFile stays
                // empty and no error is set.
                if (IsReadableFile())
                {
                    if (IsTextcontrolFile())
                    {
                        LogEvent("Initialisiere Textcontrol ... ");
                        mServerControl = new ServerTextControl();
                        // Create must run before FileOpen, because loading needs a created
                        // control.
                        mServerControl.Create();

                        if (FileOpen())
                        {
                            // CheckText must follow this assignment, because it tests TextFromFile
                            // for emptiness and may replace it with OCR text.
                            TextFromFile = RemoveSpecialChars(mServerControl.Text);
                            CheckText();
                        }
                        // Disposed whether or not loading worked. ExtractImages creates a new
                        // control if it is used afterwards.
                        mServerControl.Dispose();
                    }
                    else if (IsImageFile())
                    {
                        GetTextFromImage(museMessageBox);
                    }
                    else
                        ReadFile(museMessageBox);
                }
                // GetOCRText may already have closed the wait form to show its progress form. The
                // flag prevents a second close.
                if (museWaitAndProgressForms && !mbWaitFormClosed)
                    WaitForm.CloseForm();
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message + Environment.NewLine + "GetText";
                ExHandlerFunctions.HandleException(ex, string.Format("SDTextAnalyzer {0}", AssemblyVersion), ExHandler.enuExHandling.Cancel);
            }
        }

        private bool IsReadableFile()
        {
            bool iReadable = false;
            if (File.Exists(msFilePath))
            {
                string[] sFiles = ReadableFiles;
                // Example: "Scan.PNG" becomes "png". It is not in ReadableFiles, so it is readable
                // only when OCR is on.
                string sExtension = Routines.FileExtension(msFilePath).ToLower();
                if (System.Array.IndexOf(sFiles, sExtension) >= 0)
                    iReadable = true;
                if (!iReadable && museOCR)
                {
                    if (System.Array.IndexOf(ImageFiles, sExtension) >= 0)
                        iReadable = true;
                }
            }
            return iReadable;
        }

        private bool IsTextcontrolFile()
        {
            bool iReadable = false;
            if (File.Exists(msFilePath))
            {
                string[] sFiles = TextcontrolFiles;
                string sExtension = Routines.FileExtension(msFilePath).ToLower();
                if (System.Array.IndexOf(sFiles, sExtension) >= 0)
                    iReadable = true;
            }
            return iReadable;
        }

        private bool IsImageFile()
        {
            return IsImageFile(msFilePath);
        }

        /// <summary>
        /// Encodes to Encoding.Default bytes and decodes them again. Any character that this
        /// encoding cannot represent comes back as its fallback character, while everything else is
        /// returned unchanged.
        /// </summary>
        private string RemoveSpecialChars(string sInput)
        {
            byte[] bytes = Encoding.Default.GetBytes(sInput);
            return Encoding.Default.GetString(bytes);
        }

        /// <summary>
        /// Gets contents of a text/rtf/email file
        /// </summary>
        void ReadFile(bool mbUseMessageBox)
        {
            try
            {
                string Text = "";
                // This comparison does not lower-case the extension, unlike the list lookups, so
                // only a lowercase "msg" takes the email path.
                if (Routines.FileExtension(msFilePath) == "msg")
                {
                    LogEvent("ReadFile - Message: " + msFilePath);
                    RedemptionHelper EmailHandler = new RedemptionHelper();
                    Text = EmailHandler.GetMessageBodyFromFile(msFilePath);
                    EmailHandler.Dispose();
                    // Only the first 50 characters are recorded, so InfoMessage stays short for
                    // large inputs.
                    msInfoMessage += "Text from email: " + StringUtilities.Truncate(Text, 50) + " ..." + Environment.NewLine;
                }
                else
                {
                    LogEvent("ReadFile - Text: " + msFilePath);
                    // Because byte order mark detection is on, a file with a BOM is decoded by
                    // that mark, and Encoding.Default applies only to files without one.
                    using (StreamReader sr = new StreamReader(msFilePath, Encoding.Default, true))
                    {
                        Text = sr.ReadToEnd();
                    }
                    msInfoMessage += "Text from file: " + StringUtilities.Truncate(Text, 50) + " ..." + Environment.NewLine;
                }
                TextFromFile = Text;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                if (mbUseMessageBox)
                    ExHandlerFunctions.HandleException(ex,
                        string.Format("SDTextAnalyzer {0}", AssemblyVersion),
                        ExHandler.enuExHandling.Cancel);
            }
        }


        /// <summary>
        /// OCRs a single image file directly, with no PDF reload and no extraction step. When the
        /// bitmap cannot be created, TextFromFile is set to an empty string and no error is
        /// recorded.
        /// </summary>
        private void GetTextFromImage(bool mbUseMessageBox)
        {
            try
            {
                LogEvent("GetTextFromImage: " + msFilePath);
                string sText = "";
                System.Drawing.Bitmap oBitmap = GraphicsHelper.GetImageFromFile(msFilePath);
                if (oBitmap != null)
                {
                    msInfoMessage += "Bitmap created from file: " + msFilePath + Environment.NewLine;
                    // Uses German language data, LSTM-only recognition and automatic page
                    // segmentation with orientation detection, the same setup as GetOCRText.
                    TesseractHelper TH = new TesseractHelper("deu", FindTesseractDataPath(), Tesseract.EngineMode.LstmOnly, Tesseract.PageSegMode.AutoOsd);
                    sText = TH.ProcessImage(oBitmap, museWaitAndProgressForms, ExHandler.enuExHandling.Stop);
                    TH.Dispose();

                    msInfoMessage += "Text from bitmap: " + StringUtilities.Truncate(sText, 50) + " ..." + Environment.NewLine;

                }
                TextFromFile = sText;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                if (mbUseMessageBox)
                    ExHandlerFunctions.HandleException(ex,
                        string.Format("SDTextAnalyzer {0}", AssemblyVersion),
                        ExHandler.enuExHandling.Cancel);
            }
        }

        /// <summary>
        /// Public function for opening files in textcontrol, for example for extracting images
        /// </summary>
        public bool FileOpen()
        {
            bool iReturn = false;
            try
            {
                // Switch off Image loading, speeds up the process significantly
                LoadSettings ls = new LoadSettings();
                ls.LoadImages = false;

                // An empty path, or an extension with no case below, loads nothing, so LoadedFile
                // stays empty and false is returned.
                if (msFilePath != "")
                {
                    string extension = Routines.FileExtension(msFilePath);
                    switch (extension.ToLower())
                    {
                        case "rtf": mServerControl.Load(msFilePath, StreamType.RichTextFormat, ls); break;
                        case "xlsx":
                        case "xlsm": mServerControl.Load(msFilePath, StreamType.SpreadsheetML, ls); break;
                        case "doc":
                        case "dot": mServerControl.Load(msFilePath, StreamType.MSWord, ls); break;
                        case "docx":
                        case "docm":
                        case "dotx":
                        case "dotm": mServerControl.Load(msFilePath, StreamType.WordprocessingML, ls); break;
                        case "tx": mServerControl.Load(msFilePath, StreamType.InternalFormat, ls); break;
                        case "htm":
                        case "html": mServerControl.Load(msFilePath, StreamType.HTMLFormat, ls); break;
                        // The first PDF pass loads only text in positioned frames. Images are left
                        // out for speed, and ReloadPDFForOCR loads them later only when OCR is
                        // needed.
                        case "pdf": ls.PDFImportSettings = PDFImportSettings.GenerateAbsolutePositionedFrames; LoadPdfFile(ls); break;
                    }
                }
                if (ls.LoadedFile != "")
                {
                    iReturn = true;
                    msInfoMessage += "File loaded to textcontrol: " + msFilePath + Environment.NewLine;
                }


            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message + Environment.NewLine + "FileOpen";
                if (museMessageBox)
                    ExHandlerFunctions.HandleException(ex,
                        string.Format("SDTextAnalyzer {0}", AssemblyVersion),
                        ExHandler.enuExHandling.Cancel);
                iReturn = false;
            }
            return iReturn;
        }

        /// <summary>
        /// Catches its own load errors and records them, so callers see no exception from a failed
        /// PDF load.
        /// </summary>
        private bool LoadPdfFile(LoadSettings settings)
        {
            bool iReturn = false;
            try
            {
                mServerControl.Load(msFilePath, StreamType.AdobePDF, settings);
                iReturn = true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                if (museMessageBox)
                    ExHandlerFunctions.HandleException(ex,
                        string.Format("SDTextAnalyzer {0}", AssemblyVersion),
                        ExHandler.enuExHandling.Cancel);
            }
            return iReturn;
        }

        /// <summary>
        /// Takes any path so that ExtractImages can test the files it finds in the export folder,
        /// not only msFilePath. A path that does not exist is never an image.
        /// </summary>
        private bool IsImageFile(string sFile)
        {
            bool iImage = false;
            if (File.Exists(sFile))
            {
                string[] sFiles = ImageFiles;
                string sExtension = Routines.FileExtension(sFile).ToLower();
                if (System.Array.IndexOf(sFiles, sExtension) >= 0)
                    iImage = true;
            }
            return iImage;
        }


        /// <summary>
        /// Ausführung von Tesseract, wenn im Dokument kein Text gefunden wurde
        /// </summary>
        void CheckText()
        {
            // Only plain spaces and line breaks are removed before the emptiness test. The text
            // counts as empty only when nothing but spaces and line breaks is left. OCR is tried
            // only for PDFs, and only when museOCR is set. Other formats with no text get the
            // German error message.
            string sText = TextFromFile.Replace(" ", "");
            // Example: " \r\n  \r\n" becomes "" and counts as empty, whereas text containing a tab
            // or any letter does not.
            sText = sText.Replace("\r", "").Replace("\n", "");
            string sError = "";

            if (string.IsNullOrEmpty(sText))
            {
                if (msFilePath.ToLower().EndsWith(".pdf"))
                {
                    if (museOCR)
                    {
                        LogEvent("Start OCR : " + msFilePath);
                        // GetOCRText may return partial text if it fails part way through, and
                        // whatever came back is used.
                        sText = GetOCRText();
                    }
                    if (!string.IsNullOrEmpty(sText))
                    {
                        // Removes line breaks, so lines and pages of OCR text are joined with no
                        // separator.
                        sText = sText.Replace(Environment.NewLine, "");
                        TextFromFile = RemoveSpecialChars(sText);
                    }
                }
                else
                    sError = "Der Text konnte nicht entschlüsselt werden !";

                // A PDF that stays empty, because OCR is off or found nothing, sets no error here
                // and keeps the whitespace-only text.
                if (sError != "")
                {
                    ErrorMessage = sError;
                    if (museMessageBox)
                        ShowErrorMessage(sError, string.Format("SDTextAnalyzer {0}", AssemblyVersion));
                }
            }
        }

        /// <summary>
        /// Besorge den Pfad von Tesseract (Base, für Data / Exe)
        /// </summary>
        private string FindTesseractDataPath()
        {
            string PathBase = "";
            string chkPath = Routines.AddSlashToPath(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), true) + "tessdata";
            if (Directory.Exists(chkPath))
                PathBase = chkPath;
            else
            {
                chkPath = Routines.AddSlashToPath(Routines.AddSlashToPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), true) + "tessdata", true);
                if (Directory.Exists(chkPath))
                    PathBase = chkPath;
                else
                    PathBase = TesseractHelper.DefaultDataPath;
            }
            return PathBase;
        }

        #region OCR
        /// <summary>
        /// OCR Erkennung über Tesseract
        /// </summary>
        /// <returns></returns>
        private string GetOCRText()
        {
            string sReturn = "";
            string sActualTask = "";

            try
            {
                // Closes the wait form before the progress form opens, and records this so that
                // GetText skips its own close.
                if (museWaitAndProgressForms)
                {
                    WaitForm.CloseForm();
                    mbWaitFormClosed = true;
                }
                LogEvent("ReloadPDFForOCR ... ");
                if (ReloadPDFForOCR() == false)
                    return "";

                sActualTask = "Extrahiere Bilder aus PDF Datei";
                LogEvent(sActualTask + ": " + msOCRExportPath);

                msInfoMessage += sActualTask + Environment.NewLine;
                // When msOCRExportPath is empty, ExtractImages switches to its default folder.
                List<System.Drawing.Image> lImages = ExtractImages(msOCRExportPath);

                string sTesseractDataPath = FindTesseractDataPath();
                sActualTask = "Initialisiere Tesseract Engine: " + sTesseractDataPath;
                LogEvent(sActualTask);
                msInfoMessage += sActualTask + Environment.NewLine;
                TesseractHelper TH = new TesseractHelper("deu", sTesseractDataPath, Tesseract.EngineMode.LstmOnly, Tesseract.PageSegMode.AutoOsd);
                // A failed initialisation is only logged. The method then returns "" with no
                // ErrorMessage set.
                if (TH.IsInitialised)
                {
                    int iImageCnt = lImages.Count;
                    ProgressForm prg = null;
                    if (museWaitAndProgressForms)
                    {
                        // Sized to the image count, so each loop pass advances the bar by one
                        // step.
                        prg = new ProgressForm("OCR Texterkennung", "analysiere PDF Datei ...", iImageCnt);
                        prg.Show();
                    }
                    for (int i = 0; i < iImageCnt; i++)
                    {
                        if (museWaitAndProgressForms)
                            prg.StepAndStatus("Seite " + (i + 1).ToString() + " von " + iImageCnt.ToString());
                        sActualTask = "Analysiere Bild " + (i + 1).ToString();
                        LogEvent(sActualTask);
                        msInfoMessage += sActualTask + Environment.NewLine;

                        // Errors inside the helper are ignored, so one bad page does not end the
                        // loop. An empty result triggers the black-and-white retry.
                        string sText = TH.ProcessImage((Bitmap)lImages[i], museWaitAndProgressForms, ExHandler.enuExHandling.Ignore);
                        if (!string.IsNullOrEmpty(sText))
                            sReturn += sText;
                        else
                        {
                            sActualTask = "Konvertiere Bild " + (i + 1).ToString() + " zu Schwarz/Weiß";
                            msInfoMessage += sActualTask + Environment.NewLine;
                            // Retries a page that gave no text after converting it to black and
                            // white at threshold 200. A null result from the conversion skips the
                            // page.
                            Bitmap oBlackWhite = GraphicsHelper.BlackWhite((Bitmap)lImages[i], 200);
                            sActualTask = "Analysiere Bild " + (i + 1).ToString() + " nach Schwarz/Weiß";
                            LogEvent(sActualTask);
                            msInfoMessage += sActualTask + Environment.NewLine;
                            if (oBlackWhite != null)
                            {
                                sText = TH.ProcessImage(oBlackWhite, museWaitAndProgressForms, ExHandler.enuExHandling.Ignore);
                                if (!string.IsNullOrEmpty(sText))
                                    sReturn += sText;
                            }
                        }
                        // Keeps the progress form and the UI responsive between pages.
                        Application.DoEvents();
                    }
                    LogEvent("Analysierter Text: " + StringUtilities.Truncate(sReturn, 50));
                    sActualTask = "Analyse beendet";
                    if (museWaitAndProgressForms)
                        prg.CloseAndDispose();
                }
                else
                {
                    LogEvent("Teseract konnte nicht initialisiert werden (" + TH.InitialisationError + ")");
                }
                // Runs on both branches so the Tesseract engine is released even when
                // initialisation failed.
                TH.Dispose();
            }

            catch (Exception ex)
            {
                ErrorMessage = ex.Message + Environment.NewLine + "GetOCRText: " + sActualTask;
                LogEvent(ErrorMessage);
                if (museMessageBox)
                    ExHandlerFunctions.HandleException(ex,
                        string.Format("SDTextAnalyzer {0}", AssemblyVersion),
                        ExHandler.enuExHandling.Cancel);
            }

            return sReturn;
        }


        /// <summary>
        /// PDF für OCR Prozess neu laden, mit Bildern !
        /// </summary>
        /// <returns></returns>
        private bool ReloadPDFForOCR()
        {
            bool iReturn = false;
            try
            {
                // Setze Loadsettings, PDF, mit Bildern
                LoadSettings ls = new LoadSettings();
                ls.LoadImages = true;
                ls.PDFImportSettings = PDFImportSettings.GenerateAbsolutePositionedFramesAsImage;
                // Without this reset, the reloaded content would be added to the document that is
                // already there.
                mServerControl.ResetContents();
                LoadPdfFile(ls);
                iReturn = true;
                msInfoMessage += "File reloaded for OCR ..." + Environment.NewLine;

            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message + Environment.NewLine + "ReloadPDFForOCR: Laden des Dokumentes fehlgeschlagen";
                if (museMessageBox)
                    ExHandlerFunctions.HandleException(ex,
                    string.Format("SDTextAnalyzer {0}", AssemblyVersion),
                    ExHandler.enuExHandling.Cancel);
            }
            return iReturn;
        }

        #endregion


        #region Public Access Functions
        /// <summary>
        /// Uses StartupPath\Docs\TextAnalyzer as the export folder.
        /// </summary>
        public List<System.Drawing.Image> ExtractImages()
        {
            string sFolder = Routines.AddSlashToPath(System.Windows.Forms.Application.StartupPath, true) + "Docs\\TextAnalyzer";
            return ExtractImages(sFolder);
        }

        /// <summary>
        /// Gets images out of the loaded document by saving it as a .tx file whose images are
        /// written as separate files in sFolder. It then loads every image file found there into
        /// memory. On failure it returns the images collected so far.
        /// </summary>
        public List<System.Drawing.Image> ExtractImages(string sFolder)
        {
            List<System.Drawing.Image> lDocs = new List<System.Drawing.Image>();
            string sActualTask = "Extrahiere Bilder aus PDF Datei";

            msInfoMessage += sActualTask + Environment.NewLine;
            try
            {
                sActualTask = "Prüfe Ordner";
                if (string.IsNullOrEmpty(sFolder))
                    sFolder = Routines.AddSlashToPath(System.Windows.Forms.Application.StartupPath, true) + "Docs\\TextAnalyzer";

                msInfoMessage += sActualTask + Environment.NewLine;
                // Created when missing, because the save below writes its image files into this
                // folder.
                if (!Directory.Exists(sFolder))
                    Directory.CreateDirectory(sFolder);
                if (museWaitAndProgressForms)
                    WaitForm.ShowWaitForm(string.Format("SDTextAnalyzer {0}", AssemblyVersion), "Extrahiere Bilddateien");
                System.Drawing.Image oImages;
                
                SaveSettings ss = new TXTextControl.SaveSettings();
                ss.DocumentBasePath = sFolder;
                ss.ImageSaveMode = ImageSaveMode.SaveAsFileReference;
                ss.ImageSavePath = sFolder;

                // Covers a caller who uses this after construction, once GetText has disposed the
                // control. A new control is created and msFilePath is loaded through the PDF
                // reload, with images.
                if (mServerControl == null || mServerControl.IsCreated == false)
                {
                    if (mServerControl == null)
                        mServerControl = new ServerTextControl();
                    mServerControl.Create();
                    ReloadPDFForOCR();
                }
                sActualTask = "Extrahiere Bilder per Save";
                msInfoMessage += sActualTask + Environment.NewLine;
                // The .tx file is only a vehicle for writing the images. It is not an image, so
                // the loop below deletes it.
                mServerControl.Save(Routines.AddSlashToPath(sFolder, true) + "file.tx", StreamType.InternalFormat, ss);

                // Every file in the folder is handled, including files that were there before the
                // save, such as images kept from an earlier run with deletion off. They come in
                // the order Directory.GetFiles returns, which is not guaranteed to be sorted.
                string[] sFiles = Directory.GetFiles(sFolder);
                sActualTask = "Verarbeite Dateien (" + sFiles.Length.ToString() + ")";
                LogEvent(sActualTask);
                msInfoMessage += sActualTask + Environment.NewLine;
                for (int f = 0; f < sFiles.Length; f++)
                {
                    if (IsImageFile(sFiles[f]))
                    {
                        sActualTask = "Verarbeite Bild " + (f + 1).ToString();
                        msInfoMessage += sActualTask + Environment.NewLine;
                        // Copies the bitmap, then disposes the file-backed source, so the file is
                        // no longer locked and can be deleted at once.
                        using (System.Drawing.Bitmap sourceBitmap = new System.Drawing.Bitmap(sFiles[f]))
                        {
                            oImages = new System.Drawing.Bitmap(sourceBitmap);
                        }
                        lDocs.Add(oImages);
                        oImages = null;
                        if (mbDeleteImageFiles)
                            File.Delete(sFiles[f]);
                    }
                    else
                    {
                        // Any non-image file in the folder is deleted, whatever mbDeleteImageFiles
                        // says.
                        File.Delete(sFiles[f]);
                    }
                    
                }
                sActualTask = "Extraktion beendet";
                msInfoMessage += sActualTask + Environment.NewLine;
                if (museWaitAndProgressForms)
                    WaitForm.CloseForm();

            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message + Environment.NewLine + "ExtractImages: " + sActualTask;
                if (museMessageBox)
                    ExHandlerFunctions.HandleException(ex,
                    string.Format("SDTextAnalyzer {0}", AssemblyVersion),
                    ExHandler.enuExHandling.Cancel);

                // Closes the wait form on failure as well, since the close at the end of the try
                // block was skipped.
                if (museWaitAndProgressForms)
                    WaitForm.CloseForm();
                
            }
            return lDocs;
        }
        #endregion


        #region MessageBox

        /// <summary>
        /// Shows the message with an OK button and the Hand icon. It is used only for CheckText's
        /// error when message boxes are enabled.
        /// </summary>
        private void ShowErrorMessage(String sMessage, string sCaption)
        {
            SDMessageBox.Show(sMessage, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        #endregion
    }
}
