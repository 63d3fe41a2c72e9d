using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Data;
using System.IO;
using System.Text;
using static ZallaFen.RoutinesWin32;
using SDMessageBoxUC;

namespace ZallaFen
{
    public class ExHandler
    {
        #region Exception Types
        public const string cSqlCeException = "SqlCeException";
        public const string cSqlException = "SqlException";
        #endregion

        #region Enums

        /// <summary>
        /// The numeric range selects the resource prefix in ExMessagePs: below 1000 is E, 1000-1999
        /// is Q, 2000 and up is I. 1100 therefore reads "Q100". New values must stay in the
        /// matching band.
        /// </summary>
        public enum enuMsgNoPs : uint
        {
            // Fehler
            ErrRequired = 1,                           // Pflichtfeld '$1' nicht belegt
            ErrItemNotFound = 6,                       // Datensatz '$1' wurde nicht gefunden
            ErrItemAlreadyExists = 7,                  // Datensatz '$1' exitiert bereits
            ErrNoItemSelected = 8,                     // Es ist kein Datensatz ausgewählt
            ErrNoFieldsAssigned = 9,                   // Es muß mindestens ein Feld belegt sein (zB insert / update)
            ErrInvalidValue = 10,                       // Eingabe für das Feld '$1' ist ungültig
            ErrValueNotNumeric = 11,                   // Das Feld '$1' ist nicht numerisch
            ErrValueTooLong = 12,                      // Die Eingabe für das Feld '$1' ist mehr als $2 Zeichen lang
            ErrValueNotInRange = 13,                   // Eingabe für das Feld '$1' ist nicht im zulässigen Bereich
            ErrInvalidDate =14,                        // akt321 : nicht zulässiges Datum
            ErrOnlyDateOrEmptyAllowed = 15,              // akt321 : Nur Datum oder 
            ErrInvalidTime = 16,
            ErrCirculationLoop = 20,                   // Eine Struktur ist als abhängig von sich selbst in einer oder mehrere 
                                                       // seiner Hierarchien definiert
            ErrCalcualtion = 21,
            ErrStructure = 22,
            ErrStructureArticleHasSubItems = 23,
            ErrCantDeleteLine = 24,
            ErrRecordDoesNotExist = 101,               // Datensatz nicht gefunden
            ErrRecordAlreadyExists = 102,              // Datensatz ist schon angelegt
            ErrNoRecordFound = 103,                    // Datensatz nicht gefunden
            ErrEOF = 104,                              // Ende Datei
            ErrChangingValueOfPrimaryKey = 105,        // Ändern der Werte der Primärschlüsselfelder nicht erlaubt
            ErrFirstDeleteRelations = 106,             // Drittabhängigkeiten sind noch vorhanden und müssen zunächst gelöscht 
                                                       // oder bearbeitet werden
            ErrRecordObstructed = 108,                 // Der Datensatz '$1' ist mit einer Sperre belegt
            ErrRecordCanNotBeDeleted = 109,            // Datensatz '$1' kann nicht gelöscht werden
            ErrCantUpdateRecord = 110,                 // Der Datensatz befindet sich im Bearbeitungsmodus durch einen anderen Anwender
            ErrFirstPrintRecord = 120,
            ErrFileNotFound = 200,                     // Datei nicht gefunden
            ErrWorngFileformat = 201,                  // Datei hat das falsche Format
            ErrDateiExistiertBereits = 203,            // Datei exitiert bereits, überschreiben ist nicht erlaubt
            ErrFileCorrupted = 204,                    // Datei ist beschädigt
            ErrCanceledByUser = 300,                   // Der Vorgang wurde vom Benutzer abgebrochen
            ErrTimeout = 301,                          // Die Bearbeitungszeit war zu lang
            /// <summary>
            /// 888 maps to "E888". ExMessagePs then uses param 1 as the message text instead of a
            /// resource lookup.
            /// </summary>
            ErrIndividual = 888,                       // nur interner Gebrauch : $1 beinhaltet text
            ErrForbidden = 990,                        // Sie dürfen diese Funktion nicht ausführen
            ErrLogin = 991,                            // Zugriff verweigert
            ErrFurtherLicencesNeeded = 992,            // weitere Benutzerlizenzen erforderlich
            ErrDemoTimeExpired = 993,                  // Registrierungszeit ist abgelaufen

