/*
 * Runs a scanner window in which the user scans pages through TWAIN, optionally recognizes their
 * text with Tesseract, crops the latest page by dragging a frame and saves the pages as PDF, image
 * or text files. TWAIN events add each transferred page to the current page list and, once
 * scanning ends, run OCR on it. Saving copies the current pages into a saved-pages list and then
 * clears the current list. When the window closes, the saved pages are grouped by file path and
 * written to the exchange file named in the application settings.
 */
#region Using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using TwainDotNet;
using TwainDotNet.WinFroms;


using AlneZo;
using SelriTo;
using SDTesseractHelper;
using Tesseract;

using ZallaFen;
using enuExHandling = ZallaFen.ExHandler.enuExHandling;

#endregion

namespace SDScanner
{
    public partial class ScannerForm : DevExpress.XtraEditors.XtraForm
    {
        #region Fields


        /// <summary>
        /// Pages of the current session, in transfer order. The last entry is the one shown,
        /// cropped and edited. The list is cleared after every save.
        /// </summary>
        private List<ScanImage> mlstScanImages = new List<ScanImage>();
        /// <summary>
        /// Copies of every page saved while the window was open, kept across saves. They feed
        /// SavedImages, SavedFiles and the exchange file written on close.
        /// </summary>
        private List<ScanImage> mlstSavedPages = new List<ScanImage>();

        /// <summary>
        /// Background OCR workers of the current scan, compared with miWorkerCompleted to detect
        /// when all of them have finished. StartScan clears the list.
        /// </summary>
        private List<BackgroundWorker> mlstCurrentWorkers = new List<BackgroundWorker>();

        /// <summary>
        /// Counts finished workers. It is never decremented and is not reset in StartScan.
        /// </summary>
        private int miWorkerCompleted = 0;

        /// <summary>
        /// Created once in InitForm with a hook on this window's messages. Its three events drive
        /// the whole scan flow.
        /// </summary>
        private Twain _twain;
        private ScanSettings _settings;
        private TesseractHelper _helper;

        private AppSettings _appSettings;

        /// <summary>
        /// Set once a scan has completed. Mouse moves and releases only update the selection frame
        /// while this is true.
        /// </summary>
        private bool mbIsImageScaned = false;
        /// <summary>
        /// Tells the worker completion handler whether the TWAIN session has already ended.
        /// </summary>
        private bool mbIsScanCompleted = false;

        /// <summary>
        /// Result of the most recent GetCurrentRectangle call. The context menu only opens while it
        /// is true.
        /// </summary>
        private bool mbHasRectangle = false;
        private bool mbIsMouseDown = false;

        /// <summary>
        /// Drag start and end points, in picture box client coordinates rather than image pixels.
        /// </summary>
        private System.Drawing.Point mLocationXYStart = new System.Drawing.Point();
        private System.Drawing.Point mLocationXYEnd = new System.Drawing.Point();

        /// <summary>
        /// Last computed selection. It is returned unchanged when no drag is in progress, so a
        /// released frame keeps being painted and remains available for cropping.
        /// </summary>
        private System.Drawing.Rectangle mtempRectangle;

        /// <summary>
        /// Output type taken from the combo box at the moment Save is clicked.
        /// </summary>
        private PDFGenerationType _pdfType = PDFGenerationType.PDFAndText;

        /// <summary>
        /// Recognized text, replaced after a single-page scan or crop and appended to in feeder
        /// mode. The edit dialog falls back to it when no current page exists.
        /// </summary>
        private string _currentOcrText = "";

        #endregion

        #region Constructors

        /// <summary>
        /// Controls must exist before InitForm runs, and the settings must be stored before it
        /// because InitForm reads them.
        /// </summary>
        public ScannerForm(AppSettings clsSettings)
        {
            InitializeComponent();

            _appSettings = clsSettings;

            InitForm();
        }

        #endregion

        #region Properties

        public List<ScanImage> SavedImages
        {
            get
            {
                return mlstSavedPages;
            }
        }

