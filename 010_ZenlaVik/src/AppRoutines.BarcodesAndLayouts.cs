/*
 * Builds banking QR payment codes for invoices, refreshes barcodes in text-control documents from
 * field values, and loads deposit-return records for a scanned barcode through an FTP helper. It
 * also opens the OpenAI prompt form and supplier IDS deeplinks, checks VAT numbers online, runs
 * spell checking over control trees, and stores or restores grid, splitter and scheduler layouts.
 * The bitmap overload of GetPaymentBarcode calls the string overload and then draws a frame and
 * caption on the QR image. LinkExternalFile and the grid-layout methods are thin wrappers that
 * fill in defaults before handing off to DMSFunctions or SDGridHelper. All members are static, and
 * most catch their own exceptions so callers only see a result flag, a null table or a message.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using System.Windows.Forms;
using System.Xml;
using System.Data.Common;
using System.Drawing;
using System.ServiceProcess;
using DevExpress.XtraWizard;
using DevExpress.XtraPivotGrid;
using ZallaFen;
using ZallaFen.GridHelpers;
using SDDataHandler;
using DevExpress.XtraGrid.Views.Layout;
using ZallaFen.XML;
using SDB2b;
using TXTextControl;
using System.IO;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Xml;
using ZallaFen.Controls.IO;
using DevExpress.XtraEditors.Repository;
using SDZugFerd;
using ZenlaVik.Tables;
using System.Data;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using ZenlaVikOpenAI;
using BelmeTo;
using System.ComponentModel;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Native;
using TXTextControl.DataVisualization;
using ZallaFen.Controls.IO.TXControlClasses;
using ZallaFen.Charts;
using DevExpress.XtraCharts;
using SDScanner;
using ZallaFen.Controls;
using SDHelpers;
using CalreZa;
using SDScanner.TWAIN;
using SDThumbnails;
using SDAudioRecorder;
using ZallaFen.OpenStreetMap;
using CalvoLia;
using ZallaFen.Select.SelectResult;
using static BelmeTo.AIClientBase;
using static NORNENIX.NORNENIXCom;
using TorriZa;
using NORNENIX;
using SDGlobalSettings;
using FENTEVO.api;
using FENTEVO;
using SDHelpers.Droid.CloudApis.Classes.Google.Drive;
using ZallaFen.DBConnection;
using ZallaFen.Oenorm;
using ZallaFen.GAEB;
using ZallaFen.Controls.IO.SqlParser;
using AlneZo;
using ZallaFen.IDSConnect;


namespace ZenlaVik
{
    using ColumnType = ZallaFen.GridHelpers.ColumnType;

    public partial class AppRoutines
    {
        /// <summary>
        /// Zahlungs Barcode generieren mit Banken-QR-Code
        /// </summary>
        /// <param name="clsDocs">Tables.DocsMerchandise</param>
        /// <param name="dblAmount">double=0 wenn noch nicht bekannt</param>
        /// <param name="bitmap">ref</param>
        /// <returns>wenn Erfolg true</returns>
        public static bool GetPaymentBarcode(Tables.DocsMerchandise clsDocs, double dblAmount, ref Bitmap bitmap)
        {
            // Stays false unless the QR image is created and drawn, so any exception or a failed
            // QrCodeFromString leaves the caller's bitmap unchanged.
            bool blnResult = false;

            try
            {
                // The payload comes from the string overload, so a non-invoice or missing IBAN
                // still produces a QR image, which then encodes the fallback text "unvollständige
                // Daten".
                string sContenString = GetPaymentBarcode(clsDocs, dblAmount);

                NORNENIXCom clsRKSV = new NORNENIXCom();

                Bitmap imageBitmap = null;
                // The value 20 goes to the QR generator unchanged; the drawing below scales to
                // whatever size the returned bitmap has, not to a fixed size.
                if (clsRKSV.QrCodeFromString(sContenString, 20, ref imageBitmap))
                {
                    Graphics g = Graphics.FromImage(imageBitmap);

                    // Frames the code with a 2-pixel black rounded rectangle inset 4 pixels on
                    // each side. Its width and height are the bitmap size minus 8 so the frame
                    // stays inside the image. The last argument, 20, is passed on to
                    // DrawRoundedRectangle.
                    AlneZo.GraphicsHelper.DrawRoundedRectangle(ref g, new Pen(Brushes.Black, 2), new Rectangle(4, 4, imageBitmap.Width - 8, imageBitmap.Height - 8), 20);

                    // Calculate the point around which to rotate
                    g.TranslateTransform(imageBitmap.Width - 14, imageBitmap.Height / 2);

                    // Rotate the image around the calculated point
                    g.RotateTransform(270);

                    // Font and measured size are used together to centre the caption on the
                    // translated origin. For example, a text 120 wide and 18 high is drawn at
                    // (-60, -9), so its middle sits 14 pixels from the right edge at half height.
                    Font font = new Font("Arial", 12, FontStyle.Regular);
                    SizeF textSize = g.MeasureString("Zahlen mit Code", font);
                    // Draw the text rotated
                    g.DrawString("Zahlen mit Code", font, Brushes.Black, -(textSize.Width / 2), -(textSize.Height / 2));
                    // Disposing the Graphics before handing over the bitmap ends drawing on it;
                    // the transform set above does not stay with the image.
                    g.Dispose();

                    // The ref parameter is only replaced on success, so a caller that passed in an
                    // old bitmap keeps it when generation fails.
                    bitmap = imageBitmap;

                    blnResult = true;
                }
            }
            catch (Exception ex)
            {

            }

            // True means a framed QR image was produced; it says nothing about whether the payload
            // held real bank data.
            return blnResult;
        }

        /// <summary>
        /// Zahlungs Barcode generieren mit Banken-QR-Code
        /// </summary>
        /// <param name="clsDocs">Tables.DocsMerchandise</param>
        /// <param name="dblAmount">double=0 wenn noch nicht bekannt</param>
        /// <returns>ContentString wenn nichts ausgelesen werden konnte "unvollständige Daten"</returns>
        public static string GetPaymentBarcode(Tables.DocsMerchandise clsDocs, double dblAmount)
        {
            // Returned unchanged unless every lookup below succeeds, so callers can tell an
            // incomplete payment code by this exact text.
            string sValue = "unvollständige Daten";

            try
            {
                // Only documents whose type is Invoice get a banking payload; every other document
                // type falls through to the fallback text.
                if (DataHandler.CInt(clsDocs.IdDocType) == (int)AppSettings.enuDocType.Invoice)
                {
                    // The company table is given the document's transaction so the read below runs
                    // in the same database transaction as the document.
                    clsDocs.Companies.Transaction = clsDocs.Transaction;
                    // Both the company record and its address id must exist; a company without an
                    // address ends the lookup here.
                    if (clsDocs.Companies.Read((clsDocs.IdCompany).ToString(), ExHandler.enuExHandling.Ignore) && !string.IsNullOrEmpty(DataHandler.CString(clsDocs.Companies.IdAdress)))
                    {
                        Tables.Adress clsAdress = new Adress(clsDocs.Connection, clsDocs.Transaction);
                        // The address shares the document's connection and transaction, and an
                        // empty IBAN stops generation because the payload needs an account.
                        if (clsAdress.Read(DataHandler.CString(clsDocs.Companies.IdAdress)) && !string.IsNullOrEmpty(DataHandler.CString(clsAdress.IBAN)))
                        {
                            // Beneficiary name comes from CompanyName1 and the amount is passed
                            // through as given, so an amount of 0 yields a code with no fixed
                            // amount filled in.
                            sValue = new BankingQRCode(DataHandler.CString(clsAdress.CompanyName1),
                                DataHandler.CString(clsAdress.IBAN),
                                dblAmount)
                            {
                                PaymentText = clsDocs.DocSpecificationText() + " " + DataHandler.CString(clsDocs.IdDoc)
                            }.GetResult();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {

            }

            // Any exception during the lookups is swallowed, and the fallback text is returned
            // instead.
            return sValue;
        }

        /// <summary>
        /// Barcodes aktualisieren anhand der Quelldatenfelder
        /// </summary>
        /// <param name="textControl">SDTextControlBase derzeit nur TXTextControlServer.TextControl getestet</param>
        /// <param name="psValues">XMLProperties Datenfelder</param>
        public static void DisplayBarcodes(object textControl, ParamString psValues)
        {
            // Any exception, including an unsupported control type, is reported through
            // DisplayMessage and not rethrown.
            try
            {
                // Set from whichever barcode collection the detected control type exposes. For
                // SDTextControl it is taken from the inner TextControl.
                BarcodeCollection clsColl = null;
                ZallaFen.Controls.IO.SDTextControlFunctions.ControlType enmType = SDTextControlFunctions.CheckType(textControl);
                switch (enmType)
                {
                    case SDTextControlFunctions.ControlType.TextControl:
                        clsColl = ((TextControl)textControl).Barcodes;
                        break;
                    case SDTextControlFunctions.ControlType.ServerTextControl:
                        clsColl = ((ServerTextControl)textControl).Barcodes;
                        break;
                    case SDTextControlFunctions.ControlType.SDTextControl:
                        clsColl = ((SDTextControl)textControl).TextControl.Barcodes;
                        break;
                }
                // Walks every barcode frame in the document and looks each up again by name to
                // reach its barcode control.
                foreach (BarcodeFrame clsBcFrame in clsColl)
                {
                    if ((clsColl.GetItem(clsBcFrame.Name) != null))
                    {
                        TXTextControl.Barcode.TXBarcodeControl clsBcControl = (clsColl.GetItem(clsBcFrame.Name).Barcode as TXTextControl.Barcode.TXBarcodeControl);
                        if ((!String.IsNullOrEmpty(clsBcFrame.Name)))
                        {
                            // The frame name is itself parsed as a ParamString, and its
                            // "FieldName" entry names the data field that feeds this barcode;
                            // frames without that entry are skipped.
                            string sFieldName = new ZallaFen.ParamString(clsBcFrame.Name).GetValue("FieldName").ToString();
                            if ((!String.IsNullOrEmpty(sFieldName)))
                            {
                                string sValue = psValues.GetValue(sFieldName).ToString();
                                // Values of three characters or fewer are ignored, so a short or
                                // empty field leaves the existing barcode text in place.
                                if ((!String.IsNullOrEmpty(sValue) && sValue.Length > 3))
                                {
                                    // UpperTextLength is brought to the new value's length before
                                    // validation and assignment, both when the current text length
                                    // differs and when only the stored limit differs. For example,
                                    // an old 8-digit text replaced by a 13-digit value sets the
                                    // limit to 13 first.
                                    if ((clsBcControl.Text.Length != sValue.Length))
                                    {
                                        clsBcControl.UpperTextLength = sValue.Length;
                                    }
                                    if ((clsBcControl.UpperTextLength != sValue.Length))
                                    {
                                        clsBcControl.UpperTextLength = sValue.Length;
                                    }
                                    string sCheckMesssage = "";
                                    // Validation is done against the barcode's own type, so a
                                    // value that breaks that symbology's rules never reaches the
                                    // control.
                                    if (TXTextControl.Barcode.TXBarcodeControl.IsTextValid(clsBcControl.BarcodeType, sValue, out sCheckMesssage))
                                    {
                                        clsBcControl.Text = sValue;
                                        // The frame is refreshed after the text changes so the new
                                        // barcode is redrawn in the document.
                                        clsBcFrame.Refresh();
                                    }
                                    else
                                    {
                                        // An invalid value produces one message per failing field,
                                        // naming the field and the validator's reason, and the
                                        // loop goes on with the next frame.
                                        DisplayMessage("Fehler bei Aktualisierung Barcode: " + sFieldName + System.Environment.NewLine + sCheckMesssage, "ZenlaVik");
                                    }
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are shown with the program name as caption instead of propagating to the
                // caller.
                DisplayMessage(ex.Message, "ZenlaVik");
            }
        }

        /// <summary>
        /// Same as the full overload with no extracted text.
        /// </summary>
        public static string LinkExternalFile(AppSettings clsSettings, Tables.FileAttachments clsFiles, string sFileName, string sSourceTable, string sSourceField, string sSourceId, string sGroupName)
        {
            // An empty string is passed as the text taken from the file.
            return LinkExternalFile(clsSettings, clsFiles, sFileName, sSourceTable, sSourceField, sSourceId, sGroupName, "");
        }

        /// <summary>
        /// Scanned-file overload: takes the path and the recognised text from the ScanFile.
        /// </summary>
        public static string LinkExternalFile(AppSettings clsSettings, Tables.FileAttachments clsFiles, ScanFile sFile, string sSourceTable, string sSourceField, string sSourceId, string sGroupName)
        {
            // FilePath becomes the file name and InnerText becomes the text stored with the link.
            return LinkExternalFile(clsSettings, clsFiles, sFile.FilePath, sSourceTable, sSourceField, sSourceId, sGroupName, sFile.InnerText);
        }

        /// <summary>
        /// verpackt FENTEVOBase.LinkExternalFile
        /// </summary>
        /// <param name="clsSettings"></param>
        /// <param name="clsFiles"></param>
        /// <param name="sFileName"></param>
        /// <param name="sSourceTable"></param>
        /// <param name="sSourceField"></param>
        /// <param name="sSourceId"></param>
        /// <param name="sGroupName"></param>
        /// <param name="sTextFromFile"></param>
        /// <returns>guid aus cls.DMSKey</returns>
        public static string LinkExternalFile(AppSettings clsSettings, Tables.FileAttachments clsFiles, string sFileName, string sSourceTable, string sSourceField, string sSourceId, string sGroupName, string sTextFromFile)
        {
            // Converts the application settings to DMS settings before delegating, and returns
            // whatever DMSFunctions.LinkExternalFile returns.
            return DMSFunctions.LinkExternalFile(GetDMSSettings(clsSettings), clsFiles, sFileName, sSourceTable, sSourceField, sSourceId, sGroupName, sTextFromFile);
        }

        /// <summary>
        /// Returns null when the barcode is empty or invalid, when no helper can be created or
        /// connected, when the download fails, or when the downloaded file has no lines. The ref
        /// flags report which of these steps was reached.
        /// </summary>
        public static DataTable LoadRecordsFromBarcode(AppSettings mclsAppSettings, string sBarcode, ref bool bFileExist, ref bool bIsBarcodeValid, ref string sBonId, ref TomraHelper helper)
        {
            // Stays null on every path that does not find at least one record line.
            DataTable dtblRecords = null;
            try
            {
                if (string.IsNullOrEmpty(sBarcode))
                {
                    // An empty barcode returns before any flag is touched, so the ref values keep
                    // what the caller passed in.
                    return dtblRecords;
                }
                TomraBarcode clsBarcode = new TomraBarcode(sBarcode);
                // Validity is written back to the caller even when it is false, so the UI can tell
                // an unreadable barcode from a missing file.
                bIsBarcodeValid = clsBarcode.IsValidBarcode;
                if (bIsBarcodeValid)
                {
                    // The helper is created lazily and handed back through ref, so later calls
                    // with the same variable reuse the connection without reloading the
                    // configuration.
                    if (helper == null)
                    {
                        // Without the configured JSON file no helper is created, and the method
                        // returns null with bFileExist unchanged.
                        if (File.Exists(mclsAppSettings.IniValues.CashSale_FTPTomraConfigFile))
                        {
                            ZallaFen.FTP.FtpConnectionParams oParams = ZallaFen.FTP.FtpConnectionHelper.LoadFromJson(mclsAppSettings.IniValues.CashSale_FTPTomraConfigFile);
                            if (oParams != null && helper == null)
                            {
                                helper = new TomraHelper(oParams);
                            }
                        }
                    }

                    // Nothing is downloaded unless the helper reports itself connected.
                    if (helper != null && helper.IsConnected)
                    {
                        // Downloads go to Docs\TomraFiles under the application path, and the
                        // folder is created on first use.
                        string sTomraPath = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) + @"Docs\TomraFiles";
                        if (!Directory.Exists(sTomraPath))
                        {
                            Directory.CreateDirectory(sTomraPath);
                        }


                        // The reference id is handed back even if the download later fails.
                        sBonId = clsBarcode.ReferenceId;
                        // The local name joins StoreId, SetupId and ReferenceId with no separator
                        // and adds ".ler". For example, store "01", setup "2" and reference "345"
                        // give "012345.ler".
                        string sLocalFile = ZallaFen.Routines.AddSlashToPath(sTomraPath, true) + clsBarcode.StoreId + clsBarcode.SetupId + clsBarcode.ReferenceId + ".ler";

                        // The remote name is the same concatenation without the extension.
                        string DownloadFile = clsBarcode.StoreId + clsBarcode.SetupId + clsBarcode.ReferenceId;
                        // The third argument, true, is passed on to GetReferenceFile along with
                        // the remote and local names.
                        if (helper.GetReferenceFile(DownloadFile, sLocalFile, true))
                        {
                            // Success of the download is checked again against the disk before the
                            // file is parsed.
                            if (File.Exists(sLocalFile))
                            {
                                bFileExist = true;
                                TomraFile clsTomraFile = new TomraFile(sLocalFile);
                                // A file with no lines leaves the result null even though
                                // bFileExist is already true.
                                if (clsTomraFile.Lines.Count > 0)
                                {
                                    dtblRecords = GetTomraBaseTable();

                                    foreach (TomraLine line in clsTomraFile.Lines)
                                    {
                                        // Each line becomes one row in column order: article
                                        // number, count as double, deposit per piece, line total.
                                        dtblRecords.Rows.Add(line.ArticleNumber, DataHandler.CDouble(line.ArticleCount), line.DepositValue, line.DepositValueTotal);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Only a failed download sets the flag to false; other early exits
                            // leave it as the caller passed it.
                            bFileExist = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown through the settings' exception handler, and whatever table
                // was built so far is returned.
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return dtblRecords;
        }

        /// <summary>
        /// Four-column schema for deposit-return lines: article id as string, then quantity, piece
        /// price and line price as doubles.
        /// </summary>
        private static DataTable GetTomraBaseTable()
        {
            return new DataTable("TomraArticles") {Columns = { new DataColumn("IdArticle", Type.GetType("System.String")),
                                                                 new DataColumn("Quantity", Type.GetType("System.Double")),
                                                                 new DataColumn("PiecePrice", Type.GetType("System.Double")),
                                                                 new DataColumn("LinePrice", Type.GetType("System.Double"))}};
        }

        /// <summary>
        /// bFirstTry limits the retry below to a single extra attempt.
        /// </summary>
        public static void ShowBelmeToFormContext(AppSettings mclsAppSettings, object mclsDBContext, bool bFirstTry = true)
        {
            try
            {
                // A false from the licence handler ends the call without a message from this
                // method.
                if (!mclsAppSettings.DemoLicenceHandler("OpenAI Schnittstelle"))
                {
                    return;
                }

                // Only the API key is checked here, although the message also asks for the
                // organisation.
                if (string.IsNullOrEmpty(mclsAppSettings.IniValues.OpenAI_ApiKey))
                {
                    mclsAppSettings.DisplayMessage("Bitte tragen Sie zuerst den API Schlüssel und Organisation in der Systemsteuerung ein !");
                    return;
                }

                // wenn UseHTML operation in html mode
                bool bUseHTML = false;
                // Base prompts come first, then prompts derived from the given context object, so
                // the combined text keeps that order.
                List<string> lPrompts = ZenlaVikOpenAIHelper.GetBasePrompts(mclsAppSettings, mclsDBContext, bUseHTML, true);
                lPrompts.AddRange(ZenlaVikOpenAIHelper.GetPromptsFromObject(mclsDBContext, mclsAppSettings));

                frmOpenAI frmAI = new frmOpenAI();

                frmAI.OpenAI_APIKey = mclsAppSettings.IniValues.OpenAI_ApiKey;
                frmAI.OpenAI_ApiOrganisation = mclsAppSettings.IniValues.OpenAI_ApiOrganization;

                // The client is limited to 3000 tokens, and streaming follows the ini setting.
                frmAI.Client.MaxTokens = 3000;
                frmAI.Client.UseStream = mclsAppSettings.IniValues.OpenAI_UseStreaming;

                frmAI.LookAndFeel.SetSkinStyle(mclsAppSettings.OpticalStyle);
                frmAI.StartPosition = FormStartPosition.CenterParent;
                // The form icon is built from entry 133 of the 16-pixel image list.
                frmAI.Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 133));

                frmAI.UseHTML = bUseHTML;
                string sOutAnswer = "";
                // Prompts are joined into one text: each line break inside a prompt becomes the
                // literal characters \n\n, and a literal separator is placed between prompts.
                for (int i = 0; i < lPrompts.Count; i++)
                {
                    if (sOutAnswer != "")
                    {
                        sOutAnswer += @"\n\n\";
                    }
                    sOutAnswer += lPrompts[i].Replace(System.Environment.NewLine, @"\n\n");
                }
                // The joined prompt text is inserted as an answer into the client before the form
                // is shown.
                frmAI.Client.InsertAnswer(sOutAnswer);

                // Shown modally, so this method returns only after the user closes the form.
                frmAI.ShowDialog();
            }
            catch (FileNotFoundException ex)
            {
                // A missing riched20.dll triggers exactly one repeat of the whole routine with
                // bFirstTry false; a second failure of the same kind is ignored silently.
                if (ex.Message.Contains("riched20.dll"))
                {
                    if (bFirstTry)
                    {
                        ShowBelmeToFormContext(mclsAppSettings, mclsDBContext, false);
                    }
                }
                else
                {
                    // Any other missing file is reported normally.
                    mclsAppSettings.ExHandler.ShowException(ex);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        public static void ArticleDeeplink(string sIdArticle, AppSettings mclsAppSettings)
        {
            // 1. Artikel von Lieferant auswählen
            // 2. Lieferant auf IdAdress überprüfen und als Parameter
            // 3. in Datenbank nach Shop und Person für IdAdress ( Lieferant ) auslesen
            // 4. Daten an den Client beim öffnen des Artikels übergeben

            try
            {
                // An empty article id returns at once, before the licence check.
                if (string.IsNullOrEmpty(sIdArticle))
                {
                    return;
                }

                // A false from the licence handler ends the call without a message from this
                // method.
                if (!mclsAppSettings.DemoLicenceHandler("IDS Schnittstelle"))
                {
                    return;
                }

                Articles clsArticle = new Articles(mclsAppSettings.Connection);
                // Artikel von Lieferant auswählen
                if (clsArticle.Read(sIdArticle, ExHandler.enuExHandling.Ignore))
                {
                    // Only the first supplier of the article is used to find the shop.
                    string sIdSupplier = DataHandler.CString(clsArticle.IdSupplier1);
                    if (!string.IsNullOrEmpty(sIdSupplier))
                    {
                        Adress clsAdress = new Adress(mclsAppSettings.Connection);
                        // The read result is not checked, so a missing address leaves its prefix
                        // field as loaded by a failed read.
                        clsAdress.Read(sIdSupplier, ExHandler.enuExHandling.Ignore);

                        // The supplier's Datanorm prefix is stripped from the article id before it
                        // goes to the shop. For example, prefix "AB" turns "AB4711" into "4711",
                        // while "XY4711" stays unchanged.
                        string sAdressPrefix = clsAdress.DatanormPraefix.ToString().Trim();
                        if (sAdressPrefix.Length > 0)
                        {
                            if (sIdArticle.StartsWith(sAdressPrefix))
                            {
                                sIdArticle = sIdArticle.Substring(sAdressPrefix.Length);
                            }
                        }

                        // Shop settings are looked up by supplier id, and the shop record carries
                        // its user credentials.
                        IDS_Shops clsIdsShops = new IDS_Shops(mclsAppSettings.Connection);
                        // welcher IDS Shop ist für diesen Lieferanten ?
                        if (clsIdsShops.ReadIdSupplier(sIdSupplier))
                        {
                            ZallaFen.IDSConnect.IDSUser clsIDSUser = new ZallaFen.IDSConnect.IDSUser(clsIdsShops.Users.UserName.ToString(),
                                                                                         clsIdsShops.Users.Password.ToString(),
                                                                                         clsIdsShops.Users.CustomerId.ToString());

                            // The shop is built from its IDS URL, web shop URL and description, in
                            // that order.
                            ZallaFen.IDSConnect.IDSShop clsIdsShop = new ZallaFen.IDSConnect.IDSShop(clsIdsShops.IDSShopUrl.ToString(),
                                                                                       clsIdsShops.WebShopUrl.ToString(),
                                                                                       clsIdsShops.Description.ToString());

                            // create new handler with shop and user
                            ZallaFen.IDSConnect.IDSHandler idsClient = new ZallaFen.IDSConnect.IDSHandler(clsIdsShop, clsIDSUser, ZallaFen.IDSConnect.IDSAction.ShowOrder, sIdArticle);

                            // and start communication
                            idsClient.StartRequest();
                        }
                        else
                        {
                            // Shown when the supplier has no shop entry; no request is made.
                            mclsAppSettings.DisplayMessage("Für den hinterlegten Lieferanten sind keine IDS Einstellungen verfügbar !");
                        }
                    }
                    else
                    {
                        // Shown when the article has no first supplier.
                        mclsAppSettings.DisplayMessage("Es ist kein Lieferant hinterlegt, Deeplink nicht verfügbar !");
                    }
                }
            }
            catch (Exception ex)
            {
                // An article that cannot be read gives no message; only exceptions reach this
                // handler.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows the check result in a message box and returns nothing; the validity flag only
        /// picks the icon.
        /// </summary>
        public static void CheckUID(string sISOCountry, string sUIDNr)
        {
            // Stays false unless an online check succeeds, so offline and empty-number cases get
            // the warning icon.
            bool bIsValid = false;

            try
            {
                string message = "";
                // The VAT check is only tried when an internet connection is detected.
                if (ZallaFen.RoutinesWin32.ConnectionExists())
                {
                    if (sUIDNr != "")
                    {
                        SDVatCheck utVATNrCheck = new SDVatCheck();
                        utVATNrCheck.CountryCode = sISOCountry;
                        // Spaces are removed from the number before checking, and the country code
                        // is passed as given.
                        utVATNrCheck.VATNumber = sUIDNr.Replace(" ", "");
                        utVATNrCheck.CheckVat();
                        // Name and address from the check service are only shown for a valid
                        // number.
                        bIsValid = utVATNrCheck.IsValid;
                        if (bIsValid)
                        {
                            message = "Gültige UID Nummer." + System.Environment.NewLine;
                            message += "Firmenname: " + utVATNrCheck.Name + System.Environment.NewLine;
                            message += "Adresse: " + utVATNrCheck.Address;
                        }
                        else
                        {
                            message = "Ungültige UID Nummer!" + System.Environment.NewLine;
                            message += "Es wurde kein Eintrag gefunden!";
                        }
                    }
                    else
                    {
                        // Appends to the still-empty message, so the result is this text alone.
                        message += "Es wurde keine Nummer eingetragen!";
                    }
                }
                else
                {
                    message = "Derzeit ist keine Internetverbindung vorhanden. Eine Prüfung ist nicht möglich!";
                }

                // Every branch above sets some text, so a message box appears on each call that
                // does not throw.
                if (!(message == ""))
                {
                    if (bIsValid)
                    {
                        SDMessageBox.Show(message, "ZenlaVik", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        SDMessageBox.Show(message, "ZenlaVik", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Layout abfragen
        /// </summary>
        /// <param name="ctlX">Grid</param>
        /// <param name="Path">Dateipfad</param>
        public static void SaveGridLayout(GridControl ctlX, string Path)
        {
            // Saves with the overwrite dialog enabled.
            SaveGridLayout(ctlX, Path, true);
        }

        /// <summary>
        /// Layout abfragen
        /// </summary>
        /// <param name="ctlX">Grid</param>
        /// <param name="Path">Dateipfad</param>
        public static void SaveGridLayout(GridControl ctlX, string Path, bool UseDialog)
        {
            // Delegates to SDGridHelper with the dialog flag unchanged.
            SDGridHelper.SaveGridLayout(ctlX, Path, UseDialog);
        }

        /// <summary>
        /// für Rechschreibprüfung - auszuschließendes Kontextmenu
        /// Deklaration im Grid mit: ctlX.EditorShowMode = DevExpress.XtraGrid.Views.Grid.EditorShowMode.Click;
        /// </summary>
        /// <param name="cmnu"></param>
        /// <returns></returns>
        public static bool IsSpellCheckContextMenu(ContextMenuStrip cmnu)
        {
            // True only when the last menu item reads "&Optionen...", which marks the menu as the
            // spell checker's own; the menu needs at least one item.
            bool blnResult = false;
            if (cmnu.Items[(cmnu.Items.Count - 1)].Text == "&Optionen...")
            {
                blnResult = true;
            }
            return blnResult;
        }
        public static void RegisterSpellCheckTypes()
        {
            // Each custom text box is registered with a text controller and a box finder, the
            // single-line one with the TextEdit finder.
            SpellCheckTextControllersManager.Default.RegisterClass(typeof(SDTextBox), typeof(SimpleTextEditTextController));
            SpellCheckTextBoxBaseFinderManager.Default.RegisterClass(typeof(SDTextBox), typeof(TextEditTextBoxFinder));

            // The multi-line box uses the memo finder so its text is located like a memo editor's.
            SpellCheckTextControllersManager.Default.RegisterClass(typeof(SDMultiLineTextBox), typeof(SimpleTextEditTextController));
            SpellCheckTextBoxBaseFinderManager.Default.RegisterClass(typeof(SDMultiLineTextBox), typeof(MemoEditTextBoxFinder));
        }
        /// <summary>
        /// Container controls are not checked themselves; the method recurses into their children
        /// instead. A null checker does nothing, and any exception is swallowed.
        /// </summary>
        public static void DoSpellChecking(Control ctlX, SpellChecker checker)
        {
            try
            {
                if (checker != null)
                {
                    if (!ZallaFen.ScreenHandler.IsContainerControl(ctlX))
                    {
                        // Controls the checker supports directly are checked in place; others fall
                        // back to checking their Text as a string.
                        if (checker.CanCheck(ctlX))
                        {
                            checker.Check(ctlX);
                        }
                        else
                        {
                            string sText = ctlX.Text;
                            string sNewText = "";
                            // The fallback is chosen by the exact runtime type name, so subclasses
                            // with other names get no check.
                            switch (ctlX.GetType().Name)
                            {
                                case "SDTextBox":
                                    // Custom boxes are only checked when bound to a data field, so
                                    // unbound helper boxes are left alone.
                                    if ((ctlX as SDTextBox).DataField != "")
                                    {
                                        sNewText = checker.Check(sText);
                                    }
                                    break;
                                case "SDMultiLineTextBox":
                                    if ((ctlX as SDMultiLineTextBox).DataField != "")
                                    {
                                        sNewText = checker.Check(sText);
                                    }
                                    break;

                                // TextBox and TextEdit share one case and are always checked.
                                case "TextBox":
                                case "TextEdit":
                                        sNewText = checker.Check(sText);
                                    break;
                                case "TextControl":
                                    sNewText = checker.Check(sText);
                                    break;
                            }

                            // Text is written back only when the check returned something
                            // non-empty that differs, so an unknown type or a cancelled check
                            // leaves the control unchanged.
                            if (sText != sNewText && sNewText != "")
                            {
                                ctlX.Text = sNewText;
                            }
                        }
                    }
                    else
                    {
                        // Children are visited in control-collection order, each with the same
                        // checker.
                        foreach (Control ctlChild in ctlX.Controls)
                        {
                            DoSpellChecking(ctlChild, checker);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Größe aller Splitcontainer zwischenspeichern.
        /// beim Laden und zum Öffnen des Forms mit RestoreSplitter holen.
        /// </summary>
        /// <param name="splittername">Splitter Name z.B. splitContainerControl1</param>
        /// <param name="ctlX">Splitter</param>
        public static void StoreSplitter(string splittername, SplitContainerControl ctlX)
        {
            // The position is saved as a string under the given name in the application's registry
            // path, so each splitter needs a unique name across forms.
            RoutinesWin32.Registry.StoreValueInRegistry(AppSettings.RegistryPath, splittername, ctlX.SplitterPosition.ToString());
        }


        public static void ReloadGridLayout(GridControl grd, string usrId)
        {
            // Uses the default layout path derived from grid, form and user.
            ReloadGridLayout(grd, usrId, "");
        }

        public static void ReloadGridLayout(GridControl grd, string usrId, string sPathToXml)
        {
            // An explicit path wins, and the default is built only when none is given.
            string sPath = sPathToXml;

            if (string.IsNullOrEmpty(sPath))
            {
                // The default path is Layout\ under the application path, named
                // grid_form_user.xml. For example, grid "grdMain" on form "frmOrders" for user "7"
                // gives Layout\grdMain_frmOrders_7.xml. The grid must sit on a form, because
                // FindForm is used.
                sPath = AppSettings.AppPath + "Layout\\" + grd.Name + "_" + grd.FindForm().Name.ToString() + "_" + usrId + ".xml";
            }

            // The user id goes to SDGridHelper together with the resolved path.
            SDGridHelper.ReloadGridLayout(grd, usrId, sPath);
        }
        /// <summary>
        /// Layout holen ( neu erstellte Spalten, die im xml nicht gespeichert sind auch ).
        /// </summary>
        /// <param name="ctlX">GridControl</param>
        /// <param name="Path">Dateipfad</param>
        public static void RestoreGridLayout(GridControl ctlX, string Path, bool UseDialog)
        {
            // Delegates unchanged, including the dialog flag.
            SDGridHelper.RestoreGridLayout(ctlX, Path, UseDialog);
        }

        /// <summary>
        /// aktuell geöffnete ZenlaVik Formulare
        /// </summary>
        /// <returns></returns>
        public static int ZenlaVikFormsCount()
        {
            // Stays at whatever was counted before an exception, so a failure during the loop
            // returns a partial count after showing the message.
            int counter = 0;

            try
            {
                foreach (System.Windows.Forms.Form fm in System.Windows.Forms.Application.OpenForms)
                {
                    // Counts only forms whose name starts with "frm" and whose CompanyName is
                    // "ZenlaVik".
                    if (fm.Name.StartsWith("frm") && fm.CompanyName == "ZenlaVik")
                    {
                        // Counts forms that are currently open, including hidden ones still in
                        // OpenForms.
                        ++counter;
                    }
                }
            }
            catch (Exception ex)
            {
                SDMessageBox.Show(ex.Message);
            }

            return counter;
        }

        /// <summary>
        /// Zeitintervall ( Zeitschemen ) des Scheduler-Controls in die XML Datei speichern
        /// </summary>
        /// <param name="ctlX">Scheduler-Control</param>
        /// <param name="Path">Dateipfad</param>
        public static void SaveSchedulerTimeScales(SDSchedulerControl ctlX, string Path, bool UseDialog)
        {
            // Any exception, including file or XML errors, is shown as a message and not rethrown.
            try
            {
                // The new collection is replaced at once by the timeline view's own scales, so the
                // scales written are the live ones.
                TimeScaleCollection clsScales = new TimeScaleCollection();
                clsScales = ctlX.TimelineView.Scales;

                // An existing file is always removed before writing. With the dialog, answering No
                // returns without saving anything.
                if (File.Exists(Path))
                {
                    if (UseDialog)
                    {
                        if (DisplayDialog("Bestehende Zeitschemen löschen ?", "ZenlaVik") == DialogResult.No)
                        {
                            return;
                        }
                        else
                        {
                            File.Delete(Path);
                        }
                    }
                    else
                    {
                        File.Delete(Path);
                    }
                }

                // The SDXML wrapper is bound to the target path, and its XMLPath is used for the
                // final save.
                ZallaFen.XML.SDXML xml = new SDXML(Path);

                ParamString p;

                XmlDocument xmlDOMXML = xml.NewDocument();
                XmlNode xmlNodeRoot = xmlDOMXML.DocumentElement;

                //options
                XmlNode newOptions = xmlDOMXML.CreateNode(XmlNodeType.Element, "TimeScales", "");
                p = new ParamString("");
                p.SetValue("Type", "TimeScales");
                xml.SetAttributes(newOptions, p);
                xmlNodeRoot.AppendChild(newOptions);

                // Scale elements are numbered from 1 in collection order (Scale1, Scale2, ...), so
                // the file keeps the view's scale order.
                int iScaleNr = 1;
                XmlNode newScale;
                foreach (TimeScale clsScale in clsScales)
                {
                    string sType = (clsScale).GetType().ToString();

                    // Fixed-interval scales store their interval in total minutes. For example, a
                    // one-hour scale saves Value 60 and a quarter-hour scale saves 15.
                    if (clsScale is TimeScaleFixedInterval)
                    {
                        TimeScaleFixedInterval clsFixedScale = (TimeScaleFixedInterval)clsScale;
                        newScale = xmlDOMXML.CreateNode(XmlNodeType.Element, "Scale" + iScaleNr.ToString(), "");
                        p = new ParamString("");
                        p.SetValue("DisplayName", (clsFixedScale).DisplayName);
                        p.SetValue("Value", clsFixedScale.Value.TotalMinutes);
                        p.SetValue("DisplayFormat", clsFixedScale.DisplayFormat);
                        // Ampersands are stripped from the menu caption only for fixed-interval
                        // scales.
                        p.SetValue("MenuCaption", (clsFixedScale).MenuCaption.Replace("&", ""));
                        p.SetValue("Visible", clsFixedScale.Visible);
                        p.SetValue("Enabled", clsFixedScale.Enabled);
                        p.SetValue("ScaleType", "TimeScaleFixedInterval");
                        xml.SetAttributes(newScale, p);
                        newOptions.AppendChild(newScale);
                    }
                    else
                    {
                        // Other scales have no interval value, so Value is empty and ScaleType
                        // holds the full type name.
                        newScale = xmlDOMXML.CreateNode(XmlNodeType.Element, "Scale" + iScaleNr.ToString(), "");
                        p = new ParamString("");
                        p.SetValue("DisplayName", (clsScale).DisplayName);
                        p.SetValue("Value", "");
                        p.SetValue("DisplayFormat", clsScale.DisplayFormat);
                        p.SetValue("MenuCaption", (clsScale).MenuCaption);
                        p.SetValue("Visible", clsScale.Visible);
                        p.SetValue("Enabled", clsScale.Enabled);
                        p.SetValue("ScaleType", sType);
                        xml.SetAttributes(newScale, p);
                        newOptions.AppendChild(newScale);
                    }
                    iScaleNr++;
                }
                // Nothing reaches the disk until every scale has been added, so an exception in
                // the loop leaves no new file behind.
                xmlDOMXML.Save(xml.XMLPath);
            }
            catch (Exception ex)
            {
                ZallaFen.SDMessageBox.Show(ex.Message);
            }
        }

    }
}