            // Fragen
            QstSaveChanges = 1001,                     // Wollen Sie die Änderungen speichern ?
            QstCancelProcess = 1002,                   // Wollen Sie den Vorgang wirklich abbrechen ?
            QstStartProcess = 1003,                    // Wollen Sie den gewünschten Vorgang starten ?
            QstFirstSaveChanges = 1004,                //Bevor Sie mit der Arbeit fortfahren, wollen Sie Ihre Änderungen zunächst speichern?
            QstDeleteLine = 1020,                      // Wollen Sie die aktuelle Zeile löschen ?
            QstDeleteAllLines = 1021,                  // Wollen Sie alle Zeilen löschen ?
            QstAddToBasket = 1050,                     // Wollen Sie den aktuell geöffneten Datensatz zu einem vorhanden Warenkorb hinzufügen ?
            QstDeleteBasket = 1052,                    // Soll der angezeigte temporär für die Verknüpfung angelegte Warenkorb gelöscht werden ?
            QstSaveBasket = 1054,                      // Soll der angezeigte temporär für die Verknüpfung angelegte Warenkorb gespeichert werden ?
            QstDeleteRecord = 1100,                    // Soll der Datensatz '$1' wirklich gelöscht werden ?
            QstDeleteRecords = 1101,                   // Sollen die ausgewählten Datensätze wirklich gelöscht werden
            QstCopyRecord = 1102,                      // Wollen Sie den aktuellen Datensatz wirklich kopieren
            QstDeleteRecordInclRelations = 1103,       // Wollen Sie den Datensatz zusammen mit seinen (Teile-)Stücklisten löschen?
            QstDeleteRelation = 1104,                      // Wollen Sie den Datensatz '$1' wirklich löschen ?
            QstReconnectDatabase = 1110,
            QstDeleteFile = 1200,                      // Soll die Datei '$1' wirklich gelöscht werden ?
            QstRenameFile = 1201,                      // Soll die Datei '$1' umbenannt werden ?
            QstOverwriteFile = 1202,                   // Wollen Sie die vorhandene Datei, '$1' überschreiben ?
            QstPrintoutOk = 1300,                      // War der Druck in Ordnung ?
            QstExitProgram = 1350, msgNo1350 = QstExitProgram,                     // Wollen Sie das Programm beenden?