        /// <summary>
        /// Groups saved pages by file path, but only when they are adjacent. Their texts are joined
        /// with a newline. Example: pages with paths A, A, B, A give three entries: A with both
        /// texts joined, then B, then A again.
        /// </summary>
        public List<ScanFile> SavedFiles
        {
            get
            {
                List<ScanFile> lstFiles = new List<ScanFile>();
                string sLastPath = "";

                for (int i = 0; i < mlstSavedPages.Count; i++)
                {
                    // An empty previous path always starts a new entry, so pages whose own path is
                    // empty never merge.
                    if (string.IsNullOrEmpty(sLastPath) || mlstSavedPages[i].FilePath != sLastPath)
                    {
                        lstFiles.Add(new ScanFile(mlstSavedPages[i].FilePath, mlstSavedPages[i].InnerText));
                    }
                    else if (mlstSavedPages[i].FilePath == sLastPath)
                    {
                        ScanFile file = lstFiles[lstFiles.Count - 1];
                        file.InnerText = file.InnerText + Environment.NewLine + mlstSavedPages[i].InnerText;
                    }

                    sLastPath = mlstSavedPages[i].FilePath;
                }

                return lstFiles;
            }
        }

        /// <summary>
        /// Builds the OCR engine lazily for German using the page segmentation mode currently
        /// selected in the combo box. Changing the selection disposes it so the next access
        /// rebuilds it with the new mode.
        /// </summary>
        private TesseractHelper TesHelper
        {
            get
            {
                if (_helper == null)
                {
                    // The combo box's ValueMember is ID, so its SelectedValue is cast directly to
                    // the segmentation enum.
                    _helper = new TesseractHelper("deu", TesseractHelper.DefaultDataPath, EngineMode.CubeOnly, (PageSegMode)pcmbOCROptions.SelectedValue);
                }

                return _helper;
            }
        }

        #endregion

        #region Methods

        #region Private

        /// <summary>
        /// Hooks the scanner events, applies the OCR default and skin from the settings, and fills
        /// both combo boxes.
        /// </summary>
        private void InitForm()
        {
            _twain = new Twain(new WinFormsWindowMessageHook(this));
            _twain.TransferImage += _twain_TransferImage;
            _twain.ScanningComplete += _twain_ScanningComplete;
            _twain.ScanningCanceled += _twain_ScanningCanceled;

            useOCR.Checked = _appSettings.UseOcr;
            // The page list is still empty here, so this leaves the edit button disabled.
            SetEditTextButtonEnabled();

            if (_appSettings != null && !string.IsNullOrEmpty(_appSettings.SkinName))
            {
                // The Office 2003 name is applied through its dedicated style call instead of
                // being set as a skin name.
                if (_appSettings.SkinName != "Office 2003")
                {
                    defaultLookAndFeel1.LookAndFeel.SetSkinStyle(_appSettings.SkinName);
                }
                else
                {
                    defaultLookAndFeel1.LookAndFeel.SetOffice2003Style();

                    defaultLookAndFeel1.LookAndFeel.Style = LookAndFeelStyle.Office2003;
                }
            }

            #region PDF - Generation

            pcmbPDFGenerationType.DataSource = SDTableHelper.EnumToDataTable(typeof(PDFGenerationType));
            // Index 2 is the default output type shown on open.
            pcmbPDFGenerationType.SelectedIndex = 2;

            #endregion

            #region OCR Options

            DataTable dtbl = SDTableHelper.EnumToDataTable(typeof(PageSegMode));
            // The higher index is removed first. Removing row 0 first would shift every later row
            // down by one, and RemoveAt(13) would then drop a different row.
            dtbl.Rows.RemoveAt(13);
            dtbl.Rows.RemoveAt(0);

            pcmbOCROptions.DataSource = dtbl;

            pcmbOCROptions.SelectedIndex = 2;

            // The index stored by the previous StartScan overrides the default of 2 when a
            // non-empty value exists in the registry.
            string sOption = ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry("BRINENOR Win", "DMSOCROptions");
            if (sOption != "") pcmbOCROptions.SelectedIndex = DataHandler.CInt(sOption);

            #endregion
        }

        #endregion

        #region Public

