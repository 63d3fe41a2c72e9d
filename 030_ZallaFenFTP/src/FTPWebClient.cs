/*
 * Performs single FTP operations (delete, rename, upload, download and listing), each through its
 * own FtpWebRequest built by GetRequest from the host, the optional port and a server path with
 * one leading slash removed. The WebClient is only created with credentials and checked for null:
 * each operation runs only while it exists, and Disconnect ends that for the rest of the object's
 * life. Caught errors are appended to a list read through LastError. Every operation rethrows them
 * except ListFiles, which returns null instead.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;

namespace ZallaFen.FTP
{
    public class FTPWebClient
    {
        #region Data
        /// <summary>
        /// Carries no transfers itself and acts only as the connected flag: every operation runs
        /// only while it is non-null, and Disconnect sets it to null.
        /// </summary>
        private WebClient _WebClient;
        private string _Username = "";
        private string _Password = "";
        private string _FtpPath = "";
        /// <summary>
        /// -1 means no port was given. A positive port is added to request URLs; otherwise the URL
        /// default port applies.
        /// </summary>
        private int _Port = -1;
        /// <summary>
        /// DownloadFile puts this directly in front of a bare file name with no separator added, so
        /// any value used here needs its own trailing "/".
        /// </summary>
        private string _currentDirectory = "";

        /// <summary>
        /// Every caught error is appended here and never removed; only the newest one is exposed.
        /// </summary>
        private List<Exception> _lstExceptions = new List<Exception>();
        #endregion Data

        #region Constructors
        /// <summary>
        /// Each constructor stores its settings and then calls InitWebClient, so the object can
        /// issue requests as soon as it is built, and a failure there makes construction throw.
        /// </summary>
        public FTPWebClient(string path, string user, string password)
        {
            _Username = user;
            _Password = password;
            _FtpPath = path;
            InitWebClient();
        }
        /// <summary>
        /// A port of 0 or below behaves like no port at all, because GetRequest only rewrites the
        /// URL for a positive value.
        /// </summary>
        public FTPWebClient(string path, int port, string user, string password)
        {
            _Username = user;
            _Password = password;
            _Port = port;
            _FtpPath = path;
            InitWebClient();
        }

        /// <summary>
        /// Reads only host, user, password and port; HostDefaultPath, the fingerprint and the
        /// protocol play no part in this client.
        /// </summary>
        public FTPWebClient(FtpConnectionParams ftpParams)
        {
            _Username = ftpParams.Username;
            _Password = ftpParams.Password;
            _Port = ftpParams.Port;
            _FtpPath = ftpParams.HostName;
            InitWebClient();
        }
        /// <summary>
        /// Leaves user and password at their initial field values.
        /// </summary>
        public FTPWebClient(string path)
        {
            _FtpPath = path;
            InitWebClient();
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// Newest recorded error, or null when nothing has failed yet; older errors remain in the
        /// list but are not reachable from outside.
        /// </summary>
        public Exception LastError
        {
            get
            {
                return _lstExceptions.Count > 0 ? _lstExceptions[_lstExceptions.Count - 1] : null;
            }
        }

        #endregion Properties

        #region Connection
        /// <summary>
        /// Creates the WebClient that serves as the connected flag and hands it credentials; a
        /// failure is recorded and rethrown, so the calling constructor fails too.
        /// </summary>
        private bool InitWebClient()
        {
            bool ret = false;
            try
            {
                _WebClient = new WebClient();
                _WebClient.Credentials = GetCredentials();
                ret = true;
            }
            catch (Exception ex)
            {
                _lstExceptions.Add((ex));
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Builds a fresh NetworkCredential on each call, and each request receives its own
        /// instance.
        /// </summary>
        private NetworkCredential GetCredentials()
        {
            return new NetworkCredential(_Username, _Password);
        }

        /// <summary>
        /// After this, DeleteFile, RenameFile, UploadFile and DownloadFile return false without
        /// sending anything and ListFiles returns an empty list; no public method recreates the
        /// client, so a new instance is needed. A second call does nothing.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (_WebClient != null)
                {
                    _WebClient.Dispose();
                    _WebClient = null;
                }
            }
            catch (Exception ex)
            {
                _lstExceptions.Add((ex));
                throw ex;
            }
        }
        #endregion Connection

        #region File Handling
        /// <summary>
        /// Returns true only when the server answers FileActionOK; error replies make GetResponse
        /// throw, and that error is recorded and rethrown.
        /// </summary>
        public bool DeleteFile(string file)
        {
            bool ret = false;
            try
            {

                if (_WebClient != null)
                {
                    FtpWebRequest reqFTP;
                    reqFTP = GetRequest("ftp://" + this._FtpPath + "/" + CorrectServerPath(file));
                    reqFTP.Method = WebRequestMethods.Ftp.DeleteFile;
                    reqFTP.Credentials = GetCredentials();
                    using (FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse())
                    {
                        ret = response.StatusCode == FtpStatusCode.FileActionOK;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = false;
                _lstExceptions.Add((ex));
                throw ex;
            }


            return ret;
        }

        /// <summary>
        /// The old path goes into the request URL and the new one into RenameTo; success again
        /// means a FileActionOK reply.
        /// </summary>
        public bool RenameFile(string oldPath, string newPath)
        {
            bool ret = false;
            try
            {

                if (_WebClient != null)
                {
                    FtpWebRequest reqFTP;
                    reqFTP = GetRequest("ftp://" + this._FtpPath + "/" + CorrectServerPath(oldPath));
                    reqFTP.Method = WebRequestMethods.Ftp.Rename;
                    reqFTP.Credentials = GetCredentials();
                    // RenameTo always gets exactly one leading slash: "dir/b.txt" and "/dir/b.txt"
                    // both become "/dir/b.txt".
                    reqFTP.RenameTo = "/" + CorrectServerPath(newPath);
                    using (FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse())
                    {
                        ret = response.StatusCode == FtpStatusCode.FileActionOK;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = false;
                _lstExceptions.Add((ex));
                throw ex;
            }
            return ret;
        }
        /// <summary>
        /// Streams the local file into an upload request for serverfilePath and returns true once
        /// the request stream is closed without error.
        /// </summary>
        public bool UploadFile(string localfilePath, string serverfilePath = "", bool overwrite = false)
        {
            bool ret = false;
            try
            {
                string serviceFileName = serverfilePath;
                string serviceTempFileName = Path.GetFileName(serviceFileName) + ".tmp";

                // A relative local path is resolved against the process's current directory.
                localfilePath = Path.GetFullPath(localfilePath);

                if (_WebClient != null)
                {
                    // Get the object used to communicate with the server.
                    FtpWebRequest request = GetRequest("ftp://" + this._FtpPath + "/" + CorrectServerPath(serverfilePath));
                    request.Method = WebRequestMethods.Ftp.UploadFile;
                    request.Credentials = GetCredentials();

                    // Copy the contents of the file to the request stream.
                    using (Stream fileStream = File.OpenRead(localfilePath))
                    {
                        using (var requestStream = request.GetRequestStream())
                        {
                            // Each pass writes only the bytes actually read, so a 25 KB file goes
                            // out as 10, 10 and 5 KB, and a Read result of 0 ends the loop.
                            byte[] bytes = new byte[10 * 1024];
                            int used;
                            while ((used = fileStream.Read(bytes, 0, bytes.Length)) > 0)
                            {
                                requestStream.Write(bytes, 0, used);
                            }

                        }
                    }
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                _lstExceptions.Add((ex));
                throw ex;
            }
            return ret;
        }

        private string GetDirectoryFromPath(string file)
        {
            return Path.GetDirectoryName(file);
        }

        /// <summary>
        /// Removes one leading slash only: "/a" gives "a" and "//a" gives "/a"; null and empty
        /// strings come back unchanged.
        /// </summary>
        private string CorrectServerPath(string serverPath)
        {
            string ret = serverPath;
            if (!string.IsNullOrEmpty(ret))
                if (ret.StartsWith("/"))
                    ret = ret.Substring(1);
            return ret;
        }

        /// <summary>
        /// True only for a non-empty filePath that equals _currentDirectory with one leading slash
        /// removed, compared case-sensitively.
        /// </summary>
        private bool CheckCorrectDirectory(string filePath)
        {
            bool ret = false;
            if (!string.IsNullOrEmpty(filePath))
                if (CorrectServerPath(this._currentDirectory) == filePath)
                    ret = true;
            return ret;
        }

        private FtpWebRequest GetRequest(string fullPath, bool usePassive = true)
        {
            if (_Port > 0)
            {
                UriBuilder builder = new UriBuilder(fullPath);
                builder.Port = _Port;
                fullPath = builder.Uri.AbsoluteUri;
            }
            FtpWebRequest reqFTP = (FtpWebRequest)FtpWebRequest.Create(fullPath);
            reqFTP.UseBinary = true;
            reqFTP.UsePassive = usePassive;
            reqFTP.KeepAlive = true;
            return reqFTP;
        }
        /// <param name="pathRemoteFile"></param>
        /// <param name="pathLocalFile"></param>
        public bool DownloadFile(string pathRemoteFile, string pathLocalFile, bool overwrite = false)
        {

            // Works out the remote and local names first, then copies the response body straight
            // into the local file and returns true; every error is recorded and rethrown.
            bool ret = false;
            try
            {
                // first i check if the remote file only exists as filename without path.
                string fName = Path.GetFileName(pathRemoteFile);
                // A remote path that ends in a separator has no file name and is rejected before
                // any request is sent.
                if (fName == "")
                    throw new System.ArgumentException("Index is out of range: ", fName);
                // A bare name such as "a.txt" is requested as _currentDirectory followed directly
                // by that name.
                if (fName == pathRemoteFile)
                    pathRemoteFile = this._currentDirectory + fName;
                // second ... i want to smooth the call for local path.
                if (Path.GetFileName(pathLocalFile) == "")
                {
                    // An empty local path, or one ending in a separator, keeps the remote file
                    // name and uses that folder if it exists, otherwise the desktop; local
                    // "C:\in\" and remote "x/a.txt" give "C:\in\a.txt".
                    string pathDesktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    if (Directory.Exists(pathLocalFile))
                        pathDesktop = pathLocalFile;
                    pathLocalFile = Path.Combine(pathDesktop, fName);
                }
                string serviceTempFileName = pathLocalFile + ".tmp";

                if (_WebClient != null)
                {
                    // Get the object used to communicate with the server.
                    FtpWebRequest request = GetRequest("ftp://" + this._FtpPath + "/" + CorrectServerPath(pathRemoteFile));
                    request.Method = WebRequestMethods.Ftp.DownloadFile;
                    request.Credentials = GetCredentials();

                    using (FtpWebResponse responseFileDownload = (FtpWebResponse)request.GetResponse())
                    {
                        Stream responseStream = responseFileDownload.GetResponseStream();
                        // Without overwrite an existing local file is kept: CreateNew throws, and
                        // the error is recorded and rethrown below.
                        using (Stream fileStream = new FileStream(pathLocalFile, overwrite ? FileMode.Create : FileMode.CreateNew))
                        {
                            // Copies until the server closes the data stream.
                            responseStream.CopyTo(fileStream);
                        }
                        responseStream.Close();
                    }
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                _lstExceptions.Add(ex);
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Sends a name-list request and splits the reply on CR and LF, so "a.txt\r\nb.txt\r\n"
        /// gives "a.txt" and "b.txt", and the empty pieces between the two characters are dropped.
        /// Unlike the other operations, an error is recorded and null is returned, so callers must
        /// check for null.
        /// </summary>
        public List<string> ListFiles(string remoteDirectory)
        {
            List<string> ret = new List<string>();
            try
            {
                if (_WebClient != null)
                {
                    
                    FtpWebRequest request = GetRequest("ftp://" + this._FtpPath + "/" + CorrectServerPath(remoteDirectory));
                    request.Method = WebRequestMethods.Ftp.ListDirectory;
                    request.Credentials = GetCredentials();

                    using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                    {
                        Stream responseStream = response.GetResponseStream();
                        StreamReader reader = new StreamReader(responseStream);
                        string names = reader.ReadToEnd();
                        responseStream.Close();
                        reader.Close();
                        foreach (string s in names.Split("\r\n".ToCharArray()))
                        {
                            // Skips every name ending in ".", which removes "." and ".." as well
                            // as any ordinary name that ends in a dot.
                            if (!s.EndsWith(".") && !String.IsNullOrEmpty(s))
                                ret.Add(s);
                        }
                        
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
        #endregion File Handling
    }
}