            // Infos
            InfoRestartProgram = 2001,                 // Programm neu starten
            InfoUnlockKeyNecessary = 2002,             // auk004 : Datensatz entsperren
            InfoSuccess = 2010,                        // Vorgang erfolgreich ausgeführt
            InfoTooMuchResults = 2011,                 // $1 Suchergebnisse -> zuviele Ergebnisse
            InfoNoNewMessages = 2020,
            InfoFirstOpenDatabase = 2100,              // Zuerst muß eine Datenbank geöffnet werden
            InfoFileCreated = 2200,                    // Die Datei $1 wurde angelegt
            // names the callers use for the same messages
            exMsg888 = ErrIndividual, RecordNotFound = ErrNoRecordFound, RecordNavigationOnLimit = ErrEOF, DatabaseNotConnectedOpenDatabase = InfoFirstOpenDatabase,
            QstEditDoc = 1005,                         // Soll der Beleg '$1' jetzt bearbeitet werden ?
            // names the main program uses for these messages
            Abort = ErrCanceledByUser, AbortAccepted = ErrCanceledByUser, CanceledByUser = ErrCanceledByUser, CancelledByUser = ErrCanceledByUser, I_300 = ErrCanceledByUser,
            ImportOfArticles = ErrCanceledByUser, MsgErrCancel = ErrCanceledByUser, MsgExHandler = ErrCanceledByUser, MsgNoSelectTemplateAborted = ErrCanceledByUser,
            UserClosed = ErrCanceledByUser, ggfEntryManuallyAborted = ErrCanceledByUser, frmExchangeVandW_00005 = ErrCanceledByUser, NoTranslation = ErrCanceledByUser, txtErrorCanNotSendEmail = ErrCanceledByUser,
            CombinationsMissing = ErrNoFieldsAssigned, DataTransferNone = ErrNoFieldsAssigned, NoColumnsDefined = ErrNoFieldsAssigned, NothingToDo = ErrNoFieldsAssigned,
            NoPointsSelected = ErrNoItemSelected, NoPosSelected = ErrNoItemSelected, NoRowMarked = ErrNoItemSelected, NoSelectionFromBasket = ErrNoItemSelected, IllegalBasketCount = ErrNoItemSelected, mlsNoRecordsSelected = ErrNoItemSelected,
            AD7 = ErrNoRecordFound, ErrNoRecords = ErrNoRecordFound, NoRecords = ErrNoRecordFound,
            MsgObstructedAddressError = ErrRecordObstructed, ValueIsObstructed = ErrRecordObstructed, _2HasValue1AndCouldNotBeUpdated = ErrRecordObstructed,
            NoPermission = ErrForbidden, NoPsOther = ErrForbidden, mlsDemoPrintLeastTenMailmergeItems = ErrForbidden,
            ErrTemplateMissing = ErrFileNotFound, IUAppWrongFormat = ErrWorngFileformat, PosHasSubItems = ErrStructureArticleHasSubItems, ValueRange = ErrValueNotInRange,
            enuWinSDExceptionHandlerMsg993 = ErrDemoTimeExpired,
            CancelProcess = QstCancelProcess, MsgDefQuestionNo = QstCancelProcess, QuestionAbort = QstCancelProcess, frmESConnect_00012 = QstCancelProcess, mlsCancelAbortProcess = QstCancelProcess,
            DataSaveAsk = QstSaveChanges, DeleteQuestion = QstDeleteRecord, SCONFIRM_CONTACTDELETE = QstDeleteRecord, msgSureToDelete = QstDeleteRecord, QstDocCopy = QstCopyRecord,
            DeleteRecordNoQuestion = QstDeleteFile, MsgDeletePicture = QstDeleteFile, PictureDelete = QstDeleteFile, ewdDeleteImagePath = QstDeleteFile, minnn_PictOfEmp_Delete = QstDeleteFile, NoPsMsg_00_003 = QstDeleteFile,
            QstEditCopyOfDoc = QstEditDoc, QstEditNewDoc1 = QstEditDoc, questCloseProgram3 = QstExitProgram,
            MoveInventoryToStockOkay = InfoSuccess, NoNewMails = InfoNoNewMessages, DuplicateKey = ErrRecordAlreadyExists
        }
        public enum enuMessageLevel
        {
            BaseLevel,
            MediumLevel,
            FullLevel,
            // names the callers use for the same levels
            Minimal = BaseLevel, Standard = BaseLevel, StandardMessage = BaseLevel,
            Middle = MediumLevel, Errors = MediumLevel,
            Advanced = FullLevel, Detail_MessageBox = FullLevel, Exception = FullLevel, ExtendedMessage = FullLevel, Fatal = FullLevel, MessageAndProtocolingAndMessageBox = FullLevel, Verbose = FullLevel
        }
        /// <summary>
        /// Any value other than these cases makes the static HandleException discard the exception,
        /// and ExIgnore does the same.
        /// </summary>
        public enum enuExHandling : int
        {
            ExIgnore = 0,
            ExThrow = 2,
            ExShow = 4,
            ExInternal = 1024,
            // names the callers use: each acts as the mode it stands for
            AllowContinue = ExIgnore, Cancel = ExIgnore, CancelAction = ExIgnore, CancelProcedure = ExIgnore, DefaultContinue = ExIgnore, Discard = ExIgnore, DoNotHandle = ExIgnore, DoNotHandleExceptions = ExIgnore, DoNotWarn = ExIgnore, DoNothing = ExIgnore, EatException = ExIgnore, ExNoMessage = ExIgnore, ExceptionResumeNext = ExIgnore, Exit = ExIgnore, ExitFunction = ExIgnore, Hide = ExIgnore, Ignore = ExIgnore, IgnoreAll = ExIgnore, IgnoreChanged = ExIgnore, IgnoreException = ExIgnore, IgnoreMsg = ExIgnore, IgnoreNoRecord = ExIgnore, IgnoreSilently = ExIgnore, IsNoChanges = ExIgnore, Never = ExIgnore, No = ExIgnore, NoError = ExIgnore, NoErrorHandling = ExIgnore, NoErrorMsg = ExIgnore, NoEx = ExIgnore, NoExHandling = ExIgnore, NoException = ExIgnore, NoHandling = ExIgnore, NoMessage = ExIgnore, NoRead = ExIgnore, NoRecordNoMessage = ExIgnore, NoThrow = ExIgnore, None = ExIgnore, Nothing = ExIgnore, Quiet = ExIgnore, Resume = ExIgnore, Return = ExIgnore, ReturnFalse = ExIgnore, ReturnOnEx = ExIgnore, ReturnValue = ExIgnore, ShowEmpty = ExIgnore, Silence = ExIgnore, Silent = ExIgnore, StayQuiet = ExIgnore, StopAndIgnoreNextLines = ExIgnore, Suppress = ExIgnore, SuppressAll = ExIgnore, SuppressNotFound = ExIgnore, UserEscape = ExIgnore, UserHandled = ExIgnore, WithoutErrorMessage = ExIgnore, WithoutMsg = ExIgnore, dlgNo = ExIgnore, eErrIgnore = ExIgnore, ignore = ExIgnore,
            // SQLExceptions: a record that is not found reads as false, quietly (its callers test the result)
            SQLExceptions = ExIgnore,
            // Exceptions: the same in frmDocs_GetPositions (a missing article, address or employee keeps the copied values)
            Exceptions = ExIgnore,
            // UserControl: the same in frmDocsMerchandise_AdditionalAdress (an unknown address id leaves the names, or opens the search)
            UserControl = ExIgnore,
            // IndicateReadExc: the same in frmErrorCodes (its reads are tested by if; an empty group list shows empty fields)
            IndicateReadExc = ExIgnore,
            // Ok: the mail screen's reads throw to its catch, which handles them in the caller's mode
            Ok = ExThrow,
            AllExceptions = ExThrow, Break = ExThrow, Catch = ExThrow, Critical = ExThrow, DatabaseException = ExThrow, Die = ExThrow, DoEx = ExThrow, Exception = ExThrow, Fail = ExThrow, Fatal = ExThrow, Halt = ExThrow, MessageAndException = ExThrow, Must = ExThrow, NormalException = ExThrow, Raise = ExThrow, RaiseError = ExThrow, RaiseException = ExThrow, RaiseExceptionUI_On = ExThrow, RaiseOnError = ExThrow, ResultMustHaveRows = ExThrow, Rethrow = ExThrow, Rollback = ExThrow, Stop = ExThrow, StopApp = ExThrow, Throw = ExThrow, ThrowError = ExThrow, ThrowEx = ExThrow, ThrowException = ExThrow, ThrowException_Redirect = ExThrow, ThrowOnly = ExThrow, ThrowUp = ExThrow, ThrowWithoutMessage = ExThrow, WarnAndThrow = ExThrow, WithExceptions = ExThrow, ehThrow = ExThrow, programend = ExThrow, rethrow = ExThrow,
            AccessibilityMode = ExShow, Alert = ExShow, All = ExShow, AllNotOK = ExShow, Always = ExShow, Anyway = ExShow, Ask = ExShow, ChoiceDialog = ExShow, ConfirmError = ExShow, Correct = ExShow, Default = ExShow, DialogBox = ExShow, Display = ExShow, DisplayDialog = ExShow, DisplayError = ExShow, DisplayEx = ExShow, DisplayException = ExShow, DisplayIt = ExShow, DisplayMessage = ExShow, DisplayOnly = ExShow, DisplayStopProgramm = ExShow, DlgError = ExShow, DoLog_ShowMessage = ExShow, DoLog_ShowMessage_TermProg = ExShow, EX_HANDLING_PARENT_SHOW = ExShow, EchoOnly = ExShow, Edit = ExShow, ErrorMsgbox = ExShow, ExInform = ExShow, ExWithCancel = ExShow, ExWithMessage = ExShow, ExcMessageBox = ExShow, ExceptionAndDisplay = ExShow, ExceptionParentDlg = ExShow, ExceptionShow = ExShow, Full = ExShow, Handle = ExShow, HandleMessage = ExShow, Immediate = ExShow, Inform = ExShow, Information = ExShow, Informing = ExShow, Insert = ExShow, IsMsgBox_Error = ExShow, IsMsgBox_Warn = ExShow, LogAndDisplay = ExShow, LogMessageBox = ExShow, Message = ExShow, MessageBox = ExShow, MsgAndEventLog = ExShow, MsgBox = ExShow, MsgOnly = ExShow, MsgOut = ExShow, MsgRestoreBack = ExShow, NormalMessage = ExShow, ReportOnly = ExShow, Retry = ExShow, SendAndShow = ExShow, Show = ExShow, ShowAndLog = ExShow, ShowDetails = ExShow, ShowErrAndResume = ExShow, ShowError = ExShow, ShowErrorMsgBox = ExShow, ShowEx = ExShow, ShowException = ExShow, ShowExceptionMessageBox = ExShow, ShowFatal = ExShow, ShowInMessageBox = ExShow, ShowMessage = ExShow, ShowMessageAndLog = ExShow, ShowMessageBox = ExShow, ShowMsgBox = ExShow, ShowPopup = ExShow, Standard = ExShow, StandardExHandling = ExShow, StayOpen = ExShow, Sync = ExShow, Verbose = ExShow, Warning = ExShow, WithMessageBox = ExShow, Yes = ExShow, custom = ExShow, doWarn = ExShow, eErrHandling = ExShow, retry = ExShow,
            EventLog = ExInternal, File = ExInternal, InternalExHandling = ExInternal, InternalExceptionHandling = ExInternal, Log = ExInternal, LogFile = ExInternal, LogOnly = ExInternal, LogReadOnly = ExInternal, OutputOnly = ExInternal, PrintSilent = ExInternal, Protocol = ExInternal, Write = ExInternal, WriteCompleteSilentNoPs = ExInternal, WriteLog = ExInternal, WriteOnly = ExInternal, WriteSilent = ExInternal,
        }

