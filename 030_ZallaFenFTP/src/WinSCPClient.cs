/*
 * Wraps a WinSCP Session to list, check, upload, download, rename and delete remote files. Nothing
 * connects on construction: InitClient has to be called first, and it builds SessionOptions from
 * the stored settings unless Options has been set. Every transfer or file call skips the server
 * while session is null. Setting Protocol or Options closes the session and reopens it only if it
 * was open. File operations record errors for LastError and return false or null, while InitClient
 * rethrows.
 */
using System;
using System.Collections.Generic;
using WinSCP;

namespace ZallaFen.FTP
{
    /// <summary>
    /// Member order matters, because the constructor and the Protocol property cast this to and
    /// from WinSCP.Protocol by numeric value.
    /// </summary>
    public enum ConnectionProtocol
    {
        Sftp, Scp, Ftp, Webdav, S3
    }
    public class WinSCPClient
    {
        #region Data
        /// <summary>
        /// Stays null until InitClient fills it from GetDefaultOptions, so the stored settings are
        /// read at that moment; ResetOptions clears it to force a rebuild.
        /// </summary>
        private SessionOptions options;
        private Session session;

        private string _Username = "";
        private string _Password = "";
        private string _FtpPath = "";
        /// <summary>
        /// For FTP a non-empty value switches on explicit TLS with this certificate fingerprint,
        /// for SFTP it is the SSH host key fingerprint, and other protocols ignore it.
        /// </summary>
        private string _TLSFingerprint = "";
        /// <summary>
        /// -1 means no port was given; the protocol's default port is then used.
        /// </summary>
        private int _Port = -1;
        WinSCP.Protocol protocol = WinSCP.Protocol.Ftp;

        private List<Exception> _lstExceptions = new List<Exception>();
        #endregion Data

