/*
 * Shows a file read-only inside an embedded TX Text Control, picking the loader from the file's
 * extension. Setting FilePath stores the path and immediately runs LoadFile. LoadFile first clears
 * the control, then checks the lowercased extension against ReadableFiles. It then loads the file
 * as a document, as a scaled image, as a mail body or as plain text, and chooses a zoom for it.
 * The Resize handler zooms again according to the ViewMode that LoadFile left behind. FitToWindow
 * and FitToWidth are public alternatives that set ZoomFactor from the page size instead.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TXTextControl;
using TXTextControl.Windows.Forms;

namespace PelleTro
{
    public partial class PelleTroControl : UserControl
    {

        #region "Fields"
        #endregion

        #region "Constructor"
        public PelleTroControl()
        {
            InitializeComponent();
            // Keeps the viewer read-only so loaded files cannot be edited through the control.
            textControl1.EditMode = EditMode.ReadOnly;
        }
        #endregion

        #region "Internals"
        /// <summary>
        /// Whitelist checked by LoadFile with Array.IndexOf, which is an exact, case-sensitive
        /// match. All entries are lowercase and have no dot, to match the lowercased extension. A
        /// fresh array is built on every read.
        /// </summary>
        private string[] ReadableFiles
        {
        get { return new string[] { "txt", "vbs", "bas", "rtf", "doc", "docx", "pdf", "bat", "shtml", "htm", "html", "cs", "vb",
                                    "sql", "css", "js", "java", "cpp", "csv", "xml", "php", "conf", "xfd", "pl", "tsv", "ascii",
                                    "text", "lst", "manifest", "xsd", "xsl", "reg", "log", "tab", "cas", "asp", "asm", "cmd", "c",
                                    "h", "hpp", "cc", "diff", "patch", "shtm", "xhtml", "ini", "inf", "url", "iss", "nsi", "php3",
                                    "phtml", "ps", "wsdl", "aff", "dic", "dot", "tx", "docm", "dotx", "dotm", "xlsx", "xlsm",
                                    "bmp", "png", "tif", "jpg", "tiff", "jpeg", "wmf", "ico", "msg"}; }
        }
        #endregion
        #region Properties
        private string msFilePath = "";
        /// <summary>
        /// Every assignment reloads, even if the value is unchanged. Assigning null or an empty
        /// string just clears the control.
        /// </summary>
        public string FilePath
        {
            get { return msFilePath; }
            set { msFilePath = value;
                  LoadFile();
            }
        }
        #endregion
        #region "Methods"
        /// <summary>
        /// Every failure inside, including unsupported data in a listed format, ends in the catch.
        /// The catch shows the exception message as the document text.
        /// </summary>
        private void LoadFile()
        {
            try
            {
                // Clears the previous content first, so an empty path or an empty mail body leaves
                // a blank control rather than the old file.
                this.RestoreDefault();
                if (!string.IsNullOrEmpty(msFilePath))
                {
                    LoadSettings oenLoadSettings = new LoadSettings();

                    oenLoadSettings.DocumentAccessPermissions = DocumentAccessPermissions.AllowAll;
                    oenLoadSettings.ValidateFormat = true;

                    string extension = ZallaFen.Routines.FileExtension(msFilePath).ToLower();
                    // Extensions not on the list skip loading entirely and show a fixed notice
                    // instead.
                    if (System.Array.IndexOf(ReadableFiles, extension) >= 0)
                    {
                        // Set before the switch, so every branch except images stays in
                        // PrintLayout. PelleTroControl_Resize later uses this mode to pick
                        // whole-page zoom.
                        textControl1.ViewMode = TXTextControl.ViewMode.PrintLayout;
                        switch (extension)
                        {
                            
                            case "rtf":
                                this.textControl1.Load(msFilePath, TXTextControl.StreamType.RichTextFormat, oenLoadSettings);
                                this.textControl1.Zoom(ZoomOption.FitPageWidth);
                                break;
                            case "doc":
                                this.textControl1.Load(msFilePath, TXTextControl.StreamType.MSWord, oenLoadSettings);
                                this.textControl1.Zoom(ZoomOption.KeepRatioFitWholePage);
                                break;
                            case "tx":
                                this.textControl1.Load(msFilePath, TXTextControl.StreamType.InternalFormat, oenLoadSettings);
                                this.textControl1.Zoom(ZoomOption.KeepRatioFitWholePage);
                                break;
                            case "docx":
                            case "docm":
                            case "dotx":
                            case "dotm":
                                this.textControl1.Load(msFilePath, TXTextControl.StreamType.WordprocessingML, oenLoadSettings);
                                this.textControl1.Zoom(ZoomOption.KeepRatioFitWholePage);
                                break;
                            case "xlsx":
                            case "xlsm":
                                // Spreadsheets are loaded without images and without the document
                                // background color.
                                oenLoadSettings.LoadImages = false;
                                oenLoadSettings.LoadDocumentBackColor = false;
                                this.textControl1.Load(msFilePath, TXTextControl.StreamType.SpreadsheetML, oenLoadSettings);
                                this.textControl1.Zoom(ZoomOption.KeepRatioFitWholePage);
                                break;
                            case "pdf":
                                this.textControl1.Load(msFilePath, TXTextControl.StreamType.AdobePDF, oenLoadSettings);
                                this.textControl1.Zoom(ZoomOption.KeepRatioFitWholePage);
                                break;
                            case "html":
                            case "phtml":
                            case "xhtml":
                            case "htm":
                                this.textControl1.Load(msFilePath, TXTextControl.StreamType.HTMLFormat, oenLoadSettings);
                                this.textControl1.Zoom(ZoomOption.KeepRatioFitPageWidth);
                                break;
                            case "bmp":
                            case "png":
                            case "jpg":
                            case "jpeg":
                            case "tif":
                            case "tiff":
                            case "ico":
                            case "wmf":
                                // Images switch to SimpleControl, so a later resize zooms to page
                                // width instead of the whole page.
                                textControl1.ViewMode = TXTextControl.ViewMode.SimpleControl;
                                System.Drawing.Image oImage = System.Drawing.Image.FromFile(msFilePath);
                                TXTextControl.Image oTxImage = new TXTextControl.Image(oImage);
                                oTxImage.Sizeable = true;
                                oTxImage.SaveMode = TXTextControl.ImageSaveMode.SaveAsData;
                                int width = oImage.Width;
                                // The scale is the control width as a percentage of the image's
                                // pixel width. For example, a 568-pixel image in a 284-pixel-wide
                                // control gives 284 / 568 * 100 = 50, for both axes.
                                int scale = ZallaFen.DataHandler.CInt((ZallaFen.DataHandler.CDouble(textControl1.Width) / ZallaFen.DataHandler.CDouble(width) * 100));
                                oTxImage.VerticalScaling = scale;
                                oTxImage.HorizontalScaling = scale;
                                textControl1.Images.Add(oTxImage, 0);
                                // Disposed only after the image has been added to the control.
                                oImage.Dispose();
                                textControl1.Zoom(ZoomOption.FitPageWidth);
                                break;
                            case "msg":
                                ZallaFen.RedemptionHelper oHelper = new ZallaFen.RedemptionHelper();
                                string txt = oHelper.GetMessageBodyFromFile(msFilePath);
                                oHelper.Dispose();
                                // An empty or missing body leaves the control as cleared by
                                // RestoreDefault.
                                if (string.IsNullOrEmpty(txt)) break;
                                // HTML is tested before RTF; a body matching neither is shown as
                                // plain text.
                                if (ZallaFen.Routines.IsHtmlMail(txt))
                                {
                                    textControl1.Load(txt, TXTextControl.StringStreamType.HTMLFormat);
                                }
                                else if (ZallaFen.Routines.IsRTFMail(txt))
                                {
                                    textControl1.Load(txt, TXTextControl.StringStreamType.RichTextFormat);
                                }
                                else
                                {
                                    textControl1.Load(txt, TXTextControl.StringStreamType.PlainText);
                                }
                                textControl1.Zoom(ZoomOption.KeepRatioFitPageWidth);
                                break;
                            default:
                                // Listed extensions without their own case, such as "txt", "cs" or
                                // "csv", end here as raw text. If GetTextFromFile fails, an empty
                                // string is loaded.
                                this.textControl1.Load(GetTextFromFile(msFilePath), TXTextControl.StringStreamType.PlainText);
                                this.textControl1.Zoom(ZoomOption.KeepRatioFitPageWidth);
                                break;
                        }
                    }
                    else
                    {
                        // ViewMode is not changed here, so whatever mode the previous file set
                        // stays in effect for resizing.
                        this.textControl1.ResetContents();
                        textControl1.Font = new System.Drawing.Font("Arial", 18, System.Drawing.FontStyle.Regular);
                        textControl1.Text = System.Environment.NewLine + System.Environment.NewLine +
                            "Der Inhalt dieser Datei kann nicht angezeigt werden ...";
                        this.textControl1.Zoom(ZoomOption.KeepRatioFitPageWidth);
                    }
                }
            }
            catch (Exception ex)
            {
                textControl1.Text = ex.Message;
                this.textControl1.Zoom(ZoomOption.KeepRatioFitPageWidth);
            }
        }
        /// <summary>
        /// Reads the whole file as one string. Encoding.Default is used unless a byte order mark
        /// says otherwise. Any exception is swallowed and yields an empty string.
        /// </summary>
        private string GetTextFromFile(string sFilePath)
        {
            string sResult = "";
            try
            {
                using (StreamReader sr = new StreamReader(sFilePath, System.Text.Encoding.Default, true))
                {
                    sResult = sr.ReadToEnd();
                }
            }
            catch (Exception)
            {
            }
            return sResult;
        }
        /// <summary>
        /// Reset to Emtpy
        /// </summary>
        public void RestoreDefault()
        {
            try
            {
                // If ResetContents throws, clearing Text is the fallback, so callers never see an
                // exception from here.
                textControl1.ResetContents();
            }
            catch (Exception)
            {
                textControl1.Text = "";
            }
                
        }

        /// <summary>
        /// Scalling the Control to FitTo Page and Window
        /// </summary>
        /// 
        public void FitToWindow()
        {
            textControl1.PageUnit = MeasuringUnit.Pixel;
            int iSpace = 65;
            
            // The divisor is 1440 / DpiX truncated to an int: 1440 per inch over pixels per inch,
            // which gives 15 at 96 DPI.
            System.Drawing.Graphics g = textControl1.CreateGraphics();
            int pageWidthInPixels = (int)(1440 / g.DpiX);

            SectionFormat oFormat = textControl1.Sections.GetItem().Format;
            // Each scaling is the control size as a percentage of the page size divided by that
            // divisor, plus iSpace (65) as a margin. For example, at 96 DPI a page term of 800
            // becomes 865, and an 865-pixel-wide control gives 100.
            double h_scaling = 100 * textControl1.Width / (oFormat.PageSize.Width / pageWidthInPixels + iSpace);
            double v_scaling = 100 * textControl1.Height / (oFormat.PageSize.Height / pageWidthInPixels + iSpace);
            // The smaller of the two factors is taken, so the whole page fits both horizontally
            // and vertically.
            if (h_scaling < v_scaling)
            {
                textControl1.ZoomFactor = (int)h_scaling;
            }
            else
                textControl1.ZoomFactor = (int)v_scaling;

        }

        /// <summary>
        /// Scalling the Control to FitTo Page Width
        /// </summary>
        /// 
        public void FitToWidth()
        {
            textControl1.PageUnit = MeasuringUnit.Pixel;
            // Same calculation as FitToWindow, but only horizontal, with a wider margin of 200.
            // The page height is ignored.
            int iSpace = 200;

            System.Drawing.Graphics g = textControl1.CreateGraphics();
            int pageWidthInPixels = (int)(1440 / g.DpiX);

            SectionFormat oFormat = textControl1.Sections.GetItem().Format;
            double h_scaling = 100 * textControl1.Width / (oFormat.PageSize.Width / pageWidthInPixels + iSpace);
            textControl1.ZoomFactor = (int)h_scaling;

        }
        #endregion

        private void PelleTroControl_Resize(object sender, EventArgs e)
        {
            
            // Re-fits after every resize according to the mode LoadFile set: PrintLayout fits the
            // whole page, the other three modes fit the page width. Any other mode is left
            // unchanged.
            switch(textControl1.ViewMode)
            {
                case TXTextControl.ViewMode.PrintLayout :
                    textControl1.Zoom(TXTextControl.ZoomOption.KeepRatioFitWholePage);
                    break;
                case TXTextControl.ViewMode.SimpleControl:
                case TXTextControl.ViewMode.Draft:
                case TXTextControl.ViewMode.FloatingText:
                    textControl1.Zoom(ZoomOption.KeepRatioFitPageWidth);
                    break;
            }
        }
    }
}