        #endregion

        // The handling of runtime exceptions: shown to the user.
        public enuExHandling cRTExcept
        {
            get { return enuExHandling.ExShow; }
        }

        #region lokale Variablen
        private enuMessageLevel meLevel;
        private System.Resources.ResourceManager mResourceManager = null;
        private String msDialogTitle = "";
        private String msBaseName = "";
        private String msFileName = "";
        private IntPtr mOwnerHandle = IntPtr.Zero;
        #endregion

        #region Konstruktoren
        public ExHandler()
        {
        }
        public ExHandler(IntPtr owner)
        {
            this.mOwnerHandle = owner;
        }
        public ExHandler(String sDialogTitle)
        {
            this.msDialogTitle = sDialogTitle;
        }
        #endregion

        #region Public Interfaces
        public String DialogTitle
        {
            get { return msDialogTitle; }
            set { msDialogTitle = value; }
        }

        public String FileName
        {
            get { return msFileName; }
            set { msFileName = value; }
        }

        public IntPtr Owner
        {
            get { return mOwnerHandle; }
            set { mOwnerHandle = value; }
        }

        public enuMessageLevel ErrorMessagesLevel
        {
            get { return meLevel; }
            set { meLevel = value; }
        }

        /// <summary>
        /// With no explicit name this falls back to the executing assembly's simple name, the text
        /// before the first comma of FullName. That name prefixes the resource base names.
        /// </summary>
        public String BaseName
        {
            get
            {
                if (String.IsNullOrEmpty(msBaseName))
                {
                    string sName = System.Reflection.Assembly.GetExecutingAssembly().FullName.ToString();
                    return sName.Substring(0, sName.IndexOf(","));
                }
                else return msBaseName;
            }

            set { msBaseName = value; }

        }
        #endregion