        #region Constructors
        /// <summary>
        /// These first two constructors keep the FTP protocol and no fingerprint, so the default
        /// options describe plain FTP.
        /// </summary>
        public WinSCPClient(string path, string user, string password)
        {
            _Username = user;
            _Password = password;
            _FtpPath = path;
        }
        public WinSCPClient(string path, int port, string user, string password)
        {
            _Username = user;
            _Password = password;
            _Port = port;
            _FtpPath = path;
        }
        /// <summary>
        /// Also takes the fingerprint and protocol; HostDefaultPath is not read.
        /// </summary>
        public WinSCPClient(FtpConnectionParams ftpParams)
        {
            this._Username = ftpParams.Username;
            this._Password = ftpParams.Password;
            this._Port = ftpParams.Port;
            this._FtpPath = ftpParams.HostName;
            this._TLSFingerprint = ftpParams.TLSCertificateFingerPrint;
            this.protocol = (WinSCP.Protocol)ftpParams.Protocol;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Setting this drops the cached options so they are rebuilt for the new protocol, which
        /// also discards options set by hand. An open FTP session switched to Sftp is closed and
        /// reopened over SFTP with the same host, port and user.
        /// </summary>
        public ConnectionProtocol Protocol
        {
            get { return (ConnectionProtocol)this.protocol; }
            set 
            {
                this.protocol = (WinSCP.Protocol)value;
                ResetOptions();
                Reconnect();
            }
        }
        /// <summary>
        /// A value set here is used as given by InitClient; null makes the next InitClient build
        /// default options again.
        /// </summary>
        public SessionOptions Options
        {
            get { return this.options; } 
            set
            { 
                this.options = value;
                Reconnect();
            }
        }
        public Exception LastError
        {
            get { 
                return _lstExceptions.Count > 0 ? _lstExceptions[_lstExceptions.Count - 1] : null; 
            }
        }

        /// <summary>
        /// False when no session exists or when the last InitClient failed to open it.
        /// </summary>
        public bool IsConnected
        {
            get 
            { 
                bool ret = false;

                if(this.session != null)
                    ret = this.session.Opened;

                return ret; 
            }
        }

        #endregion Properties



        #region Connection

        /// <summary>
        /// The underlying session is null before InitClient and after Disconnect.
        /// </summary>
        public Session Session
        {
            get { return this.session; }
        }

        /// <summary>
        /// Creates a new Session on every call without closing an earlier one, so call Disconnect
        /// first when already connected, as Reconnect does. Returns true when the session ends up
        /// open. After a failure the error is recorded and rethrown, and session is left assigned
        /// but not open.
        /// </summary>
        public bool InitClient()
        {
            bool ret = false;
            try
            {
                this.session = new Session();

                if(this.options == null) this.options = GetDefaultOptions();

                // Connect
                this.session.Open(this.options);

                if (this.session.Opened) ret = true;
            }
            catch (Exception ex)
            {
                _lstExceptions.Add((ex));
                throw ex;
            }
            return ret;
        }


        /// <summary>
        /// Notes whether the session was open before Disconnect discards it, so an absent or closed
        /// session stays closed.
        /// </summary>
        private void Reconnect()
        {
            bool connect = false;

            if(this.session != null) connect = this.session.Opened;
            Disconnect();
            if(connect) InitClient();
        }

        /// <summary>
        /// A port of -1 becomes 0 here. The fingerprint is applied per protocol in the switch
        /// below.
        /// </summary>
        private SessionOptions GetDefaultOptions()
        {
            SessionOptions ret = new SessionOptions
            {
                HostName = this._FtpPath,
                PortNumber = this._Port < 0 ? 0 : this._Port,
                UserName = this._Username,
                Password = this._Password,
                Protocol = this.protocol
            };
            switch (ret.Protocol)
            {
                case WinSCP.Protocol.Ftp:
                    if (!string.IsNullOrEmpty(_TLSFingerprint))
                    {
                        ret.FtpSecure = FtpSecure.Explicit;
                        ret.TlsHostCertificateFingerprint = this._TLSFingerprint;
                    }
                    break;
                case WinSCP.Protocol.Sftp:
                    if (!string.IsNullOrEmpty(_TLSFingerprint))
                        ret.SshHostKeyFingerprint = this._TLSFingerprint;
                    break;
                case WinSCP.Protocol.Webdav:
                    break;
                case WinSCP.Protocol.S3:
                    break;
                default:
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Only clears the cached options; an open session keeps its old settings until the next
        /// InitClient.
        /// </summary>
        public void ResetOptions()
        {
            this.options = null;
        }

        /// <summary>
        /// Errors are recorded but not rethrown, so callers such as Reconnect carry on after a
        /// failed close.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (session != null)
                {
                    if (session.Opened) session.Close();
                    session.Dispose();
                    session = null;
                }
            }
            catch (Exception ex)
            {
                _lstExceptions.Add((ex));
            }
        }
        #endregion Connection

        #region File Handling

        /// <summary>
        /// Returns false both for a missing file and for a failed check; the failure is recorded.
        /// </summary>
        public bool FileExists(string file)
        {

            bool ret = false;
            try
            {
                if(session != null)
                    if (session.FileExists(file)) ret = true;
 
            }
            catch (Exception ex)
            {

                _lstExceptions.Add((ex));

            }

            return ret;
        }

        /// <summary>
        /// Checks for the file first, so a missing file returns false without recording an error;
        /// true means RemoveFile returned without throwing.
        /// </summary>
        public bool DeleteFile(string file)
        {
            bool ret = false;
            try
            {
                if (session != null)
                {
                    if (session.FileExists(file))
                    {
                        session.RemoveFile(file);
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {


                _lstExceptions.Add((ex));

            }

            return ret;
        }

        /// <summary>
        /// Same pattern as DeleteFile, using MoveFile, which also moves the file into another
        /// folder when newPath names one.
        /// </summary>
        public bool RenameFile(string oldPath, string newPath)
        {

            bool ret = false;
            try
            {
                if (session != null)
                {
                    if (session.FileExists(oldPath))
                    {
                        session.MoveFile(oldPath, newPath);
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {

                _lstExceptions.Add((ex));

            }

            return ret;
        }
        /// <summary>
        /// cls ftpClient upload interface ...
        /// </summary>
        /// <param name="localfilePath">localfilePath</param>
        /// <param name="serverfilePath">serverfilePath</param>
        /// <param name="overwrite">overwrite</param>
        public bool UploadFile(string localfilePath, string serverfilePath, bool overwrite = false)
        {
            // Uploads under a temporary name and then moves it into place. When serverfilePath
            // already exists, the upload gets a new timestamped name instead of replacing the
            // file. Returns true after the move; errors are recorded and give false.
            bool ret = false;
            try
            {
                
                string fileName = System.IO.Path.GetFileName(serverfilePath);
                // The upload goes to "dir/name.tmp" first, so a partly written file never carries
                // the final name.
                string serviceTempFileName = serverfilePath + ".tmp";

                // A relative local path is resolved against the process's current directory.
                localfilePath = System.IO.Path.GetFullPath(localfilePath);

                // The third PutFiles argument is true, so a successful upload also removes the
                // local source file.
                if (session != null)
                    if (session.PutFiles(localfilePath, serviceTempFileName
                            , true, GetDefaultTransferOptions(overwrite)).IsSuccess)
                    {
                        // if file exists we will 
                        if (!session.FileExists(serverfilePath))
                        {
                            session.MoveFile(serviceTempFileName, serverfilePath);
                        } else
                        {
                            // The new name is the local file name with "." + sExt replaced by "_"
                            // year "_" month "_" day "_" hhmmss "_" a random 1 to 99 and then "."
                            // + sExt, using a 24-hour clock and two-digit fields.
                            string sExt = Routines.FileExtension(serverfilePath);
                            DateTime timestamp = DateTime.Now;
                            Random rnd = new Random();

                            string additionalString = "_" + timestamp.Year.ToString() + "_" + timestamp.Month.ToString("00") + "_" + timestamp.Day.ToString("00") 
                                                        + "_" + timestamp.Hour.ToString("00") + timestamp.Minute.ToString("00") + timestamp.Second.ToString("00") 
                                                        + "_" + rnd.Next(1, 100).ToString() + "." + sExt;
                            string serverAbsPathExtra = localfilePath.Replace("." + sExt, additionalString);
                            // The server folder is everything in serverfilePath before its file
                            // name, so "in/rep.csv" keeps "in/" in front of the new name.
                            serverAbsPathExtra = serverfilePath.Substring(0, serverfilePath.Length - fileName.Length) +  System.IO.Path.GetFileName(serverAbsPathExtra);
                            session.MoveFile(serviceTempFileName, serverAbsPathExtra);
                        }
                        ret = true;
                    }
            }
            catch (Exception ex)
            {
                _lstExceptions.Add((ex));
            }
            return ret;
        }

        /// <summary>
        /// Without overwrite, Resume continues a partial target instead of replacing it; both modes
        /// transfer in binary.
        /// </summary>
        private TransferOptions GetDefaultTransferOptions(bool overwrite)
        {
            return new TransferOptions
            {
                OverwriteMode = overwrite ? OverwriteMode.Overwrite : OverwriteMode.Resume,
                TransferMode = TransferMode.Binary
            };
        }
        /// <summary>
        /// cls ftpClient DownloadFile interface ...
        /// </summary>
        /// <param name="pathRemoteFile">pathRemoteFile</param>
        /// <param name="pathLocalFile">pathLocalFile</param>
        public bool DownloadFile(string pathRemoteFile, string pathLocalFile, bool overwrite = false, bool deleteRemote = true)
        {
            // Downloads to pathLocalFile + ".tmp", then moves that file to the final local name
            // and, by default, removes the remote file, which makes this a move rather than a
            // copy. A local path without a file name takes the remote name in that folder, or on
            // the desktop.
            bool ret = false;
            try
            {
                // first i check if the remote file only exists as filename without path.
                string fName = System.IO.Path.GetFileName(pathRemoteFile);
                if (fName == "")
                    throw new System.ArgumentException("Index is out of range: ", fName);
                // second ... i want to smooth the call for local path.
                if (System.IO.Path.GetFileName(pathLocalFile) == "")
                {
                    string pathDesktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    if (System.IO.Directory.Exists(pathLocalFile))
                        pathDesktop = pathLocalFile;
                    pathLocalFile = System.IO.Path.Combine(pathDesktop, fName);
                }
                string serviceTempFileName = pathLocalFile + ".tmp";
                if (session != null)
                {
                    // The third GetFiles argument is false, so the remote file is not removed
                    // during the transfer and is deleted only after the local file is in place.
                    if (session.GetFiles(pathRemoteFile, serviceTempFileName, false
                            , GetDefaultTransferOptions(overwrite)).IsSuccess)
                    {
                        // Without overwrite, File.Move throws if the target exists. The error is
                        // only recorded and false is returned, and the remote file is kept.
                        if (overwrite)
                            System.IO.File.Delete(pathLocalFile);
                        System.IO.File.Move(serviceTempFileName, pathLocalFile);
                        if (deleteRemote)
                            session.RemoveFile(pathRemoteFile);
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                _lstExceptions.Add((ex));
            }
            return ret;
        }

        /// <summary>
        /// An empty or null directory lists "/". Returns the full remote paths of non-directory
        /// entries, null on error, and an empty list without a session.
        /// </summary>
        public List<string> ListFiles(string remoteDirectory)
        {
            List<string> ret = new List<string>();
            try
            {
                if (session != null)
                {
                    RemoteDirectoryInfo directoryInfo = null;
                    if (string.IsNullOrEmpty(remoteDirectory))
                        directoryInfo = session.ListDirectory("/");
                    else
                        directoryInfo = session.ListDirectory(remoteDirectory);

                    foreach (RemoteFileInfo fileInfo in directoryInfo.Files)
                    {
                        if(!fileInfo.IsDirectory) ret.Add(fileInfo.FullName);
                    }
                }
            }
            catch (Exception ex)
            {
                _lstExceptions.Add((ex));
                return null;
            }
            return ret;
        }

        /// <summary>
        /// Builds one ParamString per entry with Path, Size, IsDirectory and IsFile, the flags
        /// stored as "True" or "False". With filesOnly, directories are left out; otherwise every
        /// listed entry is returned. Errors give null.
        /// </summary>
        public List<ParamString> ListFilesDetails(string remoteDirectory, bool filesOnly = true)
        {
            List<ParamString> ret = new List<ParamString>();
            try
            {
                if (session != null)
                {
                    RemoteDirectoryInfo directoryInfo = null;
                    if (string.IsNullOrEmpty(remoteDirectory))
                        directoryInfo = session.ListDirectory("/");
                    else
                        directoryInfo = session.ListDirectory(remoteDirectory);

                    foreach (RemoteFileInfo fileInfo in directoryInfo.Files)
                    {
                        ParamString p = new ParamString("");
                        p.SetValue("Path", fileInfo.FullName);
                        p.SetValue("Size", fileInfo.Length);
                        p.SetValue("IsDirectory", fileInfo.IsDirectory.ToString());
                        p.SetValue("IsFile", (!fileInfo.IsDirectory).ToString());
                        if (filesOnly)
                        {
                            if (!fileInfo.IsDirectory)
                                ret.Add(p);
                        }
                        else
                            ret.Add(p);

                    }
                }
            }
            catch (Exception ex)
            {
                _lstExceptions.Add((ex));
                return null;
            }
            return ret;
        }

        #endregion
    }
}
