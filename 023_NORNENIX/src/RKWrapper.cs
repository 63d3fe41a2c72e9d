using System;
using System.Security.Cryptography.X509Certificates;

namespace NORNENIX
{
    /// <summary>
    /// Access to an A-Trust card through the first PC/SC reader that holds one: its certificate
    /// and ES256 signatures. The methods return 0 on success and an error code otherwise.
    /// </summary>
    public class RKWrapper
    {
        public const int ERR_NO_READER = 1;
        public const int ERR_NO_CARD = 2;
        public const int ERR_SIGN = 3;

        private readonly APDUMaster mAPDU = new APDUMaster();
        private string msReader;

        /// <summary>
        /// readerList holds the reader names separated by ';'. cert is the card's certificate;
        /// chainCert is not read from the card and stays null.
        /// </summary>
        public int GetInfo(out string readerList, out X509Certificate cert, out X509Certificate chainCert)
        {
            cert = null;
            chainCert = null;
            readerList = "";
            if (!mAPDU.GetReaders(out string[] readers) || readers == null || readers.Length == 0)
            {
                return ERR_NO_READER;
            }
            readerList = string.Join(";", readers);
            foreach (string reader in readers)
            {
                try
                {
                    byte[] data = mAPDU.GetCertAT53(reader);
                    if (data == null || data.Length == 0) continue;
                    cert = new X509Certificate2(data);
                    msReader = reader;
                    return 0;
                }
                catch (Exception)
                {
                }
            }
            return ERR_NO_CARD;
        }

        /// <summary>
        /// Signs the SHA-256 hash of data on the card found by GetInfo (looked up first if needed).
        /// </summary>
        public int Sign(byte[] data, out byte[] signature)
        {
            signature = null;
            if (msReader == null)
            {
                int ret = GetInfo(out string readers, out X509Certificate cert, out X509Certificate chain);
                if (ret != 0) return ret;
            }
            if (!mAPDU.Connect(msReader)) return ERR_NO_CARD;
            try
            {
                return mAPDU.Sign(data, out signature) && signature != null ? 0 : ERR_SIGN;
            }
            finally
            {
                mAPDU.Disconnect();
            }
        }
    }
}