        #region Public Methods

        #region Exception
        public void HandleException(Exception ex)
        {
            HandleException(ex, enuExHandling.ExShow);
        }
        public void HandleException(Exception ex, enuExHandling iFct)
        {
            // "ZenlaVik" is the title whenever DialogTitle is null or empty. The same fallback is
            // repeated in the other dialog methods.
            string sDialogTitle = "ZenlaVik";
            if (!String.IsNullOrEmpty(DialogTitle))
            {
                sDialogTitle = DialogTitle;
            }
            ExHandlerFunctions.HandleException(ex, sDialogTitle, meLevel, iFct);
        }
        /// <summary>
        /// Only ExThrow and ExShow act; every other mode drops the message silently.
        /// </summary>
        public void HandleException(String msg, enuExHandling iFct)
        {
            switch (iFct)
            {
                case enuExHandling.ExThrow:
                    {
                        throw new Exception(msg);
                    }
                case enuExHandling.ExShow:
                    {
                        this.ShowException(msg);
                        break;
                    }
            }
        }
        /// <summary>
        /// The first successful write remembers the chosen file, so later calls append to it
        /// without asking again. If the user cancels the save dialog, the name stays empty and the
        /// next call asks again.
        /// </summary>
        public void WriteException(Exception ex)
        {
            string ss = ExHandlerFunctions.WriteException(ex, msFileName);

            if (String.IsNullOrEmpty(msFileName))
            {
                msFileName = ss;
            }
        }
        public void ThrowException(enuMsgNoPs iErrNoPs)
        {
            ThrowException(iErrNoPs, "", "");
        }
        public void ThrowException(enuMsgNoPs iErrNoPs, object vParam1)
        {
            ThrowException(iErrNoPs, vParam1, "");
        }
        public void ThrowException(enuMsgNoPs iErrNoPs, object vParam1, object vParam2)
        {
            throw new Exception(ExMessagePs(iErrNoPs, vParam1, vParam2));
        }
        public DialogResult ShowException(Exception ex)
        {
            return ShowException(ExMessage(ex));
        }
        public DialogResult ShowException(IWin32Window owner, Exception ex)
        {
            return ShowException(owner, ExMessage(ex), MessageBoxButtons.OK);
        }
        public DialogResult ShowException(Exception ex, bool mbAdvancedMessages)
        {
            return ShowException(ExHandlerFunctions.ExMessage(ex, mbAdvancedMessages));
        }
        public DialogResult ShowException(Exception ex, MessageBoxButtons btn)
        {
            return ShowException(ExMessage(ex), btn);
        }
        public DialogResult ShowException(String msg)
        {
            return ShowException(msg, MessageBoxButtons.OK);
        }
        public DialogResult ShowException(String msg, MessageBoxButtons btn)
        {
            string sDialogTitle = "ZenlaVik";
            if (!String.IsNullOrEmpty(DialogTitle))
            {
                sDialogTitle = DialogTitle;
            }
            if (Owner != IntPtr.Zero)
            {
                /* 
                 * Using WindowWrapper is required to avoid the modal dialog
                 * to be merged with main window. Otherwise the user can 
                 * minimize the main window while the modal dialog is shown.
                 */
                return ExHandlerFunctions.ShowException(new RoutinesWin32.WindowWrapper(Owner), msg, sDialogTitle, btn);
            }
            else
            {
                return ExHandlerFunctions.ShowException(msg, sDialogTitle, btn);
            }
        }
        public DialogResult ShowException(IWin32Window owner, String msg, MessageBoxButtons btn)
        {
            string sDialogTitle = "ZenlaVik";
            if (!String.IsNullOrEmpty(DialogTitle))
            {
                sDialogTitle = DialogTitle;
            }
            return ExHandlerFunctions.ShowException(owner, msg, sDialogTitle, btn);
        }
        #endregion

