/*
 * Holds the settings both clients are built from and saves or loads them as JSON through
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using WinSCP;

namespace ZallaFen.FTP
{
    public class FtpConnectionParams
    {
        public string HostName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int Port { get; set; }
        public string HostDefaultPath { get; set; }

        public string TLSCertificateFingerPrint { get; set; }

        public ConnectionProtocol Protocol { get; set; }
    }
    public static class FtpConnectionHelper
    {
        /// <summary>
        /// Writes the whole object as a single JSON text, replacing any existing file; returns true
        /// on success and rethrows errors.
        /// </summary>
        public static bool SaveToJson(string sFilePath, FtpConnectionParams clsX)
        {
            bool ret = false;
            try
            {
                System.IO.File.WriteAllText(sFilePath, JsonConvert.SerializeObject(clsX));
                ret = true;
            }catch(Exception ex)
            {
                throw ex;
            }
            return ret;
        }
        /// <summary>
        /// A missing file or invalid JSON throws. Properties absent from the JSON keep their
        /// defaults, so a missing Port reads as 0.
        /// </summary>
        public static FtpConnectionParams LoadFromJson(string sFilePath)
        {
            FtpConnectionParams ret = null;
            try
            {
                ret = JsonConvert.DeserializeObject<FtpConnectionParams>(System.IO.File.ReadAllText(sFilePath));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }
    }
}