        /// <summary>
        /// Disables the whole form until a TWAIN completion or cancel event, or a start failure,
        /// enables it again. Images from earlier scans stay in the list, so the next scan adds
        /// pages to them.
        /// </summary>
        public void StartScan()
        {
            this.Enabled = false;
            mbIsImageScaned = false;
            mbIsScanCompleted = false;

            _currentOcrText = "";

            mlstCurrentWorkers.Clear();

            // Saves the chosen OCR option index so that InitForm can restore it the next time the
            // form opens.
            ZallaFen.RoutinesWin32.Registry.StoreValueInRegistry("BRINENOR Win", "DMSOCROptions", pcmbOCROptions.SelectedIndex.ToString());

            _settings = new ScanSettings();
            _settings.UseDocumentFeeder = useAdfCheckBox.Checked;
            if (useAdfCheckBox.Checked)
            {
                _settings.UseAutoFeeder = true;
            }

            _settings.ShowTwainUI = useUICheckBox.Checked;
            _settings.ShowProgressIndicatorUI = showProgressIndicatorUICheckBox.Checked;

            _settings.ShowProgressIndicatorUI = showProgressIndicatorUICheckBox.Checked;
            _settings.UseDuplex = useDuplexCheckBox.Checked;
            // Black and white scans use the Fax resolution preset; all other scans use the colour
            // photocopier preset.
            _settings.Resolution = blackAndWhiteCheckBox.Checked
               ? ResolutionSettings.Fax
               : ResolutionSettings.ColourPhotocopier;

            _settings.Area = null;
            _settings.ShouldTransferAllPages = true;
            _settings.Rotation = new RotationSettings { AutomaticRotate = autoRotateCheckBox.Checked, AutomaticBorderDetection = autoDetectBorderCheckBox.Checked };

            try
            {
                _twain.StartScanning(_settings);
            }
            catch (TwainException ex)
            {
                AssemblyInfoHelper.HandleException(ex, enuExHandling.ExceptionAndDisplay, string.Format("SDScanner {0}", AssemblyInfoHelper.AssemblyVersion), true);

                // On a start failure no TWAIN event will re-enable the form, so it is re-enabled
                // here.
                this.Enabled = true;
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Writes the saved files to the exchange file named in the settings. It returns true when
        /// no name is set or nothing was saved, and false only if writing throws. A false result
        /// cancels closing.
        /// </summary>
        private bool WriteData()
        {
            bool bResult = true;

            if (!string.IsNullOrEmpty(_appSettings.FileName))
            {
                bResult = false;
                try
                {
                    List<ScanFile> lstFile = SavedFiles;

                    int iCount = lstFile.Count;
                    if (iCount == 0)
                    {
                        bResult = true;
                    }
                    else
                    {
                        string sWriteFilesText = "";

                        // Separator between every key/value pair. Two files produce: File0=path,
                        // sep, InnerText0=text, sep, File1=path, sep, InnerText1=text.
                        string sSplittter = "*||*||*";

                        for (int i = 0; i < iCount; i++)
                        {
                            if (!string.IsNullOrEmpty(sWriteFilesText))
                            {
                                sWriteFilesText += sSplittter;
                            }

                            sWriteFilesText = sWriteFilesText + "File" + i + "=" + lstFile[i].FilePath
                                                              + sSplittter
                                                              + "InnerText" + i + "=" + lstFile[i].InnerText;
                        }

                        string filename = _appSettings.FileName;

                        // The existing file is deleted so that the following append starts from an
                        // empty file, which overwrites any earlier content.
                        if (System.IO.File.Exists(filename))
                        {
                            System.IO.File.Delete(filename);
                        }

                        System.IO.File.AppendAllText(filename, sWriteFilesText, Encoding.UTF8);

                        bResult = true;
                    }

                    // The OCR engine is only disposed once writing has succeeded, because this
                    // method only runs as the window closes.
                    if (_helper != null) _helper.Dispose();

                }
                catch (Exception ex)
                {
                    AssemblyInfoHelper.HandleException(ex, enuExHandling.ExceptionAndDisplay, string.Format("SDScanner {0}", AssemblyInfoHelper.AssemblyVersion), true);

                }
            }

            return bResult;
        }

        #endregion

        #region Private

        /// <summary>
        /// The button is only enabled while the last page has recognized text.
        /// </summary>
        private void SetEditTextButtonEnabled()
        {
            btnEditText.Enabled = false;

            if (mlstScanImages.Count > 0 && !string.IsNullOrEmpty(mlstScanImages[mlstScanImages.Count - 1].InnerText))
            {
                btnEditText.Enabled = true;
            }
        }

        private DialogResult ShowMessage(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Dialogs are parented to the host's top-most form if the settings provide one, so
            // they are not hidden behind it. The caption carries the assembly version.
            Form frmTopMost = _appSettings.GetTopMost;

            return XtraMessageBox.Show(frmTopMost == null ? this : frmTopMost, message, string.Format("SDScanner {0}", AssemblyInfoHelper.AssemblyVersion), buttons, icon, System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Overwrites the file by deleting it and then appending. On failure the exception is
        /// reported and false is returned.
        /// </summary>
        private bool GenerateTextFile(string fileName, string content)
        {
            bool bresult = false;

            try
            {
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }

                System.IO.File.AppendAllText(fileName, content, Encoding.UTF8);

                bresult = true;

            }
            catch (Exception ex)
            {
                AssemblyInfoHelper.HandleException(ex, enuExHandling.ExceptionAndDisplay, string.Format("SDScanner {0}", AssemblyInfoHelper.AssemblyVersion), true);

            }

            return bresult;

        }

        /// <summary>
        /// Clones every page so the PDF generators work on their own copies.
        /// </summary>
        private System.Collections.Generic.List<Image> GetListFromScanImages()
        {
            System.Collections.Generic.List<Image> lst = new System.Collections.Generic.List<Image>();

            int iCount = mlstScanImages.Count;

            for (int i = 0; i < iCount; i++)
            {
                lst.Add(((Image)(mlstScanImages[i].Image.Clone())));

            }

            return lst;
        }

        /// <summary>
        /// Runs OCR only on pages without text and appends the result to the running text.
        /// </summary>
        private void OCRImage(ScanImage image)
        {
            if (string.IsNullOrEmpty(image.InnerText))
            {
                image.InnerText = TesHelper.ProcessImage((Bitmap)image.Image, false, enuExHandling.ExceptionAndDisplay);
                _currentOcrText += image.InnerText;
            }
        }

        #endregion

        #endregion

        #region EventHandlers

        #region Private

        private void _twain_ScanningCanceled(object sender, ScanningCanceledEventArgs e)
        {
            // A cancelled scan still marks the session as completed, but it disables the cropping
            // frame.
            this.Enabled = true;

            SetEditTextButtonEnabled();

            mbIsImageScaned = false;
            mbIsScanCompleted = true;

            scan.Text = "Scan";
        }

        /// <summary>
        /// Called once per transferred page. The page becomes the displayed image and is appended
        /// to the current list. A null image is skipped.
        /// </summary>
        private void _twain_TransferImage(object sender, TransferImageEventArgs e)
        {
            if (e.Image != null)
            {
                pictureBox1.Image = e.Image;

                widthLabel.Text = "Breite: " + pictureBox1.Image.Width;
                heightLabel.Text = "Höhe: " + pictureBox1.Image.Height;

                ScanImage image = new ScanImage(pictureBox1.Image);
                mlstScanImages.Add(image);
            }

        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            OCRImage((ScanImage)e.Argument);
        }

        /// <summary>
        /// Enables editing only after the scan has ended, every tracked worker has finished and
        /// some text was recognized.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            miWorkerCompleted = miWorkerCompleted + 1;

            if (mbIsScanCompleted && mlstCurrentWorkers.Count == miWorkerCompleted && _currentOcrText != "")
            {
                btnEditText.Enabled = true;
            }
        }

        /// <summary>
        /// Without the feeder, only the last page is recognized, and its text replaces the running
        /// text. With the feeder, every page that has no text yet is recognized and all texts are
        /// appended, behind a progress window with one step per page.
        /// </summary>
        private void _twain_ScanningComplete(object sender, ScanningCompleteEventArgs e)
        {
            this.Enabled = true;
            mbIsScanCompleted = true;

            if (!useAdfCheckBox.Checked)
            {
                if (pictureBox1.Image != null && useOCR.Checked && mlstScanImages.Count > 0)
                {

                    ScanImage image = mlstScanImages[mlstScanImages.Count - 1];

                    image.InnerText = TesHelper.ProcessImage((Bitmap)image.Image, true, enuExHandling.ExceptionAndDisplay);
                    _currentOcrText = image.InnerText;
                }
            }
            else
            {
                if (useOCR.Checked)
                {
                    int iImagesCount = mlstScanImages.Count;


                    ProgressForm frm = new ProgressForm(string.Format("OCR Texterkennung {0}", AssemblyInfoHelper.AssemblyVersion), "Texterkennung läuft ...", (iImagesCount));

                    frm.Owner = this;

                    frm.Show();

                    for (int i = 0; i < iImagesCount; i++)
                    {
                        frm.StepAndStatus("Scan " + (i + 1) + " von " + iImagesCount);

                        // Pages recognized in an earlier pass keep their text, so repeated scans
                        // only process new pages.
                        if (string.IsNullOrEmpty(mlstScanImages[i].InnerText))
                        {
                            mlstScanImages[i].InnerText = TesHelper.ProcessImage((Bitmap)mlstScanImages[i].Image, false, enuExHandling.ExceptionAndDisplay);

                        }

                        _currentOcrText += mlstScanImages[i].InnerText;
                    }

                    frm.CloseAndDispose();
                }
            }

            SetEditTextButtonEnabled();

            mbIsImageScaned = true;

            // The caption now means "add scan", because the next scan extends the current page
            // list.
            scan.Text = "Scan hinzufügen";
        }

        private void scan_Click(object sender, EventArgs e)
        {
            StartScan();
        }

        /// <summary>
        /// Crops the displayed page to the dragged frame, stores the result back into the last page
        /// and redoes OCR on it if OCR is enabled.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // Read before DropRectangle, because DropRectangle replaces the cached rectangle.
                System.Drawing.Rectangle rectCrop = GetCurrentRectangle();

                int pictureBoxHeight = pictureBox1.Height;
                int pictureBoxWidth = pictureBox1.Width;
                int imageHeight = pictureBox1.Image.Height;
                int imageWidth = pictureBox1.Image.Width;

                float hper = DataHandler.CFloat(DataHandler.CFloat(imageHeight) / DataHandler.CFloat(pictureBoxHeight));
                float wper = DataHandler.CFloat(DataHandler.CFloat(imageWidth) / DataHandler.CFloat(pictureBoxWidth));

                // In Zoom mode the image is scaled by the larger ratio and centred, so the
                // letterbox margin is removed first. Example: a 2480x3508 image in a 465x596 box
                // gives ratios 5.333 and 5.886. It scales by 5.886 and shows about 421 px wide,
                // leaving a margin of 21 px on each side. A frame at X=121 becomes 100, then
                // roughly 589 image pixels.
                if (pictureBox1.SizeMode == PictureBoxSizeMode.Zoom)
                {
                    float fScale = Math.Max(wper, hper);
                    rectCrop.X -= (int)((pictureBoxWidth - imageWidth / fScale) / 2);
                    rectCrop.Y -= (int)((pictureBoxHeight - imageHeight / fScale) / 2);
                    wper = fScale;
                    hper = fScale;
                }

                System.Drawing.Rectangle newRect = new System.Drawing.Rectangle();

                newRect.X = DataHandler.CInt(rectCrop.X * wper);
                newRect.Y = DataHandler.CInt(rectCrop.Y * hper);

                newRect.Width = DataHandler.CInt(rectCrop.Width * wper);
                newRect.Height = DataHandler.CInt(rectCrop.Height * hper);

                // Clears the red frame before the picture box shows the cropped image.
                DropRectangle();

                Bitmap cqi = GraphicsHelper.CropImage((Bitmap)pictureBox1.Image, newRect);
                mlstScanImages[mlstScanImages.Count - 1].Image = cqi;

                pictureBox1.Image = cqi;
                // Zoom mode is set again so the next crop's margin calculation stays valid.
                pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                pictureBox1.Refresh();

                if (useOCR.Checked)
                {
                    ScanImage image = mlstScanImages[mlstScanImages.Count - 1];

                    image.InnerText = TesHelper.ProcessImage((Bitmap)image.Image, true, enuExHandling.ExceptionAndDisplay);
                    _currentOcrText = image.InnerText;
                }
            }
            catch (Exception ex)
            {
                AssemblyInfoHelper.HandleException(ex, enuExHandling.ExceptionAndDisplay, string.Format("SDScanner {0}", AssemblyInfoHelper.AssemblyVersion), true);

            }
        }

