/*
 * Extends the partial AppSettings class with yes/no dialogs, creation of signed RKSV start and end
 * receipts, POP3 and SMTP client setup, VAT lookups, DMS folder helpers and text translation. VAT
 * resolution runs from an address to its country, compares that with the company's own country,
 * and then reads the cached countries and VAT-settings tables. Those tables are loaded lazily into
 * shared fields and reused until a reload is requested. The receipt generator writes a document,
 * its signature and a protocol entry inside one database transaction and commits only when all
 * steps succeed. The VAT and account lookups swallow exceptions and return an empty string or 0,
 * while the setup and receipt methods pass exceptions to mclsExHandler.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using System.ServiceProcess;  // benötigt für ServiceController Class
using SDCodejaegerCE;
using SDCommonClasses;
using ZallaFen.Controls.IO;
using SDDoubleListBox;
using SDHelper;
using ZallaFen.IDSConnect;
using CalreZa;
using ZallaFen.Select;
using ZallaFen.Select.SelectResult;
using ZallaFen.Select.SelectResult.SDSelectResultFactory;
using ZallaFen;
using ZallaFen.Controls.IO.SqlParser;
using SDTextControlCE;
using SDTreeListCE;
using ZallaFen.Oenorm;
using ZallaFen.OpenStreetMap;
using SDZugFerd;
using ZallaFen.FTP;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraPivotGrid;

using ZenlaVik.Tables;
using SDDataHandler;
using ZenlaVik.RKSVService;
using SDGlobalSettings;
using Constants = ZenlaVik.Tables.Constants;

using TorriZa;
using CalreZa.STCS;


namespace ZenlaVik
{
    public partial class AppSettings
    {
        /// <summary>
        /// Anzeige einer Frage ohne Cancel-Schaltfläche
        /// </summary>
        /// <param name="IdMsg"></param>
        /// <returns></returns>
        ///
        public DialogResult Question(string IdMsg)
		{
            // Delegates with empty strings for both message parameters and no Cancel button, so
            // the dialog can only return Yes or No.
            return Question(IdMsg, "", "", false);
        }

        /// <summary>
        /// Anzeige einer Frage
        /// </summary>
        /// <param name="IdMsg"></param>
        /// <param name="CancelButton">Vorhanden einer Cancel-Schaltfläche</param>
        /// <returns></returns>
        ///
        public DialogResult Question(string IdMsg, bool CancelButton)
		{
            return Question(IdMsg, "", "", CancelButton);
        }

        /// <summary>
        /// Anzeige einer Frage
        /// </summary>
        /// <param name="IdMsg"></param>
        /// <param name="vParam1"></param>
        /// <param name="vParam2"></param>
        /// <param name="CancelButton">Vorhanden einer Cancel-Schaltfläche</param>
        /// <returns></returns>
        ///
        public DialogResult Question(string IdMsg, object vParam1, object vParam2, bool CancelButton)
        {
            // The text comes from GetMessage with the two parameters; both branches preselect the
            // first button, which is Yes.
            if(CancelButton)
            {
                return SDMessageBox.Show(GetMessage(IdMsg, vParam1, vParam2), AppDisplayName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            }
            else
            {
                return SDMessageBox.Show(GetMessage(IdMsg, vParam1, vParam2), AppDisplayName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);                
            }
        }

        /// <summary>
        /// Same as the overload above, but the dialog is shown with owner as its parent window.
        /// </summary>
        public DialogResult Question(IWin32Window owner, string IdMsg, object vParam1, object vParam2, bool CancelButton)
        {
            if (CancelButton)
            {
                return SDMessageBox.Show(owner, GetMessage(IdMsg, vParam1, vParam2), AppDisplayName, MessageBoxButtons.YesNoCancel, 
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            }
            else
            {
                return SDMessageBox.Show(owner, GetMessage(IdMsg, vParam1, vParam2), AppDisplayName, MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// These colours are static and not readonly, so reassigning one changes it for every user
        /// of the class; all of them are fully opaque (alpha 255).
        /// </summary>
        public static Color mColorGridGreen = Color.FromArgb(255, 180, 250, 152);
        public static Color mColorGridRed = Color.FromArgb(255, 239, 145, 145);
        public static Color mColorGridOrange = Color.FromArgb(255, 255, 223, 128);

        public static Color mColorGridPercentagePositive = Color.FromArgb(255, 184, 245, 182);
        public static Color mColorGridPercentagePositive2 = Color.FromArgb(255, 126, 231, 157);

        public static Color mColorGridPercentageNegative = Color.FromArgb(255, 246, 182, 182);
        public static Color mColorGridPercentageNegative2= Color.FromArgb(255, 230, 110, 110);

        /// <summary>
        /// Generiert einen neuen RKSV-Startbeleg
        /// </summary>
        /// <returns>DocID des erstellten RKSV-Startbelegs</returns>
        public int GenerateRVKSVStartDoc()
        {
            // Shortcut for a start receipt; returns the new document ID, or 0 if nothing was
            // committed.
            return GenerateRVKSVDoc(true);
        }

        /// <summary>
        /// Generiert einen neuen RKSV-Start- oder Endbeleg
        /// </summary>
        /// <param name="bIsStartDocument">TRUE für Startbeleg, FALSE für Endebeleg</param>
        /// <remarks></remarks>
        /// <returns>DocID des erstellten RKSV-Belegs</returns>
        public int GenerateRVKSVDoc(bool bIsStartDocument)
        {
            // Stays 0 unless the protocol record is written and the transaction committed, so 0
            // means no receipt was created.
            var _rtn = 0;

            IDbTransaction transaction = null;
            // The document, its signature and its protocol entry are written in one transaction,
            // which is opened inside the try so the catch can roll back whatever was already
            // written.
            try
            {
                var subjectText = "RKSV Startbeleg";
                if (!bIsStartDocument) subjectText = "RKSV Endbeleg";

                // Transaktion starten
                transaction = Connection.BeginTransaction();

                //*** Neuen Beleg hinzufügen ***
                Tables.DocsMerchandise clsDocsMerchandise = new Tables.DocsMerchandise(Connection, transaction, IdCompany, 45, IniValues.Docs_CalculateDistinctSums);

                //Standardkunde eintragen
                if (!String.IsNullOrEmpty(IniValues.CashSale_DefaultIdAdress))
                {
                    clsDocsMerchandise.Add(IniValues.CashSale_DefaultIdAdress);
                }
                else //PANIC-Lösung: Irrgendwas verhersagen, falls das in den Einstellungen vergessen wurde, da der gesamte Export abstürtzt ...
                {
                    clsDocsMerchandise.Add("99999");
                };

                clsDocsMerchandise.AppPath = AppPath;
                clsDocsMerchandise.IdCompany = IdCompany;
                clsDocsMerchandise.IdClerk = UserId;
                // The order date takes whatever DocDate holds after Add.
                clsDocsMerchandise.DateOfOrder = clsDocsMerchandise.DocDate;
                clsDocsMerchandise.CalcNetPlusSurcharge = IniValues.DocsDefaultCalculationType;
                clsDocsMerchandise.CalcSurchargePercent = IniValues.DocsDefaultSurchargePercent;
                clsDocsMerchandise.DocsShowRebatInPiecePrice = IniValues.DocsShowRebatInPiecePrice;
                clsDocsMerchandise.IdAccount = IniValues.CashSale_DefaultAccount;

                clsDocsMerchandise.Subject = subjectText;
                clsDocsMerchandise.Ordertext = subjectText;

                clsDocsMerchandise.IdCashBox = CurrentIDCashBox;
                clsDocsMerchandise.CurrencyRate = DataHandler.CDouble(IniValues.CurrencyDivisor);

                // First save of the document; after signing it is edited and saved again with the
                // barcode text, still inside the same transaction.
                clsDocsMerchandise.Update();

                //*** Signatur erstellen ***

                if (mclsCashBox == null)
                {
                    // The cash box object is created once and kept in mclsCashBox; each call
                    // rebinds it to the current transaction and re-reads the current cash box.
                    mclsCashBox = new Tables.CashBox(Connection);
                }

                mclsCashBox.Transaction = transaction;
                mclsCashBox.Read(CurrentIDCashBox.ToString(), ExHandler.enuExHandling.Immediate);

                string _strJWS = "";
                string _strBarcode = "";

                RKSVDocument _rksvDoc = new RKSVDocument(clsDocsMerchandise, mclsCashBox);

                // A start receipt always begins with counter 0 and no previous signature.
                _rksvDoc.CurrentCounter = 0;
                _rksvDoc.LastSignature = "";

                // An end receipt chains to the last protocol entry for this company and cash box,
                // taking its counter and JWS result; if no entry exists it keeps counter 0 and the
                // empty signature.
                if (!bIsStartDocument)
                {
                    RKSVProtocoll.Transaction = transaction;
                    if (RKSVProtocoll.ReadLastRecord(IdCompany, CurrentIDCashBox, ExHandler.enuExHandling.Immediate))
                    {
                        _rksvDoc.CurrentCounter = DataHandler.CDouble(RKSVProtocoll.CurrentCounter);
                        _rksvDoc.LastSignature = RKSVProtocoll.JWSResult.ToString();
                    }
                }

                // On success SignReceipt provides the barcode text in ImageText and the signature
                // in JWSResult.
                if (_rksvDoc.SignReceipt(bIsStartDocument))
                {
                    _strBarcode = _rksvDoc.ImageText;
                    _strJWS = _rksvDoc.JWSResult;
                    //Barcode erstellen:
                    _rksvDoc.SaveQRCode(clsDocsMerchandise.RKSVBarcodePath.CString());
                    clsDocsMerchandise.Edit();
                    // The document's JWSResult field receives the barcode text, while the JWS
                    // string itself goes into the protocol record below.
                    clsDocsMerchandise.JWSResult = _strBarcode;
                    clsDocsMerchandise.Update();

                    //*** Protokolleintrag erstellen ***
                    RKSVProtocoll.Transaction = transaction;
                    // The counter is rounded commercially to two decimals before it is stored,
                    // e.g. 1234.567 becomes 1234.57.
                    if (RKSVProtocoll.InsertNewRecord(clsDocsMerchandise, CurrentIDCashBox, UserId, 0, subjectText, _strJWS,
                        Routines.RoundCommercial(_rksvDoc.CurrentCounter, 2), 0, ExHandler.enuExHandling.Immediate))
                    {
                        // The status is set and the ID taken before Commit, so the returned ID
                        // belongs to a committed document.
                        clsDocsMerchandise.UpdateStatus("CompletelyProcessed", true);

                        _rtn = DataHandler.CInt(clsDocsMerchandise.IdDoc);

                        transaction.Commit();
                    }
                    else
                    {
                        // A failed protocol insert rolls back the document and its barcode update
                        // as well; the method then returns 0 without a message.
                        transaction.Rollback();
                    }
                }
                else
                {
                    // On a failed signature the transaction is rolled back here, and the method
                    // returns 0.
                    transaction.Rollback();
                    DisplayMessage(_rksvDoc.ExceptionMessage);
                }
            }
            catch (Exception e1)
            {
                // transaction is still null only if BeginTransaction itself threw; otherwise
                // everything written so far is rolled back before the exception is handled, and
                // the method returns 0.
                if (transaction != null)
                    transaction.Rollback();
                mclsExHandler.HandleException(e1, ExHandler.enuExHandling.Immediate);
            }

            return _rtn;
        }

        public string CheckPath_FileAttachment(string sPath)
        {
            // Builds fresh DMS settings from this instance on every call and delegates the path
            // check to DMSFunctions.
            return FENTEVO.DMSFunctions.CheckPath_FileAttachment(AppRoutines.GetDMSSettings(this), sPath);
        }

        //Setup: ServerName, Serverport, Password
        public void SetupPOP3Instance(ref POP3 clsPOP3)
        {
            try
            {
                // The login comes from the per-user properties, unlike SetupSMTPInstance, which
                // reads credentials from IniValues.
                clsPOP3.MailServer = IniValues.POP3_ServerName;
                // Convert.ToInt32 throws on an empty or non-numeric port; the exception is handled
                // immediately, MailServer already holds the new value, and the login, password and
                // timeouts stay unset.
                clsPOP3.Mailport = Convert.ToInt32(IniValues.POP3_ServerPort);
                clsPOP3.Loginname = UserPOP3ServerLogin;
                clsPOP3.Password = UserPOP3Password;
                clsPOP3.VerifyingCode = "VERIFYING_CODE_PLACEHOLDER";

                clsPOP3.TimeoutSec = 180; //--- 3 Minutes
                clsPOP3.WaitForAnswerMsec = 300; //--- .3 seconds
                clsPOP3.ReceiveBufferSize = 8192; //--- 8KB
            }
            catch (Exception e)
            {
                mclsExHandler.HandleException(e, ExHandler.enuExHandling.Immediate);
            }
        }

        /// <summary>
        /// 11.09.18 V2.8.1
        /// Routine zur Ermittlung der MWSt aus der Adresse
        /// </summary>
        /// <param name="sidAdress"></param>
        /// <returns>MWSt-Einstellung für das Land der Adresse</returns>
        public string GetVATSettingFromAdress(string sidAdress)
        {
            // Returns an empty string when the address can't be read, its country yields no
            // setting, or anything throws.
            string _res = "";

            try
            {
                var clsAdress = new Adress(Connection);
                if (clsAdress.Read(sidAdress, ExHandler.enuExHandling.Suppress))
                {
                    // Passes no transaction, so the company and country reads run outside any open
                    // transaction.
                    _res = GetVATSettingFromCountry(clsAdress.IdCountry.ToString() ,null);
                }
            }
            catch
            {

            }
            return _res;
        }

        /// <summary>
        /// 11.09.18 V2.8.1
        /// Routine zur Ermittlung der MWSt aus der Adresse
        /// </summary>
        /// <param name="sidAdress"></param>
        /// <param name="transaction"></param>
        /// <returns>MWSt-Einstellung für das Land der Adresse</returns>
        public string GetVATSettingFromAdress(string sidAdress, IDbTransaction transaction)
        {
            var result = "";

            try
            {
                // This overload reads the address within the caller's transaction and passes it on
                // to the company and country reads, so the lookup can run inside an open
                // transaction.
                Adress clsAdress = new Adress(Connection, transaction);
                if (clsAdress.Read(sidAdress, ExHandler.enuExHandling.Suppress))
                {
                    result = GetVATSettingFromCountry(clsAdress.IdCountry.ToString(), transaction);
                }
            }
            catch
            {

            }
            return result;
        }

        /// <summary>
        /// Compares the given country with the company's own country: the same country yields the
        /// literal "10", any other country takes IniValues.VATMemberEU or VATMemberNotEU depending
        /// on the IsMemberOfEU flag of its row.
        /// </summary>
        public string GetVATSettingFromCountry(string sidCountry, IDbTransaction transaction=null)
        {
            string res = "";

            try
            {
                var clsCompanies = new Tables.Companies(Connection, transaction);
                if(clsCompanies.Read(DataHandler.CString(IdCompany), ExHandler.enuExHandling.Suppress))
                {
                    // Both IDs are compared as integers via DataHandler.CInt, not as strings.
                    if(DataHandler.CInt(clsCompanies.IdCountry) == DataHandler.CInt(sidCountry))
                    {
                        res = "10";
                    }
                    else
                    {
                        CheckCountriesTable(false,transaction);
                        // sidCountry is inserted unquoted into the filter, e.g. "40" gives
                        // "Nr=40"; a non-numeric value makes Select throw, which the catch turns
                        // into an empty result, and no matching row also leaves it empty.
                        var _rows = dtCountries.Select("Nr=" + sidCountry);
                        if (_rows.Length > 0)
                        {
                            res = DataHandler.CBoolean(_rows[0]["IsMemberOfEU"]) ? IniValues.VATMemberEU : IniValues.VATMemberNotEU;
                        }
                    }

                }
            }
            catch
            {

            }

            return res;
        }

        /// <summary>
        /// Loads the VAT settings once into the shared dtVatSettings field and returns the cached
        /// table on later calls; reload forces a fresh read, and a given transaction is set on the
        /// table object before it is read.
        /// </summary>
        public DataTable CheckVatSettingsTable(bool reload = false, IDbTransaction trans = null)
        {
            if (dtVatSettings == null || reload)
            {
                var tmp = VATSettings;
                if (trans != null)
                    tmp.Transaction = trans;
                dtVatSettings = tmp.DataTable();
            }
            return dtVatSettings;
        }

        public DataTable CheckCountriesTable(bool reload = false, IDbTransaction trans=null)
        {
            if (dtCountries == null || reload)
            {
                // Same caching as for the VAT settings, here for the countries table held in
                // dtCountries.
                var tmp = Countries;
                if (trans != null)
                    tmp.Transaction = trans;
                dtCountries = tmp.DataTable();
            }
            return dtCountries;
        }

        public DataTable CheckConstantsTable(bool reload = false, IDbTransaction trans = null)
        {
            if (dtConstants == null || reload)
            {
                // Same caching again, for the constants table held in dtConstants.
                var tmp = Constants;
                if (trans != null)
                    tmp.Transaction = trans;
                dtConstants = tmp.DataTable();
            }
            return dtConstants;
        }

        /// <summary>
        /// Two lookups: the VAT-settings row with ID sidVatSetting gives an index in column
        /// "VATSetting"+code, and the country row Nr=sidCountry gives the rate in column
        /// "VAT"+index. For example, code 2 and setting "3" read column VATSetting2 of row ID=3; if
        /// it holds 1, the rate comes from column VAT1 of the country row.
        /// </summary>
        public float GetVATfromIDs(int iArticleVatCode, string sidCountry, string sidVatSetting)
        {
            // Any failure, such as a missing row or column, is swallowed and the result stays 0.
            float _rtn = 0;
            try
            {
                int _idVAT = GetIdVATfromIDs(iArticleVatCode, sidVatSetting);
                CheckCountriesTable();
                _rtn = DataHandler.CFloat(ZallaFen.SDTableHelper.GetSingleValueFromTable(dtCountries, "VAT" + _idVAT.ToString(), "Nr=" + sidCountry));
            }
            catch
            {

            }

            return _rtn;
        }

        public int GetIdVATfromVatPercent(string sidCountry, string sidVatSetting, double dblVat)
        {
            int _rtn = 0;

            try
            {
                // Tries article VAT codes 0 to 5 in order and returns the first whose rate equals
                // dblVat exactly, after the float rate is widened to double. If none matches, the
                // result is 0, the same as a match on code 0.
                for (int i = 0; i < 6; i++)
                {
                    if (DataHandler.CDouble(GetVATfromIDs(i, sidCountry, sidVatSetting)) == dblVat)
                    {
                        _rtn = i;
                        break;
                    }
                }
            }
            catch
            {

            }
            return _rtn;
        }

        /// <summary>
        /// Reads the VAT index for one article VAT code from the cached VAT settings; if the cache
        /// is empty it is loaded within the given transaction. Returns 0 on any failure.
        /// </summary>
        public int GetIdVATfromIDs(int iArticleVatCode, string sidVatSetting, IDbTransaction transaction=null)
        {
            int result = 0;

            try
            {
                CheckVatSettingsTable(false, transaction);
                // For example, code 4 and setting "2" read column VATSetting4 of the row with
                // ID=2.
                result = DataHandler.CInt(ZallaFen.SDTableHelper.GetSingleValueFromTable(dtVatSettings, ("VATSetting" + iArticleVatCode.ToString())
                    , ("ID=" + sidVatSetting)));
            }
            catch
            {

            }

            return result;
        }

        /// <summary>
        /// Konto anhand des Zahlungstyps ermitteln
        /// </summary>
        /// <param name="iPaymentType"></param>
        /// <returns></returns>
        /// 
        public int GetDefaultAccountFromPaymentType(int iPaymentType)
        {
            int _rtn = 0;
            try
            {
                // Only Bankomat, credit card and rest payments have their own accounts; every
                // other type, known or not, falls back to the general cash-sale account.
                switch(iPaymentType)
                {
                    case (int)Payment.PaymentType.Bankomat:
                        _rtn = IniValues.CashSale_DefaultAccountATM;
                        break;
                        
                    case (int)Payment.PaymentType.CreditCard:
                        _rtn = IniValues.CashSale_DefaultAccountCreditCard;
                        break;

                    case (int)Payment.PaymentType.Rest:
                        _rtn = IniValues.CashSale_DefaultAccountRest;
                        break;
                    
                    default:
                        _rtn = IniValues.CashSale_DefaultAccount;
                        break;
                }
            }
            catch
            {

            }

            return _rtn;
        }

        /// <summary>
        /// 30.11.18 Verzeichnis für DMS erzeugen und Datei kopieren
        /// </summary>
        /// <param name="sBaseDirectory"></param>
        /// <param name="sID"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public FileInfo CreateDocFolderAndCopyFile(string sBaseDirectory, string sID, string sPath)
        {
            // Delegates to DMSFunctions with freshly built DMS settings and returns the FileInfo
            // that call yields.
            return FENTEVO.DMSFunctions.CreateDocFolderAndCopyFile(AppRoutines.GetDMSSettings(this), sBaseDirectory, sID, sPath);
        }

        public bool CreateDocFolder(string sBaseDirectory, string sID, out string sAdressDir)
        {
            // sAdressDir is filled from the out parameter of the DMS call.
            return FENTEVO.DMSFunctions.CreateDocFolder(AppRoutines.GetDMSSettings(this), sBaseDirectory, sID, out sAdressDir);
        }

        //Setup: ServerName, Serverport, Password
        public void SetupSMTPInstance(ref SMTP clsSMTP)
        {
            try
            {
                clsSMTP.MailServer = IniValues.SMTP_ServerName;
                // A conversion error on the port skips every step after it, including the
                // credentials and the reset of the mail defaults.
                clsSMTP.Mailport = Convert.ToInt32(IniValues.SMTP_ServerPort);

                clsSMTP.LoginType = IniValues.SMTP_LoginType;

                // Credentials are set only for a configured login type; with SMTPLoginNone the
                // instance keeps whatever Loginname and Password it already had.
                if (IniValues.SMTP_LoginType != SMTP.enuSMTPLogin.SMTPLoginNone)
                {
                    // With SMTP_UsePOP3Logindatas set, SMTP reuses the POP3 login and the
                    // decrypted POP3 password from IniValues.
                    if (IniValues.SMTP_UsePOP3Logindatas)
                    {
                        clsSMTP.Loginname = IniValues.POP3_ServerLogin;
                        clsSMTP.Password = IniValues.POP3_PasswordDecrypted;
                    }
                    else
                    {
                        clsSMTP.Loginname = IniValues.SMTP_ServerLogin;
                        clsSMTP.Password = IniValues.SMTP_PasswordDecrypted;
                    }
                }
                clsSMTP.VerifyingCode = "VERIFYING_CODE_PLACEHOLDER";

                //Standardwerte für Mail wieder herstellen
                clsSMTP.Attachments.Clear();
                // The instance is passed by reference and may be reused, so clearing the
                // attachments and resetting charset, content type and encoding keeps the next mail
                // from inheriting the previous one's settings.
                clsSMTP.SubjectCharset = CalreZa.CalreZa.enuCharsets.ISO_8859_1;
                clsSMTP.ContentType = CalreZa.CalreZa.enuContentTypes.MultipartMixed;
                clsSMTP.Charset = CalreZa.CalreZa.enuCharsets.ISO_8859_1;
                clsSMTP.ContentTransferEncoding = CalreZa.CalreZa.enuEncodings._8bit;
            }
            catch (Exception e)
            {
                mclsExHandler.HandleException(e, ExHandler.enuExHandling.Immediate);
            }
        }

        /// <summary>
        /// Übersetzung des Textes
        /// </summary>
        /// <param name="textGerman"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string Translate(string textGerman)
        {
            try
            {
                // The "Zip" compare is case-sensitive, so only that exact spelling is upper-cased;
                // the other checks list each accepted spelling explicitly.
                string result = null;
                
                // bei Spalten mit gleicher Bezeichnung wird alles nur in Großbuchstaben im Resource-File gesucht, um Mehrfacheintragungen zu vermeiden
                if (string.Compare(textGerman, "Zip", false) == 0)
                    textGerman = textGerman.ToUpper();

                // bei Spalten mit gleicher Bezeichnung wird alles nur in Großbuchstaben im Resource-File gesucht, um Mehrfacheintragungen zu vermeiden
                if (textGerman == "Cellphone" || textGerman == "CellPhone")
                    textGerman = textGerman.ToUpper();

                // Spalten mit boolean-Werten, die per Dropdown befüllt werden
                if (textGerman == "true" || textGerman == "True") // BOOL_TRUE
                    textGerman = textGerman.ToUpper();

                // For example "True" becomes "TRUE" before the lookup; if the dictionary has no
                // entry, the upper-cased "TRUE" is returned, not the original "True".
                if (textGerman == "false" || textGerman == "False") // BOOL_FALSE
                    textGerman = textGerman.ToUpper();

                // Wenn Language-Datei gefunden wurde
                if (Dictionary != null)
                {
                    // The lookup runs only when a language dictionary is loaded; otherwise result
                    // stays null.
                    result = Dictionary.GetString(textGerman);
                }

                // A null or empty translation, or a missing dictionary, returns the input,
                // possibly upper-cased.
                return string.IsNullOrEmpty(result) ? textGerman : result;
            }
            catch
            {
                // Any exception returns the input as it stood at that moment, which may already be
                // upper-cased.
                return textGerman;
            }
        }

        public enum enuInventoryRating
        {
            Einkaufspreis = 0,
            BewertungVJ_PLUS_EinkaufsumsatzLJ_GETEILT_InventurbestandVJ_PLUS_EinkaufsmengeLJ = 1
        }

        /// <summary>
        /// Values are assigned explicitly and are not in declaration order, so reordering the
        /// members leaves their numbers unchanged.
        /// </summary>
        public enum enuPriceFormulas
        {
            Einkaufspreis_x_StandardMulti1 = 0,
            Einkaufspreis_x_StandardMulti2 = 8,
            Einkaufspreis_x_ArtikelMulti1 = 1,
            Einkaufspreis_x_ArtikelMulti2 = 2,
            Listenpreis = 3,
            Listenpreis_x_StandardMulti1 = 4,
            Listenpreis_x_StandardMulti2 = 9,
            Listenpreis_x_ArtikelMulti1 = 5,
            Listenpreis_x_ArtikelMulti2 = 6,
            Verkaufspreis = 7,
            Preisliste = 8
        }

        public enum enuImportFormulas
        {
            None = 0,
            Condition = 1,
            Formula = 2,
            Constant = 3
        }

    }
}
