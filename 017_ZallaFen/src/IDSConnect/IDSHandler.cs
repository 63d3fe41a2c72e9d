using System;
using System.Windows.Forms;
using System.Net;
using System.Web;
using System.Xml;
using DevExpress.Data;
using System.Drawing;

namespace ZallaFen.IDSConnect
{
    /// <summary>
    /// Main class, to handle IDS-Connect Actions (send or get a shopping cart)
    /// </summary>
    public class IDSHandler
    {

        private IDSShop sShop;
        private IDSUser sUser;
        private IDSOrder sOrder;
        private ExHandler clsExHandler = new ExHandler("IDS Connect");
        /// <summary>
        /// Posted as the version field and handed to each new IDSOrder, so changing it after Order
        /// was first read does not affect that order.
        /// </summary>
        private string sVersion = "1.3";
        private string sWebResponse = "";
        private SDPrivateWebServer sServer;
        /// <summary>
        /// Default hook the shop calls back with the cart; the private web server listens on this
        /// same URL, so both must agree.
        /// </summary>
        private string sHookUrl = "http://localhost:9095/";
        private bool mbAsDialog = false;
        private bool bVerifiedOrder;
        private string sArticleNumber = "";
        private FormWindowState mWindowState = FormWindowState.Maximized;
        private Size mWindowSize = new Size(0,0);
        private IDSAction eActionType = IDSAction.Warenkorb_empfangen;
        private frmBrowser frmX;

        /// <summary>
        /// calls Method 'Request_Completed' when a cart was received
        /// </summary>
        public event EventHandler Request_Completed;

        /// <summary>
        /// Init IDS-Handler
        /// </summary>
        /// <param name="Shop">IDS-Shop Class to handle dynamic urls and ports</param>
        /// <param name="User">IDS-User Class to handle different authentication methods (customernumber etc.)</param>
        public IDSHandler(IDSShop Shop, IDSUser User)
        {
            sShop = Shop;
            sUser = User;
        }


        /// <summary>
        /// Init IDS-Handler overloaded with a HookUrl
        /// </summary>
        /// <param name="Shop">IDS-Shop Class to handle dynamic urls and ports</param>
        /// <param name="User">IDS-User Class to handle different authentication methods (customernumber etc.)</param>
        /// <param name="HookUrl">URL for the Callback from the shop to the private web server</param>
        public IDSHandler(IDSShop Shop, IDSUser User, string HookUrl)
        {
            sShop = Shop;
            sUser = User;
            sHookUrl = HookUrl;
        }


        /// <summary>
        /// Init IDS-Handler overloaded with IDSAction
        /// </summary>
        /// <param name="Shop">IDS-Shop Class to handle dynamic urls and ports</param>
        /// <param name="User">IDS-User Class to handle different authentication methods (customernumber etc.)</param>
        /// <param name="Action">Type of Action (sending cart or getting cart)</param>
        public IDSHandler(IDSShop Shop, IDSUser User, IDSAction Action)
        {
            sShop = Shop;
            sUser = User;
            eActionType = Action;
        }


        /// <summary>
        /// Init IDS-Handler overloaded with IDSAction
        /// </summary>
        /// <param name="Shop">IDS-Shop Class to handle dynamic urls and ports</param>
        /// <param name="User">IDS-User Class to handle different authentication methods (customernumber etc.)</param>
        /// <param name="Action">Type of Action (sending cart or getting cart)</param>
        public IDSHandler(IDSShop Shop, IDSUser User, IDSAction Action, string Articlenumber)
        {
            sShop = Shop;
            sUser = User;
            eActionType = Action;
            sArticleNumber = Articlenumber;
        }

        /// <summary>
        /// IDS-Shop Object
        /// </summary>
        public IDSShop Shop{
            get{
                return sShop;
            }
        }

        /// <summary>
        /// IDS-User Object
        /// </summary>
        public IDSUser User
        {
            get
            {
                return sUser;
            }
        }

        /// <summary>
        /// The Raw-Response which was sent from the shopsystem
        /// </summary>
        public string RawWebResponse
        {
            get { return sWebResponse; }
        }

        /// <summary>
        /// True if Method 'VerifyOrder' in IDSOrderClass was true, if a order is invalid, the class fills new order data, based on the xml document of the order (for debugging reasons)
        /// </summary>
        public bool VerifiedOrder
        {
            get { return bVerifiedOrder; }
        }