        #region Messages
        public string ExMessagePs(enuMsgNoPs iMsgNoPs, object vParam1, object vParam2)
        {
            try
            {
                string sMsgNo;
                // Convert.ToUInt16 would throw OverflowException for values above 65535, and the
                // catch below would return that exception's text as the message.
                uint iTemp = System.Convert.ToUInt16(iMsgNoPs);
                if (iTemp >= 2000)
                    sMsgNo = String.Format("I{0:000}", iTemp - 2000);
                else if (iTemp >= 1000)
                    sMsgNo = String.Format("Q{0:000}", iTemp - 1000);
                else
                    sMsgNo = String.Format("E{0:000}", iTemp);

                string sMessage;
                if (String.Compare(sMsgNo, "E888", false) == 0)
                {
                    sMessage = vParam1.ToString();
                }
                else
                {
                    // Message resources hold "title | text". The $1/$2 placeholders are filled
                    // next, and every "|" becomes a line break.
                    sMessage = ResourceManager.GetString(sMsgNo);
                }

                // A missing resource key shows a fixed English text instead of throwing.
                if (sMessage == null)
                {
                    return "No error description available !";
                }
                else 
                {
                    // Null parameters make ToString throw. The catch then returns the exception
                    // message instead of the resource text, so callers pass "" for unused
                    // parameters.
                    sMessage = sMessage.Replace("$1", vParam1.ToString());
                    sMessage = sMessage.Replace("$2", vParam2.ToString());
                    sMessage = sMessage.Replace("|", "\n");
                    return sMessage;
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
        #endregion
        #endregion

        #region private methodes
        /// <summary>
        /// The lookup starts with the "SDExMessagesCE" resources. Probing key E888 forces a load,
        /// so a missing resource set throws here, and the code falls back to "SDExMessages". Once
        /// set, the result is cached for this instance.
        /// </summary>
        private ResourceManager ResourceManager
        {
            get
            {
                try
                {
                    if (mResourceManager != null) return mResourceManager;
                    mResourceManager = new System.Resources.ResourceManager(BaseName + ".SDExMessagesCE", Assembly.GetExecutingAssembly());
                    string sCE = mResourceManager.GetString("E888");
                    return mResourceManager;
                }
                catch (System.Resources.MissingManifestResourceException)
                {
                    mResourceManager = new System.Resources.ResourceManager(BaseName + ".SDExMessages", Assembly.GetExecutingAssembly());
                    return mResourceManager;
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }
        private string ExMessage(Exception ex)
        {
            return ExHandlerFunctions.ExMessage(ex, meLevel);
        }

        #region Dialoge zum anzeigen
        public void DlgInfo(enuMsgNoPs iInfoNoPs, object vParam1, object vParam2)
        {
            string dlgTitle = "ZenlaVik";
            // Unlike ShowException, a null DialogTitle passes this check and would be used as the
            // title.
            if (this.DialogTitle != "") dlgTitle = DialogTitle;
            SDMessageBox.Show(ExMessagePs(iInfoNoPs, vParam1, vParam2), dlgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
        public DialogResult DlgDeleteRecord(string id)
        {
            return DlgQuestion(ExHandler.enuMsgNoPs.QstDeleteRecord, id, "", false);
        }
        public DialogResult DlgFirstSaveChanges()
        {
            return DlgQuestion(ExHandler.enuMsgNoPs.QstFirstSaveChanges, "", "", false);
        }
        public DialogResult DlgSaveChanges()
        {
            return DlgQuestion(ExHandler.enuMsgNoPs.QstSaveChanges, "", "", true);
        }
        public DialogResult DlgStartProcess()
        {
            return DlgQuestion(ExHandler.enuMsgNoPs.QstStartProcess, "", "", false);
        }
        public DialogResult DlgOverwriteFile(string path)
        {
            // Yes is the default, so a missing file, or an exception while checking for it, lets
            // the caller overwrite without asking.
            DialogResult ret = DialogResult.Yes;

            try
            {
                if (File.Exists(path))
                {
                    ret = DlgQuestion(ExHandler.enuMsgNoPs.QstOverwriteFile, path, "", false);
                }
            }
            catch { }

            return ret;
        }
        public DialogResult DlgQuestion(enuMsgNoPs iQstNoPs, object vParam1 = null, object vParam2 = null)
        {
            return DlgQuestion(iQstNoPs, vParam1 ?? "", vParam2 ?? "", false);
        }
        public DialogResult DlgQuestion(enuMsgNoPs iQstNoPs, object vParam1, object vParam2, bool bCancelButton)
        {
            MessageBoxButtons msgbuttons;
            string dlgTitle = "ZenlaVik";
            if (bCancelButton == true)
                msgbuttons = MessageBoxButtons.YesNoCancel;
            else
                msgbuttons = MessageBoxButtons.YesNo;
            if (this.DialogTitle != "") dlgTitle = DialogTitle;
            // Button1, which is Yes, is the default button, so pressing Enter confirms.
            return SDMessageBox.Show(ExMessagePs(iQstNoPs, vParam1, vParam2), dlgTitle, msgbuttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }
        #endregion

        #endregion
    }
}
