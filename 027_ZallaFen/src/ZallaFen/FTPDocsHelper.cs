/*
 * Lists and downloads files from a remote server through one WinSCPClient that the constructor
 * creates and connects. The constructor, AllFiles and GetFile catch every exception into LastError
 * instead of throwing. Callers therefore see IsConnected false, an empty list or a false result,
 * and then read LastError. Remote names are resolved against HostDefaultPath by RemotePath.
 * TomraHelper uses the same download path but never deletes the remote file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZallaFen.FTP;

namespace ZallaFen
{
    // Fetches the documents (e.g. XML invoices) that an FTP/SFTP server holds for import.
    public class FTPDocsHelper
    {
        protected WinSCPClient mClient;
        protected FtpConnectionParams mParams;

        public FTPDocsHelper(FtpConnectionParams ftpParams, string fileExtension = "")
        {
            mParams = ftpParams;
            // A null extension becomes "", which AllFiles reads as no filter.
            FileExtension = fileExtension ?? "";
            try
            {
                mClient = new WinSCPClient(ftpParams);
                IsConnected = mClient.InitClient();
            }
            catch (Exception ex)
            {
                // If WinSCPClient's constructor throws, mClient stays null. Later AllFiles and
                // GetFile calls then fail inside their try blocks, and that error lands in
                // LastError too.
                LastError = ex;
            }
        }

        public bool IsConnected { get; private set; }
        public Exception LastError { get; protected set; }
        public string FileExtension { get; set; }

        public List<string> AllFiles()
        {
            List<string> files = new List<string>();
            try
            {
                foreach (string f in mClient.ListFiles(mParams.HostDefaultPath))
                {
                    // The suffix test ignores case, so ".xml" also keeps "A.XML".
                    if (FileExtension == "" || f.EndsWith(FileExtension, StringComparison.OrdinalIgnoreCase))
                    {
                        files.Add(f);
                    }
                }
            }
            catch (Exception ex)
            {
                LastError = ex;
            }
            return files;
        }

        public bool GetFile(string remoteFile, string localFile, bool overwrite, bool deleteRemote)
        {
            try
            {
                return mClient.DownloadFile(RemotePath(remoteFile), localFile, overwrite, deleteRemote);
            }
            catch (Exception ex)
            {
                LastError = ex;
                return false;
            }
        }

        protected string RemotePath(string file)
        {
            string dir = mParams.HostDefaultPath ?? "";
            // An absolute name or an unset default path passes unchanged; otherwise one slash
            // joins them, e.g. "/in/" and "a.xml" give "/in/a.xml".
            return file.StartsWith("/") || dir == "" ? file : dir.TrimEnd('/') + "/" + file;
        }

        // The file's name with the current time put before its extension (name_yyyyMMdd_HHmmss.ext).
        public static string AddFileTime(string file, string extension)
        {
            string ext = string.IsNullOrEmpty(extension) ? Path.GetExtension(file) : extension;
            // The directory part is dropped. A given extension replaces the file's own and is
            // appended as is, so it needs its leading dot.
            return Path.GetFileNameWithoutExtension(file) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ext;
        }

        public void Disconnect()
        {
            if (mClient != null)
            {
                mClient.Disconnect();
            }
            // The helper is marked disconnected even when no client was ever created.
            IsConnected = false;
        }
    }

    // Reads the return receipts of a Tomra deposit machine from its FTP server.
    public class TomraHelper : FTPDocsHelper
    {
        public TomraHelper(FtpConnectionParams ftpParams) : base(ftpParams)
        {
        }

        public bool GetReferenceFile(string referenceFile, string localFile, bool overwrite)
        {
            return GetFile(referenceFile, localFile, overwrite, false);
        }
    }
}