        /// <summary>
        /// The IDS-Order Object
        /// </summary>
        public IDSOrder Order
        {
            get
            {
                if (sOrder == null)
                {
                    // Built lazily on first read; when no response has arrived yet this yields an
                    // empty order of the current action type, which is what Warenkorb_Senden
                    // serialises into the form.
                    sOrder = new IDSOrder(eActionType,sVersion);
                    if (!string.IsNullOrEmpty(sWebResponse))
                    {
                        // A response that cannot be parsed leaves Order null, and the next read
                        // retries the parse.
                        if (!sOrder.FillFromResponse(sWebResponse))
                            sOrder = null;
                    }
                    if (sOrder != null)
                    {
                        // An order failing verification is rebuilt from its own XML so the data
                        // can still be inspected; VerifiedOrder records the verification result.
                        bVerifiedOrder = sOrder.VerifyOrder();
                        if (!bVerifiedOrder)
                        {
                            XmlDocument xmlDoc = sOrder.OrderAsXml;
                            if (xmlDoc != null)
                                sOrder.FillFromXmlDocument(xmlDoc);
                        }
                    }
                }
                return sOrder;
            }
            set { sOrder = value; }
        }

        /// <summary>
        /// The ExceptionHandler Object
        /// </summary>
        internal ExHandler ExceptionHandler
        {
            get { return clsExHandler; }
        }

        /// <summary>
        /// Show Browser as Dialog
        /// </summary>
        public bool ShowAsDialog
        {
            get { return mbAsDialog; }
            set { mbAsDialog = value; }
        }

        /// <summary>
        /// Sets the windwow state of the browser
        /// </summary>
        public FormWindowState WindowState
        {
            get { return mWindowState; }
            set { mWindowState = value; }
        }

        /// <summary>
        /// Window Size
        /// </summary>
        public Size WindowSize
        {
            get 
            {
                return mWindowSize;
            }
            set 
            {
                mWindowSize = value;
            }
        }

        /// <summary>
        /// for deeplinks
        /// </summary>
        public string ArticleNumber
        {
            get { return sArticleNumber; }
            set { sArticleNumber = value; }
        }

        /// <summary>
        /// Version: based on 1.3, depends on the current Interface-Version
        /// </summary>
        public string Version
        {
            get { return sVersion; }
            set { sVersion = value; }
        }

        /// <summary>
        /// The url which was set on init, default: http://localhost:9095/
        /// </summary>
        public string HookUrl
        {
            get { return sHookUrl; }
            set { sHookUrl = value; }
        }
        
        /// <summary>
        /// IDS-Action for the private webserver and the HTML page, which is shown
        /// </summary>
        public IDSAction ShopAction
        {
            get { return eActionType; }
            set { eActionType = value; }
        }

        /// <summary>
        /// Raw-Response which was sent from the Shopsystem - same as RawWebResponse, but without a void read-only
        /// </summary>
        internal string WebResponse
        {
            get { return sWebResponse; }
            set { sWebResponse = value; }
        }
        
        /// <summary>
        /// private webserver object
        /// </summary>
        internal SDPrivateWebServer Server
        {
            get { return sServer; }
        }

        /// <summary>
        /// Starts the request (call it after initing IDSHandler)
        /// </summary>
        public void StartRequest()
        {
            try
            {
                // SSL setup and disabling DevExpress's threading check must run before the browser
                // form and server exist, since the callback arrives on another thread.
                RoutinesWin32.PrepareWebClientForSSL();
                CurrencyDataController.DisableThreadingProblemsDetection = true;
                // A deep link only opens the article page and expects no cart back, so no local
                // server is started.
                if(eActionType != IDSAction.ArtikelDeepLink)
                {
                    // The server is reused across repeated calls on the same handler.
                    if (sServer == null)
                        sServer = new SDPrivateWebServer(this, sHookUrl);
                    sServer.StartServer();
                }
                PostRequest();
            }
            catch (Exception clsErr)
            {
                // If starting the server or opening the browser fails, the port is released so a
                // later attempt can bind it again.
                if (sServer != null)
                {
                    sServer.StopServer();
                }
                clsExHandler.ShowException(clsErr);
            }
        }

        private void PostRequest()
        {
            try
            {
                frmX = new frmBrowser(this, GetHtmlRequest());
                frmX.WindowState = mWindowState;
                // A zero size means none was chosen; a size is applied only to a normal window
                // because a maximized one ignores it.
                if (mWindowState == FormWindowState.Normal)
                {
                    if (mWindowSize != new Size(0, 0))
                    {
                        frmX.Size = mWindowSize;
                    }
                }
                // ShowDialog blocks until the browser closes, Show returns at once; the completion
                // event fires in either case.
                if (mbAsDialog)
                    frmX.ShowDialog();
                else
                    frmX.Show();
            }
            catch (Exception clsErr)
            {
                clsExHandler.ShowException(clsErr);
            }
        }

        /// <summary>
        /// raised if order successfully arrived and was parsed to IDSOrder
        /// </summary>
        protected virtual void OnRequest_Completed()
        {
            try
            {
                // The handler is copied first so an unsubscribe from another thread cannot null it
                // between the check and the call.
                EventHandler handler = Request_Completed;
                if (handler != null)
                    handler(this, new EventArgs());
                // Subscribers run before the server stops and the browser closes, so they can
                // still read Order and RawWebResponse.
                if (sServer != null)
                {
                    sServer.StopServer();
                }
                if (frmX != null)
                    frmX.CloseBrowser();
            }
            catch (Exception e)
            {
                clsExHandler.HandleException(e);
            }
        }