        /// <summary>
        /// Suppresses the crop menu unless the latest paint produced a frame during a drag.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (!mbHasRectangle)
            {
                e.Cancel = true;
            }

        }

        private void selectSource_Click(object sender, EventArgs e)
        {
            _twain.SelectSource();
        }

        /// <summary>
        /// The output depends on the chosen extension and on the output type. After any supported
        /// save, the current pages are cleared and the user is asked whether to scan again.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (pictureBox1.Image != null)
                {
                    _pdfType = (PDFGenerationType)pcmbPDFGenerationType.SelectedValue;

                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.Filter = "PDF Datei (*.pdf)|*.pdf|JPG Bilddatei (*.jpg)|*.jpg|BMP Bilddatei (*.bmp)|*.bmp";

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {

                        string fileExt = ZallaFen.Routines.FileExtension(dlg.FileName);

                        ScanImage image = null;

                        // An unsupported extension returns before anything is cleared, so the
                        // pages stay available.
                        switch (fileExt.ToLowerInvariant())
                        {
                            default:
                                ShowMessage("Dateiendung wird nicht unterstützt.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            case "jpg":
                            case "bmp":

                                switch (_pdfType)
                                {
                                    case PDFGenerationType.PDF:
                                    case PDFGenerationType.PDFAndText:

                                        // A single page is exported under the chosen name. Several
                                        // pages get a two-digit suffix, for example scan.jpg with
                                        // three pages gives scan_01.jpg, scan_02.jpg and
                                        // scan_03.jpg.
                                        if (mlstScanImages.Count == 1)
                                        {
                                            image = new ScanImage((Image)mlstScanImages[0].Image.Clone(), dlg.FileName, mlstScanImages[0].InnerText);


                                            GraphicsHelper.ExportImage(mlstScanImages[0].Image, dlg.FileName, enuExHandling.ExceptionAndDisplay);
                                            mlstSavedPages.Add(image);

                                            if (_pdfType == PDFGenerationType.PDFAndText)
                                            {
                                                // The text file name comes from cutting the last
                                                // four characters, which are the dot and the
                                                // three-letter extension accepted above, and
                                                // appending .txt.
                                                GenerateTextFile(dlg.FileName.Substring(0, dlg.FileName.Length - 4) + ".txt", mlstScanImages[0].InnerText);
                                            }
                                        }
                                        else
                                        {
                                            for (int i = 0; i < mlstScanImages.Count; i++)
                                            {
                                                string sFileName = dlg.FileName;
                                                sFileName = sFileName.Substring(0, sFileName.Length - 4);

                                                sFileName = sFileName + "_" + (i + 1).ToString("00") + "." + fileExt;

                                                image = new ScanImage((Image)mlstScanImages[i].Image.Clone(), sFileName, mlstScanImages[i].InnerText);
                                                GraphicsHelper.ExportImage(mlstScanImages[i].Image, sFileName, enuExHandling.ExceptionAndDisplay);
                                                mlstSavedPages.Add(image);

                                                if (_pdfType == PDFGenerationType.PDFAndText)
                                                {
                                                    GenerateTextFile(sFileName.Substring(0, sFileName.Length - 4) + ".txt", mlstScanImages[i].InnerText);
                                                }

                                            }
                                        }

                                        break;

                                    // In Text mode only the .txt files are written, and no pages
                                    // are recorded as saved.
                                    case PDFGenerationType.Text:

                                        if (mlstScanImages.Count == 1)
                                        {
                                            GenerateTextFile(dlg.FileName.Substring(0, dlg.FileName.Length - 4) + ".txt", mlstScanImages[0].InnerText);
                                        }
                                        else
                                        {
                                            for (int i = 0; i < mlstScanImages.Count; i++)
                                            {
                                                string sFileName = dlg.FileName;
                                                sFileName = sFileName.Substring(0, sFileName.Length - 4);

                                                sFileName = sFileName + "_" + (i + 1).ToString("00") + "." + fileExt;

                                                GenerateTextFile(sFileName.Substring(0, sFileName.Length - 4) + ".txt", mlstScanImages[i].InnerText);
                                            }
                                        }
                                        break;
                                }
                                break;

                            case "pdf":

                                bool bExported = false;

                                List<System.Drawing.Image> lst = GetListFromScanImages();

                                // If no page is listed, the displayed image itself is used instead
                                // of a copy.
                                if (lst.Count == 0) lst.Add(pictureBox1.Image);

                                // A Text export writes a separate .txt file, so an existing PDF of
                                // that name is kept.
                                if (_pdfType != PDFGenerationType.Text && System.IO.File.Exists(dlg.FileName))
                                {
                                    System.IO.File.Delete(dlg.FileName);
                                }

                                switch (_pdfType)
                                {
                                    case PDFGenerationType.PDFAndText:

                                        // Creates an empty file at the target path before the
                                        // searchable PDF is generated.
                                        System.IO.FileStream fs = System.IO.File.Create(dlg.FileName);
                                        fs.Close();

                                        bExported = TesHelper.GenerateReadablePDF(dlg.FileName, ZallaFen.Routines.FileName(dlg.FileName, false), lst, enuExHandling.ExceptionAndDisplay, false);
                                        break;

                                    case PDFGenerationType.PDF:

                                        bExported = PDFHelper.GenerateFile(dlg.FileName, lst, enuExHandling.ExceptionAndDisplay, false);
                                        break;

                                    case PDFGenerationType.Text:

                                        // Every page's text, followed by a newline, goes into one
                                        // .txt file next to the chosen name.
                                        string tempText = "";

                                        for (int i = 0; i < mlstScanImages.Count; i++)
                                        {
                                            tempText = tempText + mlstScanImages[i].InnerText + Environment.NewLine;
                                        }
                                        bExported = GenerateTextFile(dlg.FileName.Substring(0, dlg.FileName.Length - 4) + ".txt", tempText);

                                        break;
                                }


                                // Pages are recorded only when the export reported success. They
                                // all share the written file's path, so SavedFiles merges them into one entry
                                // with the combined text.
                                if (bExported)
                                {
                                    // Text mode records the .txt path, not the .pdf path the user
                                    // chose.
                                    string sSavedPath = _pdfType == PDFGenerationType.Text ? dlg.FileName.Substring(0, dlg.FileName.Length - 4) + ".txt" : dlg.FileName;
                                    for (int i = 0; i < mlstScanImages.Count; i++)
                                    {
                                        image = new ScanImage((Image)mlstScanImages[i].Image.Clone(), sSavedPath, mlstScanImages[i].InnerText);

                                        mlstSavedPages.Add(image);
                                    }
                                }

                                break;
                        }

                        // Resets the session for a fresh scan. Saved copies in mlstSavedPages are
                        // unaffected by clearing the page list.
                        scan.Text = "Scan";

                        DropRectangle();

                        mlstScanImages.Clear();

                        this.BringToFront();
                        string content = "Wollen Sie einen weiteren Scan durchführen ?";

                        DialogResult result = ShowMessage(content, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            // Closing raises FormClosing, which writes the exchange file.
                            this.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AssemblyInfoHelper.HandleException(ex, enuExHandling.ExceptionAndDisplay, string.Format("SDScanner {0}", AssemblyInfoHelper.AssemblyVersion), true);

            }
        }

        private void ScannerForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            _appSettings.DisplayHelp(this, "SDScanApp.htm");
            // Marks the request as handled so it is not passed on any further.
            hlpevent.Handled = true;
        }

        private void pcmbOCROptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Disposes the OCR engine so TesHelper rebuilds it with the newly selected
            // segmentation mode.
            if (_helper != null) _helper.Dispose();

            _helper = null;
        }

