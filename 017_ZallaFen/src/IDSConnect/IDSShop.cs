using System;

namespace ZallaFen.IDSConnect
{
    /// <summary>
    /// Contains shop specific informations
    /// </summary>
    public class IDSShop
    {
        #region Variablen

        /// <summary>
        /// Default port 80 and timeout 25 hold unless the debugging constructor sets them.
        /// </summary>
        private string sUrl = "";
        private string sWebShopUrl = "";
        private int iPort = 80;
        private int iTimeout = 25;
        private string sPathForUpload = "";
        private string sPathForDownload = "";
        private string sShopName = "";

        #endregion

        #region Konstruktoren

        /// <summary>
        /// IDS-Shop with basic informations, make sure to set HookUrl before setting IDS-Handler
        /// </summary>
        /// <param name="idsURL">IDS-Request URL</param>
        public IDSShop(string idsURL)
        {
            sUrl = idsURL;
            sWebShopUrl = (this.sUrl).Replace(@"idspunchout/idsrequest/", "");
            sPathForDownload = @"\Download";
            sPathForUpload = @"\Upload";
        }

        public IDSShop(string idsURL, string webshopUrl)
        {
            sUrl = idsURL;
            sWebShopUrl = webshopUrl;
            sPathForDownload = @"\Download";
            sPathForUpload = @"\Upload";
        }

        public IDSShop(string idsURL, string webshopUrl, string shopName)
        {
            // This overload sets no upload or download paths, so both stay empty rather than
            // "\Download" and "\Upload".
            sUrl = idsURL;
            sShopName = shopName;
            sWebShopUrl = webshopUrl;
        }

        /// <summary>
        /// IDS-Shop for debugging with paths
        /// </summary>
        /// <param name="PathForUpload"></param>
        /// <param name="PathForDownload"></param>
        /// <param name="Port"></param>
        /// <param name="idsURL"></param>
        /// <param name="Timeout"></param>
        public IDSShop(string idsURL, string PathForUpload, string PathForDownload, int Port, int Timeout)
        {
            // Web shop URL and shop name stay empty here, so the posted target field and page
            // heading are blank.
            sUrl = idsURL;
            sPathForDownload = PathForDownload;
            sPathForUpload = PathForUpload;
            iPort = Port;
            iTimeout = Timeout;
        }


        #endregion

        /// <summary>
        /// IDS-Shop-Url
        /// </summary>
        public string IDS_Url
        {
            get { return sUrl; }
        }

        /// <summary>
        /// Webshopurl
        /// </summary>
        public string WebShop_Url
        {
            get { return sWebShopUrl; }
        }

        /// <summary>
        /// Shopname
        /// </summary>
        public string ShopName
        {
            get { return sShopName; }
        }

        /// <summary>
        /// Filesystemspace, where orders are saved
        /// </summary>
        public string PathForUpload
        {
            get { return sPathForUpload; }
        }

        /// <summary>
        /// Filesystem to save and open files
        /// </summary>
        public string PathForDownload
        {
            get { return sPathForDownload; }
        }

        /// <summary>
        /// Port for http-browser window and private webserver
        /// </summary>
        public int Port
        {
            get { return iPort; }
        }

        /// <summary>
        /// Time before timeout
        /// </summary>
        public int Timeout
        {
            get { return iTimeout; }
        }
    }
}
