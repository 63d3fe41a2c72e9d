/*
 * Shows a shop page inside a form by loading a prepared request document into a hidden WebBrowser,
 * submitting it automatically, and revealing the browser only once the following page has loaded.
 * Load starts this sequence. DocumentCompleted moves it through two states kept in the browser's
 * Tag. Navigated keeps the address box matched to each page reached, including pages reached with
 * the back and forward buttons. CloseBrowser lets any thread close the form by moving the call
 * onto the UI thread.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraSplashScreen;


namespace ZallaFen.IDSConnect
{
    using System.Drawing;
    using System.Windows.Forms;
    
    using DevExpress.XtraEditors;
    using ZallaFen.Controls.IO;

    internal class frmBrowser : XtraForm
    {
        /// <summary>
        /// Supplies the window title, exception reporting and the Order that is cleared after the
        /// automatic submit.
        /// </summary>
        private IDSHandler _handler;
        private IContainer components = null;
        private PanelControl panelControl1;
        private WebBrowser webBrowser1;
        private SimpleButton btnForward;
        private SimpleButton btnBack;
        private SDTextBox txtUrl;
        /// <summary>
        /// HTML markup rather than an address: Load hands it to DocumentText, and it must contain a
        /// form with an element named "100" for the automatic submit to work.
        /// </summary>
        private string sRequestDocument = "";
     
        internal frmBrowser ( IDSHandler handler, string sRequestDoc )
        {
            _handler = handler;
            sRequestDocument = sRequestDoc;
            InitializeComponent ( );
        }

        private void webBrowser1_Navigated ( object sender, WebBrowserNavigatedEventArgs e )
        {
            // Fires after every navigation, back and forward included; the box only displays the
            // address, since nothing reads txtUrl back to navigate.
            txtUrl.Text = webBrowser1.Url.ToString();
        }

        private void btnBack_Click ( object sender, EventArgs e )
        {
            // GoBack and GoForward return false and do nothing when no page exists in that
            // direction; the result is ignored.
            webBrowser1.GoBack ( );
        }

        private void btnForward_Click ( object sender, EventArgs e )
        {
            webBrowser1.GoForward ( );
        }

        private void frmBrowser_Load ( object sender, EventArgs e )
        {
            try
            {
                Text = _handler.Shop.ShopName;

                // do not display html error messages:
                webBrowser1.ScriptErrorsSuppressed = true;

                // State flag read by webBrowser1_DocumentCompleted: "Request_Start" means the next
                // completed document is the request page that must be submitted.
                webBrowser1.Tag = "Request_Start";
                // Kept hidden so the request page is never seen while it submits itself; shown
                // again once a later document completes.
                webBrowser1.Visible = false;

                // Subscribed before DocumentText is assigned, because that assignment loads
                // asynchronously and its completion must reach this handler.
                webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler ( webBrowser1_DocumentCompleted );
                webBrowser1.DocumentText=sRequestDocument;
            }
            catch ( Exception exc )
            {
                _handler.ExceptionHandler.ShowException(exc, true);
            }
        }

        /// <summary>
        /// First completion clicks the element in the first form, sets the Tag to "Done" and clears
        /// the handler's Order. Any later completion, normally the page returned by that submit,
        /// unhooks this handler and shows the browser, so further pages load without intervention.
        /// </summary>
        void webBrowser1_DocumentCompleted ( object sender, WebBrowserDocumentCompletedEventArgs e )
        {
            try
            {
                if ( webBrowser1.Tag.ToString() == "Request_Start" )
                {
                    // A page with no form or no such element throws here. The catch reports it and
                    // the Tag stays "Request_Start", so the next completed document is tried
                    // again.
                    webBrowser1.Document.Forms [ 0 ].All [ "100" ].InvokeMember("click");
                    webBrowser1.Tag = "Done";

                    _handler.Order = null;
                }
                else
                {
                    // Removal works with a new delegate instance because delegate equality
                    // compares target and method.
                    webBrowser1.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler ( webBrowser1_DocumentCompleted );
                    webBrowser1.Visible = true;
                }
            }
            catch ( Exception exc )
            {
                _handler.ExceptionHandler.ShowException(exc, true);
            }
        }


        private void frmBrowser_FormClosed ( object sender, FormClosedEventArgs e )
        {

        }

        private delegate void ThreadSafeClose  ( );

        /// <summary>
        /// If called off the UI thread, Invoke blocks until this same method runs on the UI thread,
        /// where InvokeRequired is false and Close runs; errors go to HandleException rather than
        /// being shown.
        /// </summary>
        public void CloseBrowser()
        {
            try
            {
                if(this.InvokeRequired)
                {
                    ThreadSafeClose delegateMethod = new ThreadSafeClose(CloseBrowser);
                    this.Invoke(delegateMethod);
                }
                else
                {
                    this.Close();
                }
            }
            catch(Exception exc)
            {
                _handler.ExceptionHandler.HandleException(exc);
            }
        }

        protected override void Dispose ( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose ( );
            }
            base.Dispose ( disposing );
        }

        /// <summary>
        /// A panel filling the form holds the buttons, the address box and the browser; anchoring
        /// lets only the address box width and the browser size follow the window. The
        /// Begin/EndInit and Suspend/ResumeLayout pairs delay layout until setup is finished.
        /// </summary>
        private void InitializeComponent ( )
        {
            ComponentResourceManager resources = new ComponentResourceManager ( typeof ( frmBrowser ) );
            this.panelControl1 = new PanelControl ( );
            this.txtUrl = new SDTextBox ( );
            this.btnForward = new SimpleButton ( );
            this.btnBack = new SimpleButton ( );
            this.webBrowser1 = new WebBrowser ( );
            ( ( ISupportInitialize ) ( this.panelControl1 ) ).BeginInit ( );
            this.panelControl1.SuspendLayout ( );
            ( ( ISupportInitialize ) ( this.txtUrl.Properties ) ).BeginInit ( );
            this.SuspendLayout ( );
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add ( this.txtUrl );
            this.panelControl1.Controls.Add ( this.btnForward );
            this.panelControl1.Controls.Add ( this.btnBack );
            this.panelControl1.Controls.Add ( this.webBrowser1 );
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Location = new Point ( 0, 0 );
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size ( 673, 551 );
            this.panelControl1.TabIndex = 1;
            // 
            // txtUrl
            // 
            this.txtUrl.Anchor = ( ( AnchorStyles ) ( ( ( AnchorStyles.Top | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.txtUrl.DataField = "";
            this.txtUrl.Location = new Point ( 67, 12 );
            this.txtUrl.MaxLength = 0;
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new Size ( 582, 20 );
            this.txtUrl.TabIndex = 4;
            this.txtUrl.TypeCode = 0;
            // 
            // btnForward
            // 
            this.btnForward.Location = new Point ( 31, 12 );
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new Size ( 20, 20 );
            this.btnForward.TabIndex = 3;
            this.btnForward.Text = "->";
            this.btnForward.Click += new EventHandler ( this.btnForward_Click );
            // 
            // btnBack
            // 
            this.btnBack.Location = new Point ( 5, 12 );
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size ( 20, 20 );
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "<-";
            this.btnBack.Click += new EventHandler ( this.btnBack_Click );
            // 
            // webBrowser1
            // 
            this.webBrowser1.Anchor = ( ( AnchorStyles ) ( ( ( ( AnchorStyles.Top | AnchorStyles.Bottom ) | AnchorStyles.Left ) | AnchorStyles.Right ) ) );
            this.webBrowser1.Location = new Point ( 5, 38 );
            this.webBrowser1.MinimumSize = new Size ( 20, 20 );
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size ( 663, 508 );
            this.webBrowser1.TabIndex = 1;
            this.webBrowser1.Navigated += new WebBrowserNavigatedEventHandler ( this.webBrowser1_Navigated );
            // 
            // frmBrowser
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size ( 673, 551 );
            this.Controls.Add ( this.panelControl1 );
            this.Icon = ( ( Icon ) ( resources.GetObject ( "$this.Icon" ) ) );
            this.Name = "frmBrowser";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WebShop";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosed += new FormClosedEventHandler ( this.frmBrowser_FormClosed );
            this.Load += new EventHandler ( this.frmBrowser_Load );
            ( ( ISupportInitialize ) ( this.panelControl1 ) ).EndInit ( );
            this.panelControl1.ResumeLayout ( false );
            ( ( ISupportInitialize ) ( this.txtUrl.Properties ) ).EndInit ( );
            this.ResumeLayout ( false );
        }
    }

    /// <summary>
    /// Values run from Warenkorb_Senden = 0 to HeatingLabel = 5. Each alias shares its target's
    /// value, e.g. ShowOrder == ArtikelDeepLink == 2, so a switch cannot list both names of a pair,
    /// and ToString may return either name.
    /// </summary>
    public enum IDSAction
    {
        Warenkorb_Senden,
        Warenkorb_empfangen,
        ArtikelDeepLink,
        Logininformationen,
        Schnittstellenversion,
        HeatingLabel,
        // names the main program uses: each stands for the action it names
        ActionSendOrderAndGetData = Warenkorb_Senden,
        ActionSendOwArticlesRequest = Warenkorb_empfangen,
        ShowOrder = ArtikelDeepLink
    }

}