        /// <summary>
        /// Entry point for the private web server, which cannot raise the event from outside this
        /// class.
        /// </summary>
        internal void RaiseRequest_Completed()
        {
            OnRequest_Completed();
        }

        /// <summary>
        /// builds htmlpage without visualbasic-scripting
        /// </summary>
        /// <returns></returns>
        private string GetHtmlRequest()
        {
            // The form is posted to the shop's IDS URL; field names are fixed by the interface and
            // must not be renamed, while the labels are only display text.
            string sHTML = "<HTML> " + Environment.NewLine + "<HEAD> ";
            switch (eActionType)
            {
                case IDSAction.Warenkorb_Senden:
                    sHTML += "<TITLE>Request Warenkorb Senden</TITLE>";
                    break;
                case IDSAction.Warenkorb_empfangen:
                    sHTML += "<TITLE>Request Warenkorb Empfangen</TITLE>";
                    break;
                case IDSAction.ArtikelDeepLink:
                    sHTML += "<TITLE>Artikel Deeplink</TITLE>";
                    break;
                default:
                    break;
            }
            sHTML += Environment.NewLine + "</HEAD> " + Environment.NewLine + "<BODY> ";
            sHTML += Environment.NewLine;
            switch (eActionType)
            {
                case IDSAction.Warenkorb_Senden:
                    sHTML += "<H1>Request Warenkorb Senden - " + sShop.ShopName + "</H1>";
                    break;
                case IDSAction.Warenkorb_empfangen:
                    sHTML += "<H1>Request Warenkorb Empfangen - " + sShop.ShopName + "</H1>";
                    break;
                case IDSAction.ArtikelDeepLink:
                    sHTML += "<H1>Artikel Deeplink - " + sShop.ShopName + "</H1>";
                    break;
                default:
                    break;
            }
            sHTML += Environment.NewLine + "<FORM name=\"IDS-Connect\" method=\"post\" action=\"" + sShop.IDS_Url + "\">";

            sHTML += Environment.NewLine + "<table>" + Environment.NewLine + "<tr><td><label>name_kunde</label></td><td><INPUT TYPE=\"text\" name=\"name_kunde\" VALUE=\"" + HttpUtility.HtmlEncode(sUser.UserName) + "\"></td></tr>";

            sHTML += Environment.NewLine + "<tr><td><label>pw_kunde</label></td><td><INPUT TYPE=\"text\" name=\"pw_kunde\" VALUE=\"" + HttpUtility.HtmlEncode(sUser.Password) + "\"></td></tr>";

            // Unlike user name and password, the URLs, version, article number and hook URL are
            // inserted without HTML encoding, so a quote in them ends the attribute.
            sHTML += Environment.NewLine + "<tr><td><label>target</label></td><td><INPUT TYPE=\"text\" name=\"target\" VALUE=\"" + sShop.WebShop_Url + "\"></td></tr>";
            sHTML += Environment.NewLine;
            if (eActionType == IDSAction.Warenkorb_Senden)
            {

                // Reading Order here builds the cart from the current handler state; with no
                // response it serialises an empty order.
                sHTML += Environment.NewLine + "<tr><td><label>target</label></td><td><INPUT TYPE=\"text\" name=\"warenkorb\" VALUE=\"" + HttpUtility.HtmlEncode(Order.OrderAsXml.InnerXml) + "\"></td></tr>";
                sHTML += Environment.NewLine;
            }

            if (eActionType == IDSAction.ArtikelDeepLink)
            {
                sHTML += Environment.NewLine + "<tr><td><label>target</label></td><td><INPUT TYPE=\"text\" name=\"ghnummer\" VALUE=\"" + sArticleNumber + "\"></td></tr>";
                sHTML += Environment.NewLine;
            }

            sHTML += Environment.NewLine + "<tr><td><label>target</label></td><td><INPUT TYPE=\"text\" name=\"version\" VALUE=\"" + sVersion + "\"></td></tr>";
            sHTML += Environment.NewLine;
            sHTML += "<tr><td><label>action</label></td><td><INPUT TYPE=\"text\" name=\"action\" VALUE=\"" + IDSMethods.GetActionCode(eActionType) + "\"></td></tr>";


            sHTML += Environment.NewLine + "<tr><td><label>HOOK-URL</label></td><td><INPUT TYPE=\"text\" name=\"hookurl\" VALUE=\"" + sHookUrl + "\"></td></tr>";

            sHTML += Environment.NewLine + "<tr><td><INPUT TYPE=\"submit\" VALUE=\"Start\" id=\"100\"></td></tr>";

            sHTML += Environment.NewLine + "</table>" + Environment.NewLine + "</FORM>" + Environment.NewLine + "</BODY>" + Environment.NewLine + "</HTML>";


            return sHTML;
        }
    }
}
