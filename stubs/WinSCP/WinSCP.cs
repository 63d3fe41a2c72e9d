// Stand-in for the WinSCP .NET assembly (WinSCPnet, not served by any registry here): only the members that ZallaFen.FTP.WinSCPClient calls.
// The FTP protocol (plain or explicit TLS) works for real through FtpWebRequest; SFTP, SCP, WebDAV and S3 cannot be had here, so Open fails as WinSCP's does when it cannot connect.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace WinSCP
{
    public enum Protocol { Sftp, Scp, Ftp, Webdav, S3 }
    public enum FtpSecure { None, Implicit, Explicit }
    public enum OverwriteMode { Overwrite, Resume, Append }
    public enum TransferMode { Binary, Ascii, Automatic }

    public class SessionOptions
    {
        public string HostName { get; set; }
        public int PortNumber { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public Protocol Protocol { get; set; }
        public FtpSecure FtpSecure { get; set; }
        public string TlsHostCertificateFingerprint { get; set; }
        public string SshHostKeyFingerprint { get; set; }
    }

    public class TransferOptions
    {
        public OverwriteMode OverwriteMode { get; set; }
        public TransferMode TransferMode { get; set; }
    }

    public class SessionRemoteException : Exception
    {
        public SessionRemoteException(string message, Exception inner = null) : base(message, inner) { }
    }

    public class TransferOperationResult
    {
        public bool IsSuccess { get; internal set; }
    }

    public class RemoteFileInfo
    {
        public string FullName { get; internal set; }
        public bool IsDirectory { get; internal set; }
        public long Length { get; internal set; }
    }

    public class RemoteDirectoryInfo
    {
        public List<RemoteFileInfo> Files { get; } = new List<RemoteFileInfo>();
    }

    public class Session : IDisposable
    {
        private SessionOptions mOptions;

        public bool Opened { get; private set; }

        public void Open(SessionOptions options)
        {
            if (Opened)
                throw new InvalidOperationException("Session is already opened");
            if (options.Protocol != Protocol.Ftp)
                throw new SessionRemoteException("Connection failed: protocol " + options.Protocol + " is not available.");
            mOptions = options;
            // A directory listing of the root checks host, port and login, as WinSCP's connect does.
            Request("/", WebRequestMethods.Ftp.ListDirectory).Close();
            Opened = true;
        }

        public void Close()
        {
            Opened = false;
        }

        public void Dispose()
        {
            Close();
        }

        private string Url(string path)
        {
            int port = mOptions.PortNumber > 0 ? mOptions.PortNumber : 21;
            return "ftp://" + mOptions.HostName + ":" + port + "/" + (path ?? "").Replace('\\', '/').TrimStart('/');
        }

        private FtpWebRequest Create(string path, string method)
        {
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create(Url(path));
            req.Method = method;
            req.Credentials = new NetworkCredential(mOptions.UserName ?? "anonymous", mOptions.Password ?? "");
            req.UseBinary = true;
            req.UsePassive = true;
            req.KeepAlive = false;
            // Implicit and Explicit both switch on FtpWebRequest's TLS, which begins with AUTH
            // TLS, so Implicit acts as explicit TLS here, unlike WinSCP.
            // TlsHostCertificateFingerprint is ignored, and .NET's own certificate check applies.
            req.EnableSsl = mOptions.FtpSecure != FtpSecure.None;
            return req;
        }

        private FtpWebResponse Request(string path, string method)
        {
            try
            {
                return (FtpWebResponse)Create(path, method).GetResponse();
            }
            catch (WebException ex)
            {
                throw new SessionRemoteException(ex.Message, ex);
            }
        }

        private void CheckOpened()
        {
            if (!Opened)
                throw new InvalidOperationException("Session is not opened");
        }

        public bool FileExists(string path)
        {
            CheckOpened();
            try
            {
                Request(path, WebRequestMethods.Ftp.GetDateTimestamp).Close();
                return true;
            }
            catch (SessionRemoteException)
            {
                // A directory has no timestamp over FTP: look for it in its parent's listing.
                string dir = path.Replace('\\', '/').TrimEnd('/');
                int i = dir.LastIndexOf('/');
                string name = dir.Substring(i + 1);
                try
                {
                    return ListDirectory(i > 0 ? dir.Substring(0, i) : "/").Files.Exists(f => f.FullName.EndsWith("/" + name));
                }
                catch (SessionRemoteException)
                {
                    return false;
                }
            }
        }

        public void RemoveFile(string path)
        {
            CheckOpened();
            Request(path, WebRequestMethods.Ftp.DeleteFile).Close();
        }

        public void MoveFile(string sourcePath, string targetPath)
        {
            CheckOpened();
            FtpWebRequest req = Create(sourcePath, WebRequestMethods.Ftp.Rename);
            req.RenameTo = "/" + targetPath.Replace('\\', '/').TrimStart('/');
            try
            {
                req.GetResponse().Close();
            }
            catch (WebException ex)
            {
                throw new SessionRemoteException(ex.Message, ex);
            }
        }

        public TransferOperationResult PutFiles(string localPath, string remotePath, bool remove, TransferOptions options)
        {
            CheckOpened();
            // Resume is treated like Overwrite here. A remote path ending in a slash names the
            // target itself rather than a folder to put the file into, as it would in WinSCP.
            FtpWebRequest req = Create(remotePath, options != null && options.OverwriteMode == OverwriteMode.Append ? WebRequestMethods.Ftp.AppendFile : WebRequestMethods.Ftp.UploadFile);
            req.UseBinary = options == null || options.TransferMode != TransferMode.Ascii;
            try
            {
                using (Stream src = File.OpenRead(localPath))
                using (Stream dst = req.GetRequestStream())
                    src.CopyTo(dst);
                req.GetResponse().Close();
            }
            catch (WebException ex)
            {
                // Transfer errors throw here and IsSuccess is always true. WinSCP's PutFiles and
                // GetFiles instead collect failures in the result for Check to raise.
                throw new SessionRemoteException(ex.Message, ex);
            }
            if (remove)
                File.Delete(localPath);
            return new TransferOperationResult { IsSuccess = true };
        }

        public TransferOperationResult GetFiles(string remotePath, string localPath, bool remove, TransferOptions options)
        {
            CheckOpened();
            // The options are ignored here, so downloads are always binary.
            using (FtpWebResponse resp = Request(remotePath, WebRequestMethods.Ftp.DownloadFile))
            using (Stream src = resp.GetResponseStream())
            using (Stream dst = File.Create(localPath))
                src.CopyTo(dst);
            if (remove)
                RemoveFile(remotePath);
            return new TransferOperationResult { IsSuccess = true };
        }

        public RemoteDirectoryInfo ListDirectory(string path)
        {
            CheckOpened();
            RemoteDirectoryInfo info = new RemoteDirectoryInfo();
            string dir = "/" + path.Replace('\\', '/').Trim('/');
            using (FtpWebResponse resp = Request(path, WebRequestMethods.Ftp.ListDirectoryDetails))
            using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Unix listing: "drwxr-xr-x 2 owner group 4096 Jan 01 12:00 name".
                    string[] p = line.Split(new[] { ' ' }, 9, StringSplitOptions.RemoveEmptyEntries);
                    if (p.Length < 9 || p[8] == "." || p[8] == "..")
                        continue;
                    long len;
                    long.TryParse(p[4], out len);
                    info.Files.Add(new RemoteFileInfo { FullName = (dir == "/" ? "" : dir) + "/" + p[8], IsDirectory = p[0].StartsWith("d"), Length = len });
                }
            }
            return info;
        }
    }
}
