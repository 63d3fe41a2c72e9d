/*
 * Runs a small HTTP listener that receives a callback from a browser or shop. StartRequestLoop
 * opens the listener on a background thread and arms an asynchronous accept. Each accepted request
 * is handed to an SDHttpRequestWorker on its own thread. The worker stores the URL-decoded body in
 * the handler's WebResponse and then raises the handler's completion event.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using DevExpress.XtraSplashScreen;

namespace ZallaFen.IDSConnect
{
    class SDPrivateWebServer
    {
        private HttpListener listener;
        private Thread mainThread;
        private IDSHandler _handler;
        private List<String> messages = new List<String>();
        /// <summary>
        /// HttpListener prefixes must end with "/", which is why the constructor below appends one.
        /// </summary>
        string msBasePath = "http://localhost:9095/";

        public SDPrivateWebServer(IDSHandler handler)
        {
            _handler = handler;
        }
        public SDPrivateWebServer(IDSHandler handler, string sHookUrl)
        {
            if(!(string.IsNullOrEmpty(sHookUrl)))
            {
                if(!(sHookUrl.EndsWith("/")))
                {
                    sHookUrl +="/";
                }
                msBasePath = sHookUrl;
            }
            _handler = handler;
        }

        public string BasePath
        {
            get
            {
                return msBasePath;
            }
            // Takes effect only before StartServer, since the prefix is read when the listener
            // starts; no trailing slash is added here.
            set
            {
                msBasePath= value;
            }
        }
        public IDSHandler MainHandler
        {
            get { return _handler; }
        }

        public void StartServer()
        {
            // mainThread is never reset, so later calls do nothing, even after StopServer.
            if(mainThread==null)
            {
                this.mainThread = new Thread(new ThreadStart(this.StartRequestLoop));
                this.mainThread.Start();
            }
        }

        public void StopServer()
        {
            if (listener != null)
            {
                // Abort stops listening, so a pending ListenerCallback sees IsListening false and
                // stops re-arming.
                listener.Abort();
            }
            // StopServer is also called from StartRequestLoop on mainThread itself, and joining
            // the current thread would never return.
            if (mainThread != null && mainThread != Thread.CurrentThread)
            {
                mainThread.Join();
            }
        }

        public void Add2List(string msg)
        {
            this.messages.Add(msg);
        }

        private void StartRequestLoop()
        {
            listener = new HttpListener();

            try
            {
                listener.Prefixes.Add(this.msBasePath);
                listener.Start();
                // Returns at once; the thread then ends, and requests arrive on ListenerCallback.
                listener.BeginGetContext(new AsyncCallback(ListenerCallback), listener);
            }
            catch (Exception exc)
            {
                if (listener != null)
                {
                    StopServer();
                }
                _handler.ExceptionHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Each request gets its own thread so accepting is never blocked, and BeginGetContext is
        /// armed again afterwards so the next request is accepted.
        /// </summary>
        private void ListenerCallback(IAsyncResult Result)
        {
            try
            {
                if (listener != null && listener.IsListening)
                {
                    SDHttpRequestWorker requestWorker = new SDHttpRequestWorker(listener.EndGetContext(Result), this);
                    Thread threadRequestWorker = new Thread(new ThreadStart(requestWorker.ProcessRequest));
                    threadRequestWorker.Start();
                }
            }
            catch (HttpListenerException exc)
            {
                _handler.ExceptionHandler.HandleException(exc, ExHandler.enuExHandling.Message);
            }
            try
            {
                if (listener != null && listener.IsListening)
                {
                    listener.BeginGetContext(new AsyncCallback(ListenerCallback), listener);
                }
            }
            catch (InvalidOperationException ioe)
            {
                _handler.ExceptionHandler.HandleException(ioe, ExHandler.enuExHandling.Message);
            }
        }
    }
    internal class SDHttpRequestWorker
    {
        private HttpListenerContext context;
        private SDPrivateWebServer caller;

        public SDHttpRequestWorker(HttpListenerContext context, SDPrivateWebServer callerObject)
        {
            this.context = context;
            this.caller = callerObject;
        }
        public void ProcessRequest()
        {
            string requestString = context.Request.HttpMethod + " " + context.Request.Url.ToString();
            caller.Add2List(requestString);
            HttpListenerRequest request = context.Request;
            try
            {
                // Other methods are only logged.
                if (context.Request.HttpMethod.ToUpper() == "GET" || context.Request.HttpMethod.ToUpper() == "POST")
                {
                   // WebResponse is set before the event is raised so that subscribers read this
                   // body. Closing the response first ends the client's request before the handler
                   // runs.
                   caller.MainHandler.WebResponse = GetStreamFromRequest(request);
                   context.Response.Close();
                   caller.MainHandler.RaiseRequest_Completed();
                }
            }
            catch(Exception exc)
            {
                caller.MainHandler.ExceptionHandler.ShowException(exc, true);
            }
        }

        /// <summary>
        /// Returns "" if reading fails, so callers cannot tell a failure from an empty body.
        /// </summary>
        private string GetStreamFromRequest(HttpListenerRequest request)
        {
            string returStr = "";
            try
            {
                System.IO.Stream inputStream = request.InputStream;
                System.Text.Encoding encoding = request.ContentEncoding;
                using (System.IO.StreamReader reader = new System.IO.StreamReader(inputStream, encoding))
                {
                    // Decodes the whole body, e.g. "a%3Db+c" becomes "a=b c".
                    returStr = System.Web.HttpUtility.UrlDecode(reader.ReadToEnd());
                }
                inputStream.Close();
            }
            catch(Exception exc)
            {
                this.caller.MainHandler.ExceptionHandler.HandleException(exc);
            }
            return returStr;
        }
    }
}
