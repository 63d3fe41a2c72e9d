/*
 * Manages file attachments for a document archive, which are records in a FileAttachments table
 * that point to files on disk. A file can be linked to a source record either where it lies or as
 * a copy under the application's Files folder. Editing uses a lock workflow: the stored file is
 * copied into Files\LockFiles under a new GUID name, and that GUID and the user are written to the
 * attachment record. Releasing copies the working file back. Viewing makes an unrecorded GUID copy
 * in the same lock folder, and the cleanup routine later deletes lock-folder files whose base name
 * matches no LockID in the database. The SQL builders split the pipe-separated SourceId into id
 * columns for SQL Server or MySQL. Most failures are caught and shown through
 * clsSettings.ExHandler instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace FENTEVO
{
    public partial class DMSFunctions
    {
        public static System.Drawing.Color DMSLockedColor = System.Drawing.Color.FromArgb(255, 166, 166);
        public static System.Drawing.Color DMSEditColor = System.Drawing.Color.FromArgb(255, 224, 189);

        /// <summary>
        /// Datei im externen Archiv anlegen
        /// </summary>
        /// <param name="clsSettings"></param>
        /// <param name="sID"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public static FileInfo CreateDocFolderAndCopyFile(DMSAppSettings clsSettings, string sBaseDirectory, string sID, string sPath)
        {
            // Stays null when the folder cannot be created or an exception occurs, so callers must
            // check for null before use, as LinkExternalFile does.
            FileInfo fi = null;
            try
            {
                string sDir = "";
                // CreateDocFolder returns false on error, and then no copy is attempted and null
                // is returned.
                if (CreateDocFolder(clsSettings, sBaseDirectory, sID, out sDir))
                {
                    // The target keeps the source's name and extension inside the record folder;
                    // e.g. "C:\scan\invoice.pdf" with base "Docs" and ID "5_2_1001" ends up as
                    // invoice.pdf in Files\Docs\5_2_1001\.
                    string sSavedPath = sDir + ZallaFen.Routines.FileName(sPath, false) + "." + ZallaFen.Routines.FileExtension(sPath);
                    // When the target is held open by another process, the copy is skipped and the
                    // file already at that path is returned unchanged.
                    if (!ZallaFen.Routines.IsFileLocked(sSavedPath))
                    {
                        // Overwrite is on, so linking a file with the same name to the same record
                        // replaces the earlier archive copy.
                        File.Copy(sPath, sSavedPath, true);
                        // The copy is a new file, so its creation time is set back to the source's
                        // to keep the original date.
                        File.SetCreationTime(sSavedPath, File.GetCreationTime(sPath));
                    }
                    // The returned path may be the UNC form, depending on the setting checked in
                    // CheckPath_FileAttachment.
                    fi = new FileInfo(CheckPath_FileAttachment(clsSettings, sSavedPath));
                }
            }
            catch (Exception ex)
            {
                // The exception is shown, not rethrown, and the method still returns, possibly
                // with null.
                clsSettings.ExHandler.ShowException(ex);
            }
            return fi;
        }


        /// <summary>
        /// Returns sPath unchanged unless the ini flag Program_UseUNCPathForAttachments is on and
        /// the converted UNC path points to an existing file.
        /// </summary>
        public static string CheckPath_FileAttachment(DMSAppSettings clsSettings, string sPath)
        {
            string sReturn = sPath;
            if (ZallaFen.DataHandler.CBoolean(clsSettings.IniFileHandler.GetValue("Program_UseUNCPathForAttachments", false)))
            {
                string uncPath = ZallaFen.RoutinesWin32.GetUNCPath(sPath);
                // UNC-Path nur übernehmen, wenn vorhandne, um Fehler zu vermeiden
                if (File.Exists(uncPath))
                {
                    sReturn = uncPath;
                }
            }
            return sReturn;
        }


        /// <summary>
        /// Ordner für Archiveintrag anlegen
        /// </summary>
        /// <param name="clsSettings"></param>
        /// <param name="sID"></param>
        /// <returns></returns>
        public static bool CreateDocFolder(DMSAppSettings clsSettings, string sBaseDirectory, string sID, out string sAdressDir)
        {
            bool bReturn = false;
            // Assigned first so the out parameter has a value even when the first directory call
            // throws; on a failure partway it may hold a partly built path while the result is
            // false.
            sAdressDir = "";
            try
            {
                // Files-Verzeichnis
                string filePath = ZallaFen.Routines.AddSlashToPath(DMSAppSettings.AppPath + "Files", true);
                // The three levels are created top-down, which yields
                // Files\<sBaseDirectory>\<sID>\ with a trailing separator so a file name can be
                // appended directly.
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                // Dateigruppen-Verzeichnis
                sAdressDir = ZallaFen.Routines.AddSlashToPath(filePath + sBaseDirectory, true);
                if (!Directory.Exists(sAdressDir))
                {
                    Directory.CreateDirectory(sAdressDir);
                }
                // Originalordner
                sAdressDir = ZallaFen.Routines.AddSlashToPath(sAdressDir + sID, true);
                if (!Directory.Exists(sAdressDir))
                {
                    Directory.CreateDirectory(sAdressDir);
                }
                // Reached only when all three folders exist or were created.
                bReturn = true;
            }
            catch (Exception ex)
            {
                clsSettings.ExHandler.ShowException(ex);
            }
            return bReturn;
        }

        /// <summary>
        /// Verknüpfte Datei anzeigen
        /// </summary>
        /// <param name="clsSettings"></param>
        /// <param name="clsFiles"></param>
        public static void ViewExternalFile(DMSAppSettings clsSettings, ZenlaVik.Tables.FileAttachments clsFiles)
        {
            // The viewer works on a throwaway copy, so the archived file is never opened directly.
            // The copy gets no database row, so a later cleanup treats it as an orphan.
            try
            {
                // Cleanup runs before a new view copy is added so that the lock folder does not
                // grow without bound.
                CheckAndCleanLockDirectory(clsSettings, clsFiles);

                string sGuid = System.Guid.NewGuid().ToString();
                // FileName is tried first, with AlternateFilePath under the same FilePath as the
                // fallback when that file is missing.
                string sSavedPath = ZallaFen.Routines.AddSlashToPath(clsFiles.FilePath.ToString(), true) + clsFiles.FileName.ToString();
                if (!File.Exists(sSavedPath))
                {
                    sSavedPath = ZallaFen.Routines.AddSlashToPath(clsFiles.FilePath.ToString(), true) + clsFiles.AlternateFilePath;
                }
                // When neither path exists, the method does nothing and shows no message.
                if (File.Exists(sSavedPath))
                {
                    string sNewPath = GetLockPath(clsFiles, sGuid);
                    // No overwrite flag is needed, because a fresh GUID name does not collide with
                    // an existing file.
                    File.Copy(sSavedPath, sNewPath);
                    DisplayExternalFile(sNewPath);
                }
            }
            catch (Exception ex)
            {
                clsSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Starts a full cleanup only when there are more than 50 files and more than 1.5 times as
        /// many files as lock rows. E.g. 40 locks give a limit of 60: 61 files trigger it, 60 do
        /// not. With 0 locks, 51 files trigger it.
        /// </summary>
        private static void CheckAndCleanLockDirectory(DMSAppSettings clsSettings, ZenlaVik.Tables.FileAttachments clsFiles)
        {
            System.Data.DataTable dtLockedGuids = clsFiles.UsedLockGuidsTable(ZallaFen.ExHandler.enuExHandling.Log);
            string[] sAllFilesInDir = Directory.GetFiles(GetLockDir());
            int iLockedCount = dtLockedGuids.Rows.Count;
            int iLockDirArtefactCount = sAllFilesInDir.Length;
            //Prüfen, ob 50% mehr Dateien im Verzeichnis sind, als in DB-Tabelle gesperrt!
            if ((iLockDirArtefactCount > 50) && (((double)iLockedCount * 1.5) < iLockDirArtefactCount))
            {
                // Passes on the table and listing it already loaded, so the cleanup does not query
                // or list again.
                CleanLockDirectory(clsSettings, clsFiles, dtLockedGuids, sAllFilesInDir);
            }
        }

        /// <summary>
        /// Forced cleanup with no threshold; the lock table and the directory listing are loaded
        /// inside.
        /// </summary>
        public static void CleanLockDirectory(DMSAppSettings clsSettings, ZenlaVik.Tables.FileAttachments clsFiles)
        {
            CleanLockDirectory(clsSettings, clsFiles, null, null);
        }

        /// <summary>
        /// Deletes each lock-folder file whose name without extension is not a LockID from the
        /// table and that is not locked by another process. Working copies of active edits survive
        /// because they are named after their record's LockID.
        /// </summary>
        public static void CleanLockDirectory(DMSAppSettings clsSettings, ZenlaVik.Tables.FileAttachments clsFiles, System.Data.DataTable dtLockedGuids, string[] sAllFilesInDir)
        {
            try
            {
                string sDir = GetLockDir();

                List<string> lockKeys = null;
                string sKey = "";
                if (dtLockedGuids == null)
                {
                    dtLockedGuids = clsFiles.UsedLockGuidsTable(ZallaFen.ExHandler.enuExHandling.Log);
                }
                if (dtLockedGuids != null)
                {
                    // Collects the distinct LockID values; duplicate rows for the same ID are
                    // added only once.
                    lockKeys = new List<string>();
                    sKey = "";
                    for (int i = 0; i < dtLockedGuids.Rows.Count; i++)
                    {
                        sKey = ZallaFen.DataHandler.CString(dtLockedGuids.Rows[i]["LockID"]);
                        if (!lockKeys.Contains(sKey))
                        {
                            lockKeys.Add(sKey);
                        }
                    }
                }

                string[] sFiles = null;
                // A listing passed in by the caller is used as is, even though it was taken before
                // this call.
                if (sAllFilesInDir == null)
                {
                    sFiles = Directory.GetFiles(sDir);
                }
                else
                {
                    sFiles = sAllFilesInDir;
                }
                ZallaFen.ProgressForm Pf = new ZallaFen.ProgressForm("Bereinige Sperrordner", sFiles.Length);
                for (int i = 0; i < sFiles.Length; i++)
                {
                    // Reduces a path such as "...\LockFiles\<guid>.docx" to "<guid>" so it can be
                    // compared with LockID values.
                    sKey = StripFileName(sFiles[i]);
                    // Files that are still open, such as view copies with a running viewer, are
                    // kept even without a lock row, so a later cleanup can remove them.
                    if (!lockKeys.Contains(sKey) && !ZallaFen.Routines.IsFileLocked(sFiles[i]))
                    {
                        File.Delete(sFiles[i]);
                    }
                    // Advances the progress once for each file, whether it was deleted or not.
                    Pf.StepAndStatus("Datei " + i.ToString() + " von " + sFiles.Length.ToString());
                }
                Pf.CloseAndDispose();
            }
            catch (Exception ex)
            {
                clsSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Returns the file name without its directory and last extension; e.g. "C:\x\a.b.tmp"
        /// gives "a.b", and a name with no dot is returned whole.
        /// </summary>
        private static string StripFileName(string sCompleteFilename)
        {
            string sReturn = sCompleteFilename;
            sReturn = new System.IO.FileInfo(sCompleteFilename).Name;
            int iPos = sReturn.LastIndexOf(".");
            if (iPos >= 0)
            {
                sReturn = sReturn.Substring(0, iPos);
            }
            return sReturn;
        }

        /// <summary>
        /// Verknüpfte Datei bearbeiten
        /// </summary>
        /// <param name="clsSettings"></param>
        /// <param name="clsFiles"></param>
        public static void EditExternalFile(DMSAppSettings clsSettings, ZenlaVik.Tables.FileAttachments clsFiles)
        {
            // Takes one of three paths. If another user holds the lock, the file opens read-only
            // as a view copy. If this user holds it, a dialog either writes the working copy back
            // and releases the lock, or reopens the working copy. If there is no lock, a lock is
            // taken in the database and a new working copy is opened.
            try
            {
                // This new GUID is used only when the record is unlocked; otherwise it is replaced
                // by the stored LockID further down.
                string sGuid = System.Guid.NewGuid().ToString();
                string sSavedPath = ZallaFen.Routines.AddSlashToPath(clsFiles.FilePath.ToString(), true) + clsFiles.FileName.ToString();
                if (!File.Exists(sSavedPath))
                {
                    sSavedPath = ZallaFen.Routines.AddSlashToPath(clsFiles.FilePath.ToString(), true) + clsFiles.AlternateFilePath;
                }
                string sNewPath = GetLockPath(clsFiles, sGuid);
                if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(clsFiles.LockID)))
                {
                    sGuid = ZallaFen.DataHandler.CString(clsFiles.LockID);
                    sNewPath = GetLockPath(clsFiles, sGuid);
                    string sMessage = "Diese Datei ist aktuell durch den Benutzer " + clsSettings.UserFullName + " gesperrt !";
                    // The user ids are compared as strings with an exact, case-sensitive match.
                    if (ZallaFen.DataHandler.CString(clsFiles.LockedUser) != clsSettings.UserId)
                    {
                        sMessage += Environment.NewLine + "Datei wird nur Lesend angezeigt.";
                        clsSettings.DisplayMessage(sMessage);
                        // The lock holder's working copy stays untouched, because ViewExternalFile
                        // makes its own separate GUID copy.
                        ViewExternalFile(clsSettings, clsFiles);
                    }
                    else
                    {
                        sMessage += Environment.NewLine + "Wollen Sie die Sperre nun aufheben ?" + Environment.NewLine + "Ja   --> Datei wird freigegeben und übernommen." + Environment.NewLine + "Nein --> Sperrdatei weiterbearbeiten.";
                        // Yes copies the working file back, deletes it and releases the lock in
                        // the database.
                        if (clsSettings.DisplayDialog(sMessage) == DialogResult.Yes)
                        {
                            // If the working copy has disappeared, the lock is still released and
                            // the archive keeps its last saved state.
                            if (File.Exists(sNewPath))
                            {
                                File.Copy(sNewPath, sSavedPath, true);
                                File.Delete(sNewPath);
                            }
                            FreeAttachment(clsFiles);
                        }
                        else
                        {
                            // The working copy is set hidden again before it is reopened for
                            // further editing.
                            ZallaFen.Routines.FileHidden(sNewPath, true);
                            DisplayExternalFile(sNewPath);
                        }
                    }
                }
                else
                {
                    // The lock is saved to the database before the file is copied. If the copy
                    // then fails, the record stays locked with no working copy, and
                    // FreeExternalFile releases such a lock when it finds no file.
                    clsFiles.Edit();
                    clsFiles.LockID = sGuid;
                    clsFiles.LockedUser = clsSettings.UserId;
                    // IdState is 1 while locked, and FreeAttachment sets it back to 0.
                    clsFiles.IdState = 1;
                    clsFiles.Update();
                    // The working copy keeps the archive file's creation time, and it is hidden
                    // before it is opened.
                    File.Copy(sSavedPath, sNewPath);
                    File.SetCreationTime(sNewPath, File.GetCreationTime(sSavedPath));
                    ZallaFen.Routines.FileHidden(sNewPath, true);
                    DisplayExternalFile(sNewPath);
                }
            }
            catch (Exception ex)
            {
                clsSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Empty LockID and LockedUser make the IsNullOrEmpty checks in EditExternalFile and
        /// FreeExternalFile treat the record as unlocked; the change is saved at once.
        /// </summary>
        private static void FreeAttachment(ZenlaVik.Tables.FileAttachments clsFiles)
        {
            clsFiles.Edit();
            clsFiles.LockID = "";
            clsFiles.LockedUser = "";
            clsFiles.IdState = 0;
            clsFiles.Update();
        }


        /// <summary>
        /// Basis-SQL aus Dokumentenanzeige
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>

        public static string GetSqlObjectBaseSplit(System.Data.IDbConnection con)
        {
            string strSQL = "";
            // Builds the query for tblObjects_Details attachments. When SourceField is 'ID',
            // SourceId is the object id itself and Line is empty. Otherwise IdObject is the part
            // before the first '|' and Line is the part after the last; e.g. "17|3" gives 17 and 3
            // on both servers. Other database types get "".
            switch (ZallaFen.DBConnection.SDDBConnection.GetDatabaseFromConnection(con))
            {
                case ZallaFen.DataHandler.SupportedDatabases.SqlServer:
                case ZallaFen.DataHandler.SupportedDatabases.SqlServerNet:
                    strSQL = "SELECT DISTINCT F.SourceId, CASE WHEN SourceField = 'ID' THEN F.SourceId ELSE SUBSTRING(F.SourceId, 1, CHARINDEX('|', F.SourceId)-1) END AS IdObject," +
                        "CASE WHEN SourceField = 'ID' THEN '' ELSE RIGHT(F.SourceId, CHARINDEX('|', REVERSE(F.SourceId)) - 1) END AS Line " +
                        "FROM tblFileAttachments AS F WHERE ISNULL(F.SourceId,'') <> '' AND " +
                        " F.SourceTable = 'tblObjects_Details' ";
                    break;
                case ZallaFen.DataHandler.SupportedDatabases.MySql:
                case ZallaFen.DataHandler.SupportedDatabases.MySqlConnector:
                    strSQL = "SELECT DISTINCT F.SourceId, CASE WHEN SourceField = 'ID' THEN F.SourceId ELSE SUBSTRING_INDEX(SUBSTRING_INDEX(F.SourceId, '|', 1), '|', -1) END as IdObject, " +
                            "CASE WHEN SourceField = 'ID' THEN '' ELSE SUBSTRING_INDEX(SUBSTRING_INDEX(F.SourceId, '|', 3), '|', -1) END as Line " +
                            "FROM tblFileAttachments AS F WHERE IFNULL(F.SourceId,'') <> '' AND F.SourceTable = 'tblObjects_Details' ";
                    break;
            }
            return strSQL;
        }


        /// <summary>
        /// Splits a three-part SourceId in an order that depends on SourceField. With 'ID' the
        /// order is company|doctype|doc; otherwise it is doc|doctype|company. E.g. "5|2|1001" with
        /// 'ID' gives IdCompany 5, IdDocType 2, IdDoc 1001, and otherwise IdDoc 5 and IdCompany
        /// 1001.
        /// </summary>
        public static string GetSqlBaseSplit(System.Data.IDbConnection con)
        {
            string strSQL = "";
            switch (ZallaFen.DBConnection.SDDBConnection.GetDatabaseFromConnection(con))
            {
                case ZallaFen.DataHandler.SupportedDatabases.SqlServer:
                case ZallaFen.DataHandler.SupportedDatabases.SqlServerNet:
                    // The query ends inside its WHERE clause so that callers can append " AND
                    // ...". Only the SQL Server version selects F.IdAuto, so Q.* has one more
                    // column there.
                    strSQL = "SELECT DISTINCT F.IdAuto, F.SourceId, " +
                        "CASE WHEN SourceField = 'ID' THEN RIGHT(F.SourceId, CHARINDEX('|', REVERSE(F.SourceId)) - 1) ELSE SUBSTRING(F.SourceId, 1, CHARINDEX('|', F.SourceId)-1) END AS IdDoc," +
                        "SUBSTRING(F.SourceId, CHARINDEX('|', F.SourceId) + 1, CHARINDEX('|', F.SourceId, CHARINDEX('|', F.SourceId) + 1) - CHARINDEX('|', F.SourceId) - 1) AS IdDocType," +
                        "CASE WHEN SourceField = 'ID' THEN SUBSTRING(F.SourceId, 1, CHARINDEX('|', F.SourceId)-1) ELSE RIGHT(F.SourceId, CHARINDEX('|', REVERSE(F.SourceId)) - 1) END AS IdCompany " +
                        "FROM tblFileAttachments AS F WHERE ISNULL(F.SourceId,'') <> '' ";
                    break;
                case ZallaFen.DataHandler.SupportedDatabases.MySql:
                case ZallaFen.DataHandler.SupportedDatabases.MySqlConnector:
                    // SUBSTRING_INDEX(...,n) followed by SUBSTRING_INDEX(...,-1) picks the n-th
                    // '|' part, e.g. n=2 on "5|2|1001" gives "2".
                    strSQL = "SELECT DISTINCT F.SourceId, " +
                        "CASE WHEN SourceField = 'ID' THEN SUBSTRING_INDEX(SUBSTRING_INDEX(F.SourceId, '|', 3), '|', -1) ELSE SUBSTRING_INDEX(SUBSTRING_INDEX(F.SourceId, '|', 1), '|', -1) END as IdDoc," +
                        "SUBSTRING_INDEX(SUBSTRING_INDEX(F.SourceId, '|', 2), '|', -1) as IdDocType, " +
                        "CASE WHEN SourceField = 'ID' THEN SUBSTRING_INDEX(SUBSTRING_INDEX(F.SourceId, '|', 1), '|', -1) ELSE SUBSTRING_INDEX(SUBSTRING_INDEX(F.SourceId, '|', 3), '|', -1) END as IdCompany " +
                        "FROM tblFileAttachments AS F WHERE IFNULL(F.SourceId,'') <> '' ";
                    break;
            }
            return strSQL;
        }

        /// <summary>
        /// Dokumenten-Anzeige
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        public static string GetSqlDocsSplit(System.Data.IDbConnection con)
        {
            string strSQL = "";

            // Wraps the base split filtered to tblDocs and converts its text id parts to integers
            // for the join. The inner join drops attachments that have no matching recipient row.
            switch (ZallaFen.DBConnection.SDDBConnection.GetDatabaseFromConnection(con))
            {
                case ZallaFen.DataHandler.SupportedDatabases.SqlServer:
                case ZallaFen.DataHandler.SupportedDatabases.SqlServerNet:
                    strSQL = "SELECT Q.*, R.IdAdress, R.CompanyName1 " +
                    "From (" + DMSFunctions.GetSqlBaseSplit(con) + " AND F.SourceTable = 'tblDocs') AS Q " +
                            "INNER JOIN tblDocs_Recipients AS R " +
                            "ON R.IdDoc = CONVERT(int, Q.IdDoc) AND R.IdDocType = CONVERT(int, Q.IdDocType) AND R.IdCompany = CONVERT(int, Q.IdCompany)";
                    break;
                case ZallaFen.DataHandler.SupportedDatabases.MySql:
                case ZallaFen.DataHandler.SupportedDatabases.MySqlConnector:
                    strSQL = "SELECT Q.*, R.IdAdress, R.CompanyName1 " +
                        "From (" + DMSFunctions.GetSqlBaseSplit(con) + " AND F.SourceTable = 'tblDocs') AS Q " +
                            "INNER JOIN tblDocs_Recipients AS R " +
                            "ON R.IdDoc = CAST(Q.IdDoc as unsigned) AND R.IdDocType = CAST(Q.IdDocType as unsigned) AND R.IdCompany = CAST(Q.IdCompany as unsigned)";
                    break;
            }
            return strSQL;
        }

        public static string GetSqlDocTypesSplit(System.Data.IDbConnection con, string baseTable)
        {
            string strSql = "";
            // Doubles single quotes so that baseTable can sit inside the SQL literal. A null
            // baseTable concatenates as nothing, which filters on SourceTable = ''.
            string sBaseTable = baseTable == null ? null : baseTable.Replace("'", "''");

            switch (ZallaFen.DBConnection.SDDBConnection.GetDatabaseFromConnection(con))
            {
                case ZallaFen.DataHandler.SupportedDatabases.SqlServer:
                case ZallaFen.DataHandler.SupportedDatabases.SqlServerNet:
                    strSql = "SELECT Q.*, T.DocText " +
                        "From (" + DMSFunctions.GetSqlBaseSplit(con) + " AND F.SourceTable = '" + sBaseTable + "') AS Q " +
                            "INNER JOIN tblDocs_Types AS T " +
                             "ON T.ID = CONVERT(int, Q.IdDocType)";
                    break;
                case ZallaFen.DataHandler.SupportedDatabases.MySql:
                case ZallaFen.DataHandler.SupportedDatabases.MySqlConnector:
                    strSql = "SELECT Q.*, T.DocText " +
                        "From (" + DMSFunctions.GetSqlBaseSplit(con) + " AND F.SourceTable = '" + sBaseTable + "') AS Q " +
                            "INNER JOIN tblDocs_Types AS T " +
                             "ON T.ID = CAST(Q.IdDocType as unsigned)";
                    break;
                // Unsupported database types return an empty string.
                default:
                    break;
            }
            return strSql;
        }


        /// <summary>
        /// IdDoc is compared without conversion while the other two parts are converted. The LEFT
        /// JOIN keeps vouchers without an address, and for them the A columns are null.
        /// </summary>
        public static string GetSqlVouchersSplit(System.Data.IDbConnection con)
        {
            string strSQL = "";
            switch (ZallaFen.DBConnection.SDDBConnection.GetDatabaseFromConnection(con))
            {
                case ZallaFen.DataHandler.SupportedDatabases.SqlServer:
                case ZallaFen.DataHandler.SupportedDatabases.SqlServerNet:
                    strSQL = "SELECT Q.*, A.ID, A.CompanyName1 " +
                    "From (" + DMSFunctions.GetSqlBaseSplit(con) + " AND F.SourceTable = 'tblVouchers') AS Q " +
                            "INNER JOIN tblVouchers AS V " +
                            "ON V.IdDoc = Q.IdDoc AND V.IdDocType = CONVERT(int, Q.IdDocType) AND V.IdCompany = CONVERT(int, Q.IdCompany) " +
                            "LEFT JOIN tblAdress AS A " +
                            "ON V.IdAdress = A.ID";
                    break;
                case ZallaFen.DataHandler.SupportedDatabases.MySql:
                case ZallaFen.DataHandler.SupportedDatabases.MySqlConnector:
                    strSQL = "SELECT Q.*," +
                        "A.ID, A.CompanyName1 " +

                        "From (" + DMSFunctions.GetSqlBaseSplit(con) + " AND F.SourceTable = 'tblVouchers') AS Q " +
                            "INNER JOIN tblVouchers AS V " +
                            "ON V.IdDoc = Q.IdDoc AND V.IdDocType = CAST(Q.IdDocType as unsigned) AND V.IdCompany = CAST(Q.IdCompany as unsigned) " +
                            "LEFT JOIN tblAdress AS A " +
                            "ON V.IdAdress = A.ID";
                    break;
            }
            return strSQL;
        }

        /// <summary>
        /// Returns Files\LockFiles under AppPath, creating it on demand; it has no trailing
        /// separator, so callers add one.
        /// </summary>
        private static string GetLockDir()
        {
            string sReturn = ZallaFen.Routines.AddSlashToPath(DMSAppSettings.AppPath, true) + "Files\\LockFiles";
            if (!Directory.Exists(sReturn))
            {
                Directory.CreateDirectory(sReturn);
            }
            return sReturn;
        }

        /// <summary>
        /// The lock file name is the GUID plus the stored file's extension. This lets the opened
        /// file match its usual program and lets StripFileName recover the GUID.
        /// </summary>
        private static string GetLockPath(ZenlaVik.Tables.FileAttachments clsFiles, string sGuid)
        {
            string sReturn = GetLockDir();
            if (!Directory.Exists(sReturn))
            {
                Directory.CreateDirectory(sReturn);
            }
            return ZallaFen.Routines.AddSlashToPath(sReturn, true) + sGuid + "." + ZallaFen.Routines.FileExtension(clsFiles.FileName.ToString());
        }

        /// <summary>
        /// Verknüpfte Datei wieder freigeben
        /// </summary>
        /// <param name="clsSettings"></param>
        /// <param name="clsFiles"></param>
        public static void FreeExternalFile(DMSAppSettings clsSettings, ZenlaVik.Tables.FileAttachments clsFiles, bool bUseOcr)
        {
            // Acts only when the record has a LockID; an unlocked record is left alone with no
            // message. Only the lock holder can release, and any other user just sees the lock
            // message.
            try
            {
                if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(clsFiles.LockID)))
                {
                    string sMessage = "Diese Datei ist aktuell durch den Benutzer " + clsSettings.UserFullName + " gesperrt !";
                    if (ZallaFen.DataHandler.CString(clsFiles.LockedUser) != clsSettings.UserId)
                    {
                        clsSettings.DisplayMessage(sMessage);
                    }
                    else
                    {
                        string sGuid = ZallaFen.DataHandler.CString(clsFiles.LockID);
                        string sSavedPath = ZallaFen.Routines.AddSlashToPath(clsFiles.FilePath.ToString(), true) + clsFiles.FileName.ToString();
                        if (!File.Exists(sSavedPath))
                        {
                            sSavedPath = ZallaFen.Routines.AddSlashToPath(clsFiles.FilePath.ToString(), true) + clsFiles.AlternateFilePath;
                        }
                        string sNewPath = GetLockPath(clsFiles, sGuid);
                        // When the working copy is gone, the lock is released without a dialog.
                        if (!File.Exists(sNewPath))
                        {
                            sMessage = "Die Sperrdatei wurde inzwischen gelöscht !" + Environment.NewLine + "Datei wird freigegeben.";
                            FreeAttachment(clsFiles);
                        }
                        else
                        {
                            sMessage = "Wollen Sie die Sperre nun aufheben und die bearbeitete Datei übernehmen ?" + Environment.NewLine + "Ja   --> Datei wird freigegeben und übernommen." + Environment.NewLine + "Nein --> Sperrdatei verwerfen, Datei freigeben.";
                            // Checks that nothing still has the working copy open, so an active
                            // edit is not copied back or deleted.
                            if (!ZallaFen.Routines.IsFileOpened(sNewPath))
                            {
                                // Yes copies the working file back, deletes it and releases the
                                // lock. No deletes it and releases the lock without copying back.
                                // Cancel leaves both the lock and the file in place.
                                DialogResult dresult = clsSettings.DisplayDialog(sMessage, MessageBoxButtons.YesNoCancel);
                                switch (dresult)
                                {
                                    case DialogResult.Yes:
                                        File.Copy(sNewPath, sSavedPath, true);
                                        File.Delete(sNewPath);
                                        FreeAttachment(clsFiles);
                                        // Text is extracted from the updated archive file and
                                        // stored as "OCRText=..." in Details, in a second edit
                                        // after the lock has been released.
                                        if (bUseOcr)
                                        {
                                            ZallaFen.SDTextAnalyzer clsAn = new ZallaFen.SDTextAnalyzer(sSavedPath, true, false);
                                            if (clsAn.TextFromFile != "")
                                            {
                                                clsFiles.Edit();
                                                clsFiles.Details = "OCRText=" + clsAn.TextFromFile; ;
                                                clsFiles.Update();
                                            }

                                        }
                                        break;
                                    case DialogResult.No:
                                        File.Delete(sNewPath);
                                        FreeAttachment(clsFiles);
                                        break;
                                    case DialogResult.Cancel:
                                        break;
                                }
                            }
                            else
                            {
                                sMessage = "Die Datei ist aktuell noch gesperrt. Bitte schließen Sie alle Anwendungen, die darauf zugreifen !";
                                clsSettings.DisplayMessage(sMessage);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                clsSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Passes empty text, so the text analyzer runs when the ini flag enables it.
        /// </summary>
        public static string LinkExternalFile(DMSAppSettings clsSettings, ZenlaVik.Tables.FileAttachments clsFiles, string sFileName, string sSourceTable, string sSourceField, string sSourceId, string sGroupName)
        {
            return LinkExternalFile(clsSettings, clsFiles, sFileName, sSourceTable, sSourceField, sSourceId, sGroupName, "");
        }

        /// <summary>
        /// Passes the scan's InnerText, so when text analysis is enabled that text is stored and no
        /// analyzer runs.
        /// </summary>
        public static string LinkExternalFile(DMSAppSettings clsSettings, ZenlaVik.Tables.FileAttachments clsFiles, SDScanner.ScanFile sFile, string sSourceTable, string sSourceField, string sSourceId, string sGroupName)
        {
            return LinkExternalFile(clsSettings, clsFiles, sFile.FilePath, sSourceTable, sSourceField, sSourceId, sGroupName, sFile.InnerText);
        }

        /// <summary>
        /// Verknüpfung einer externen Datei anlegen
        /// </summary>
        /// <param name="clsSettings"></param>
        /// <param name="clsFiles"></param>
        /// <param name="sFileName"></param>
        /// <param name="sSourceTable"></param>
        /// <param name="sSourceField"></param>
        /// <param name="sSourceId"></param>
        public static string LinkExternalFile(DMSAppSettings clsSettings, ZenlaVik.Tables.FileAttachments clsFiles, string sFileName, string sSourceTable, string sSourceField, string sSourceId, string sGroupName, string sTextFromFile)
        {
            // Returns the original file name, or the path of the archive copy when the file was
            // copied into the application folder.
            string sReturn = sFileName;
            try
            {
                // UserId is filled in only when it is empty, so an owner set beforehand is kept.
                if (string.IsNullOrEmpty(ZallaFen.DataHandler.CString(clsFiles.UserId)))
                {
                    clsFiles.UserId = clsSettings.UserId;
                }
                // Add starts the new record before its fields are set, and the single Update
                // further down saves them; an exception in between skips that Update.
                clsFiles.Add();
                clsFiles.SourceTable = sSourceTable;
                clsFiles.SourceField = sSourceField;
                clsFiles.SourceId = sSourceId;
                FileInfo fi = new FileInfo(clsSettings.CheckPath_FileAttachment(sFileName));
                // With Program_StoreFilesInAppDirectory off, the record points at the file where
                // it already lies.
                if (!ZallaFen.DataHandler.CBoolean(clsSettings.IniFileHandler.GetValue("Program_StoreFilesInAppDirectory", false)))
                {
                    clsFiles.FilePath = fi.DirectoryName;
                    clsFiles.FileName = fi.Name;
                }
                else
                {
                    // Pipes in SourceId become underscores to form the record folder name, e.g.
                    // "5|2|1001" becomes Files\<sGroupName>\5_2_1001\.
                    FileInfo fiFile = CreateDocFolderAndCopyFile(clsSettings, sGroupName, sSourceId.Replace("|", "_"), fi.FullName);
                    // When the copy fails, FilePath and FileName are not assigned here, and the
                    // original name is returned.
                    if (fiFile != null)
                    {
                        clsFiles.FilePath = fiFile.DirectoryName;
                        clsFiles.FileName = fiFile.Name;
                        sReturn = ZallaFen.Routines.AddSlashToPath(clsFiles.FilePath.ToString(), true) + clsFiles.FileName?.ToString();
                    }
                }
                // Analyzer output gets the "OCRText=" prefix, but text passed in by the caller is
                // stored as it is.
                if (ZallaFen.DataHandler.CBoolean(clsSettings.IniFileHandler.GetValue("FileAttachments_UseTextAnalyzer", false)))
                {
                    if (string.IsNullOrEmpty(sTextFromFile))
                    {
                        ZallaFen.SDTextAnalyzer clsAn = new ZallaFen.SDTextAnalyzer(ZallaFen.Routines.AddSlashToPath(clsFiles.FilePath.ToString(), true) + clsFiles.FileName?.ToString(), true, false);
                        if (clsAn.TextFromFile != "")
                        {
                            clsFiles.Details = "OCRText=" + clsAn.TextFromFile;
                        }
                        if (clsAn.ErrorMessage != "")
                        {
                            // Analyzer errors are shown, but the record is still saved.
                            DisplayMessage("Fehler beim Textimport!" + System.Environment.NewLine + clsAn.ErrorMessage, "Textanalyse");
                        }
                    }
                    else
                    {
                        clsFiles.Details = sTextFromFile;
                    }
                }
                clsFiles.Update();
            }
            catch (Exception ex)
            {
                clsSettings.ExHandler.ShowException(ex);
            }
            return sReturn;
        }

        /// <summary>
        /// Verknüpfte Datei bei Bedarf mit der App anzeigen
        /// </summary>
        /// <param name="sPath"></param>

        public static void DisplayExternalFile(string sPath)
        {
            // Does not wait for the started program to finish.
            DisplayExternalFile(sPath, false);
        }

        /// <summary>
        /// Launches the file through ExecProgram, waiting when bWait is set. For the extensions
        /// exe, bat, vbs and cmd it asks first and then opens the containing folder instead of the
        /// file. Any exception is swallowed silently.
        /// </summary>
        public static void DisplayExternalFile(string sPath, bool bWait)
        {
            string sExt = ZallaFen.Routines.FileExtension(sPath);
            try
            {
                if (sExt == "exe" || sExt == "bat" || sExt == "vbs" || sExt == "cmd")
                {
                    if (DisplayDialog("Aus Sicherheitsgründen dürfen keine Anwendungen ausgeführt werden!" + Environment.NewLine + "Wollen Sie die Datei im Explorer öffnen ?", "Sicherheitsfrage") == DialogResult.Yes)
                    {
                        ZallaFen.RoutinesWin32.ExecProgram(ZallaFen.Routines.FilePath(sPath), "", bWait);
                    }
                }
                else
                {
                    ZallaFen.RoutinesWin32.ExecProgram(sPath, "", bWait);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Yes/No question with the first button as the default.
        /// </summary>
        public static DialogResult DisplayDialog(string sText, string sCaption)
        {
            return ZallaFen.SDMessageBox.Show(sText, sCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Same as the two-argument version, but the caller chooses the buttons, e.g. YesNoCancel.
        /// </summary>
        public static DialogResult DisplayDialog(string sText, string sCaption, MessageBoxButtons mButtons)
        {
            return ZallaFen.SDMessageBox.Show(sText, sCaption, mButtons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Information box with only an OK button; it returns nothing.
        /// </summary>
        public static void DisplayMessage(string msg, string caption)
        {
            ZallaFen.SDMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