        private void ScannerForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs a diagnostic scan with its own message hook. A wait form is shown and closed around
        /// each TWAIN request, and the results are then shown in a modal dialog.
        /// </summary>
        private void diagnosticsButton_Click(object sender, EventArgs e)
        {
            try
            {
                Diagnostics diag = new Diagnostics(new WinFormsWindowMessageHook(this));
                diag.TwainRequest_Started += diagnostics_TwainRequest_Started;
                diag.TwainRequest_Completed += diagnostics_TwainRequest_Completed;

                diag.StartScan();

                DiagnoseForm frm1 = new DiagnoseForm(diag);
                frm1.Icon = this.Icon;
                frm1.Owner = this;
                frm1.TopMost = true;
                frm1.ShowDialog();
                frm1.Dispose();

                this.BringToFront();
            }
            catch (Exception ex)
            {
                AssemblyInfoHelper.HandleException(ex, enuExHandling.ExceptionAndDisplay, string.Format("SDScanner {0}", AssemblyInfoHelper.AssemblyVersion), true);

            }
        }

        /// <summary>
        /// Edits the last page's text, or the running text when no current page exists. An empty
        /// result only clears existing text after the user confirms.
        /// </summary>
        private void btnEditText_Click(object sender, EventArgs e)
        {
            try
            {
                string sText = "";
                string sCorrectedText = "";

                if (mlstScanImages.Count > 0)
                {
                    sText = mlstScanImages[mlstScanImages.Count - 1].InnerText;
                }
                else
                {
                    sText = _currentOcrText;
                }

                CorrectTextForm frm1 = new CorrectTextForm(sText);
                frm1.Icon = this.Icon;
                frm1.Owner = this;
                frm1.TopMost = true;
                frm1.ShowDialog();

                sCorrectedText = frm1.CorrectedText;

                frm1.Dispose();

                this.BringToFront();

                bool bSave = false;

                // Non-empty corrected text is always kept.
                if (!string.IsNullOrEmpty(sCorrectedText))
                {
                    bSave = true;
                }
                else if (!string.IsNullOrEmpty(sText))
                {
                    string content = "Wollen Sie den bestehenden Text wirklich löschen ?";
                    DialogResult result = ShowMessage(content, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        bSave = true;
                    }
                }


                if (bSave)
                {
                    if (mlstScanImages.Count > 0)
                    {
                        // The corrected text replaces both the page's text and the running text,
                        // so both stay in step.
                        mlstScanImages[mlstScanImages.Count - 1].InnerText = sCorrectedText;
                    }

                    _currentOcrText = sCorrectedText;
                }
            }
            catch (Exception ex)
            {
                AssemblyInfoHelper.HandleException(ex, enuExHandling.ExceptionAndDisplay, string.Format("SDScanner {0}", AssemblyInfoHelper.AssemblyVersion), true);
            }
        }

        private void diagnostics_TwainRequest_Completed(object sender, EventArgs e)
        {
            WaitForm.CloseForm();
        }

        private void diagnostics_TwainRequest_Started(object sender, EventArgs e)
        {
            WaitForm.ShowWaitForm(LookAndFeel.ActiveSkinName, "Scanner", "analysiere Scanner", this.Handle);
        }

        #endregion

        private void ScannerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps the window open when writing the exchange file fails.
            if (!WriteData())
            {
                e.Cancel = true;
            }
        }



        /// <summary>
        /// Any mouse button starts a drag, and it does so before a scan exists. Only move and
        /// release check that a scan has completed.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            mbIsMouseDown = true;
            mLocationXYStart = e.Location;
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (mbIsMouseDown && mbIsImageScaned)
            {
                mLocationXYEnd = e.Location;
                // Refresh triggers Paint, which recomputes and draws the frame.
                pictureBox1.Refresh();
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (mbIsMouseDown && mbIsImageScaned)
            {
                // The end point is stored without a repaint, so the cached frame is the one from
                // the last move.
                mLocationXYEnd = e.Location;
                mbIsMouseDown = false;
            }
        }


        /// <summary>
        /// Draws the cached frame on every paint, so a released selection stays visible.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(Pens.Red, GetCurrentRectangle());
        }

        #region Private

        /// <summary>
        /// Normalizes the two drag points into a rectangle. Example: start (200,150) and end
        /// (120,300) give X=120, Y=150, width 80, height 150. The rectangle is only recalculated
        /// while dragging on a scanned page; otherwise the cached one is returned and the
        /// has-rectangle flag is cleared.
        /// </summary>
        private System.Drawing.Rectangle GetCurrentRectangle()
        {
            mbHasRectangle = false;

            if (mbIsMouseDown && mbIsImageScaned)
            {
                mtempRectangle = new System.Drawing.Rectangle();
                mtempRectangle.X = Math.Min(mLocationXYStart.X, mLocationXYEnd.X);
                mtempRectangle.Y = Math.Min(mLocationXYStart.Y, mLocationXYEnd.Y);
                mtempRectangle.Width = Math.Abs(mLocationXYStart.X - mLocationXYEnd.X);
                mtempRectangle.Height = Math.Abs(mLocationXYStart.Y - mLocationXYEnd.Y);

                mbHasRectangle = true;
            }
            return mtempRectangle;
        }


        /// <summary>
        /// Sets the drag flag briefly so that the forced repaint recomputes the cached rectangle
        /// from the zeroed points. This replaces the red frame with an empty one. The flag is then
        /// cleared again.
        /// </summary>
        private void DropRectangle()
        {
            mbIsMouseDown = true;
            mLocationXYStart = new System.Drawing.Point(0, 0);
            mLocationXYEnd = new System.Drawing.Point(0, 0);
            pictureBox1.Invalidate();
            pictureBox1.Refresh();
            mbIsMouseDown = false;
        }


        #endregion
        #endregion
    }
}
