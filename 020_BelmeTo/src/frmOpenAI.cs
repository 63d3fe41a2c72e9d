/*
 * Runs a chat window for the OpenAI client: the user types a prompt or attaches one file, the form
 * shows it as a bubble and then shows the answer as another bubble in the top-down panelMessages.
 * The Client property creates the shared OpenAIApiClient on first access, and every handler reads
 * and changes that same instance: engine from the combo box, temperature from the track bar,
 * prompt history from the clear button. Without streaming, StartProcess blocks in a WaitForm and
 * reads the shared _response field. With streaming, the client raises chunk and finished events,
 * which this form marshals back to the UI thread to fill _streamingBubble. Load must run before
 * any send, because it hooks those events and records the starting prompt count.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SDImages;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZallaFen.FlatControls;

namespace BelmeTo
{
    public partial class frmOpenAI : DevExpress.XtraEditors.XtraForm
    {

        #region "Members"

        /// <summary>
        /// Reports exceptions caught by the handlers; Load sets it to show details in a message
        /// box.
        /// </summary>
        ZallaFen.ExHandler _clsExHandler = new ZallaFen.ExHandler("BelmeTo");
        /// <summary>
        /// Created lazily through ServerControl and used only to convert text to HTML when
        /// _bUseHtml is set.
        /// </summary>
        TXTextControl.ServerTextControl _servercontrol;
        private string _OpenAI_APIKey = "";
        private string _OpenAI_ApiOrganisation = "";
        bool _bUseHtml = false;
        bool _useStreaming = false;
        bool _stopStreaming = false;
        /// <summary>
        /// Backing field for Client; stays null until the property getter runs with a non-empty API
        /// key.
        /// </summary>
        private OpenAIApiClient _client = null;
        /// <summary>
        /// Written by GetCompletitionMethod inside the WaitForm and read afterwards by
        /// GetCompletitionTask.
        /// </summary>
        OpenAIResponse _response;
        private SkinHelper _skinHelper;
        private ImageList _lst32Images;
        private object _OpenAI_Context;
        /// <summary>
        /// Number of prompts already in the client when the form loaded, so the counter shows only
        /// prompts sent in this window.
        /// </summary>
        private int _iStartMessages;
        /// <summary>
        /// Used only for the counter text; nothing here blocks a prompt once this count is reached.
        /// </summary>
        private int _iMaxPrompts = 20;
        /// <summary>
        /// Bubble currently receiving streamed text; the streaming handlers ignore events while it
        /// is null.
        /// </summary>
        private BelmeToMessageBubble _streamingBubble = null;
        /// <summary>
        /// Applied as txtInput.MaxLength in Load and shown as the divisor of the character counter.
        /// </summary>
        private int _iMaxCharacters = 2000;
        /// <summary>
        /// Set only after a file was read with non-empty text; while set, LoadFile refuses a second
        /// file until the conversation is cleared.
        /// </summary>
        private string _filePath = "";
        private string _fileText = "";

        #endregion


        #region "Constructor "
        public frmOpenAI()
        {
            InitializeComponent();
            // Reduces flicker while bubbles are added and resized.
            this.DoubleBuffered = true;
        }
        #endregion
        #region "Properties"

        /// <summary>
        /// Lazily builds the client on the first get when an API key is present; otherwise it
        /// returns null, and every caller guards with CheckClient or a null test. UseStream is
        /// copied from StreamResults only at creation, so StreamResults must be set before the
        /// first access, which happens at the latest in Load. A client assigned through the setter
        /// keeps its own settings.
        /// </summary>
        public OpenAIApiClient Client
        {
            get
            {
                if (_client == null && _OpenAI_APIKey != "")
                {
                    _client = new OpenAIApiClient(_OpenAI_APIKey, _OpenAI_ApiOrganisation);
                    _client.Engine = "gpt-3.5-turbo";
                    _client.UseStream = _useStreaming;
                }

                return _client;
            }
            set { _client = value; }
        }
        public string OpenAI_APIKey
        {
            get { return _OpenAI_APIKey; }
            set { _OpenAI_APIKey = value; }
        }

        public string OpenAI_ApiOrganisation
        {
            get { return _OpenAI_ApiOrganisation; }
            set { _OpenAI_ApiOrganisation = value; }
        }

        public object OpenAI_Context
        {
            get { return _OpenAI_Context; }
            set { _OpenAI_Context = value; }
        }

        public bool StreamResults
        {
            get { return _useStreaming; }
            set { _useStreaming = value; }
        }

        public bool UseHTML
        {
            get { return _bUseHtml; }
            set { _bUseHtml = value; }
        }

        /// <summary>
        /// Creates the TX server control and calls Create() once on first use, then reuses it for
        /// every conversion.
        /// </summary>
        private TXTextControl.ServerTextControl ServerControl
        {
            get
            {
                if (_servercontrol == null)
                {
                    _servercontrol = new TXTextControl.ServerTextControl();
                    _servercontrol.Create();
                }

                return _servercontrol;
            }
            set { _servercontrol = value; }
        }

        /// <summary>
        /// Counts every control in panelMessages, visible or not, and the bubble names and height
        /// sums are based on it.
        /// </summary>
        private int VisibleMessagesCount
        {
            get { return panelMessages.Controls.Count; }
        }

        #endregion
        #region "Events Form"
        /// <summary>
        /// Supplies a custom border painter so the frame uses the global default font.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }
        /// <summary>
        /// Sets up images, colors and the engine list, and also does the first access to Client.
        /// With UseHtml, existing prompts and answers that Routines.IsHtmlMail does not recognize
        /// are converted to HTML in place. The event hooks at the end use the field _client, which
        /// the Client getter above has already filled when it returned non-null.
        /// </summary>
        private void frmOpenAI_Load(object sender, EventArgs e)
        {
            try
            {
                this._clsExHandler.ErrorMessagesLevel = ZallaFen.ExHandler.enuMessageLevel.Detail_MessageBox;

                _lst32Images = SDImages.ImageLoader.GetImageList32;
                this.btnClearClient.Image = SDImages.ImageLoader.GetImageFromList(_lst32Images, 46);
                this.btnSend.Image = SDImages.ImageLoader.GetImageFromList(_lst32Images, 50);

                _skinHelper = new ZallaFen.SkinHelper(this.LookAndFeel.ActiveSkinName);
                Color defbackcol = _skinHelper.GetBackColor(SkinHelper.DevExpressColorElementType.Form);
                Color bordercol = _skinHelper.GetBackColor(SkinHelper.DevExpressColorElementType.ButtonEdit);

                this.btnClearClient.BackColor = defbackcol;
                this.btnClearClient.BorderColor = bordercol;

                this.btnSend.BackColor = defbackcol;
                this.btnSend.BorderColor = bordercol;

                // The continue button appears only after an answer reported as incomplete.
                btnGoOn.Visible = false;

                btnFile.Image = SDImages.ImageLoader.GetImageFromList(_lst32Images, 118);

                txtInput.MaxLength = _iMaxCharacters;

                SetDoubleBuffered(panelMessages);

                if (Client != null)
                {
                    if (_bUseHtml)
                    {
                        string sMsg = "";
                        for (int i = 0; i < Client.Prompts.Count; i++)
                        {
                            sMsg = Client.Prompts[i];
                            if (!Routines.IsHtmlMail(sMsg))
                            {
                                Client.Prompts[i] = SDTextControlFunctions.ConvertTextTo(sMsg, this.ServerControl, TXTextControl.StringStreamType.HTMLFormat);
                            }
                        }
                        for (int i = 0; i < Client.Answers.Count; i++)
                        {
                            sMsg = Client.Answers[i];
                            if (!Routines.IsHtmlMail(sMsg))
                            {
                                Client.Answers[i] = SDTextControlFunctions.ConvertTextTo(sMsg, this.ServerControl, TXTextControl.StringStreamType.HTMLFormat);
                            }
                        }
                    }
                    // For example, with 3 earlier prompts the counter starts at 0 / 17 instead of
                    // 3 / 20.
                    _iStartMessages = Client.Prompts.Count;
                }
                ShowMessageCount();

                this.comboBoxEngines.Properties.Items.Add("gpt-3.5-turbo");
                this.comboBoxEngines.Properties.Items.Add("gpt-3.5-turbo-16k");
                this.comboBoxEngines.Properties.Items.Add("gpt-4");
                this.comboBoxEngines.Properties.Items.Add("gpt-4-32k");
                this.comboBoxEngines.Properties.Items.Add("gpt-4-turbo");
                this.comboBoxEngines.Properties.Items.Add("gpt-4o");
                this.comboBoxEngines.Properties.Items.Add("gpt-4o-mini");
                this.comboBoxEngines.Properties.Items.Add("o1-mini");
                this.comboBoxEngines.Properties.Items.Add("o3-mini");
                this.comboBoxEngines.Properties.Items.Add("o1-preview");
                // Selecting a default raises SelectedIndexChanged when the selection changes,
                // which copies the engine name into the client.
                this.comboBoxEngines.SelectedItem = "gpt-4o";

                this.ActiveControl = this.txtInput;

                if (Client != null)
                {
                    _client.OpenAIChunk_Recieved += _client_OpenAIChunk_Recieved;
                    _client.OpenAIStreaming_Finished += _client_OpenAIStreaming_Finished;
                }

            }
            catch (Exception ex) { _clsExHandler.ShowException(ex); }
        }

        /// <summary>
        /// Opens a clicked link from a message bubble with the shell; any failure goes to the
        /// exception handler instead of crashing the form.
        /// </summary>
        private void pnBoxNew_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(e.LinkText);
            }
            catch (Exception ex) { _clsExHandler.ShowException(ex); }
        }

        /// <summary>
        /// Resets the history in the client and the visible bubbles, and forgets the attached file
        /// so LoadFile accepts a new one.
        /// </summary>
        private void btnClearClient_Click(object sender, EventArgs e)
        {
            if (CheckClient())
            {
                this.Client.ClearPromptsAndAnswers();

                this.panelMessages.Controls.Clear();
                _filePath = "";
                _fileText = "";
                this.ShowMessageCount();
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            StartProcess();
        }

        /// <summary>
        /// Works because the form has KeyPreview enabled. Return sends only when focus is in
        /// txtInput or in a control whose type name is TextBoxMaskBox; Handled stops the key from
        /// also inserting a line break.
        /// </summary>
        private void frmOpenAI_KeyDown(object sender, KeyEventArgs e)
        {
            Control activeControl = this.ActiveControl;
            if (this.ActiveControl.Name == "txtInput" || activeControl.GetType().Name == "TextBoxMaskBox")
            {
                if (e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    StartProcess();
                }
            }
        }

        /// <summary>
        /// Sends the literal prompt "weiter" without adding a user bubble. StartProcess(string)
        /// returns true only for a non-streaming answer with text, so in streaming mode this block
        /// is skipped and the finished handler manages the button instead.
        /// </summary>
        private void btnGoOn_Click(object sender, EventArgs e)
        {
            if (StartProcess("weiter"))
            {
                if (Client.LastPromptComplete)
                {
                    btnGoOn.Visible = false;
                    txtInput.Text = null;
                    txtInput.Focus();
                }
            }
        }

        /// <summary>
        /// When the length becomes 1, the whole text is set back to black and the default font, and
        /// the caret goes to the end. This resets any formatting carried over from earlier or
        /// pasted text. The placeholder label shows only while the box is empty.
        /// </summary>
        private void txtInput_TextChanged(object sender, EventArgs e)
        {
            if (txtInput.TextLength == 1)
            {
                txtInput.SelectAll();
                txtInput.SelectionColor = Color.Black;
                txtInput.SelectionFont = GlobalSettings.WinFormsDefaultFont;
                txtInput.Select(txtInput.Text.Length, 0);
            }
            lblPlaceholder.Visible = String.IsNullOrEmpty(txtInput.Text);
            ShowCharacterCount();
        }

        private void trackBarTemperature_EditValueChanged(object sender, EventArgs e)
        {
            ShowTemperatureValue();
        }

        private void frmOpenAI_ResizeEnd(object sender, EventArgs e)
        {
            ResizeFormMethod();
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            LoadFile();
        }

        /// <summary>
        /// Also reread from the combo box right before each request, so the engine stays in sync
        /// even if this event was missed.
        /// </summary>
        private void comboBoxEngines_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckClient())
            {
                this.Client.Engine = DataHandler.CString(this.comboBoxEngines.SelectedItem);
            }
        }
        #endregion
        #region "Events Streaming"


        /// <summary>
        /// May be raised off the UI thread; in that case it posts itself to the bubble's thread and
        /// returns. On the UI thread it prepares the follow-up the same way the non-streaming path
        /// does: "weiter" and the continue button if the answer is incomplete, or an empty, focused
        /// input otherwise. Clearing _streamingBubble at the end makes later events for this stream
        /// do nothing.
        /// </summary>
        private void _client_OpenAIStreaming_Finished(object sender, OpenAIStreamingEventArgs e)
        {
            try
            {
                if (_streamingBubble != null)
                {
                    if (_streamingBubble.InvokeRequired)
                    {
                        _streamingBubble.BeginInvoke(new MethodInvoker(() =>
                        {
                            _client_OpenAIStreaming_Finished(sender, e);
                        }));
                    }
                    else
                    {
                        if (!Client.LastPromptComplete)
                        {
                            txtInput.Text = "weiter";
                            btnGoOn.Visible = true;
                            btnGoOn.Focus();
                        }
                        else
                        {
                            txtInput.Text = null;
                            txtInput.Focus();
                        }

                        _streamingBubble.Visible = true;
                        panelMessages.Visible = true;
                        _streamingBubble.Refresh();
                        ScrollToEnd();
                        this.Refresh();
                        _streamingBubble = null;
                    }
                }
            }
            catch (Exception ex) { _clsExHandler.ShowException(ex); }

        }

        /// <summary>
        /// Marshals to the UI thread like the finished handler. Each chunk replaces the bubble text
        /// with e.Processor.Answers[0], and the bubble is refreshed only while it is scrolled into
        /// view. When _stopStreaming is set, no text is written and the processor is told to
        /// cancel.
        /// </summary>
        private void _client_OpenAIChunk_Recieved(object sender, OpenAIStreamingEventArgs e)
        {
            try
            {
                if (_streamingBubble != null)
                {
                    if (_streamingBubble.InvokeRequired)
                    {
                        _streamingBubble.BeginInvoke(new MethodInvoker(() =>
                        {
                            _client_OpenAIChunk_Recieved(sender, e);
                        }));
                    }
                    else
                    {
                        if (_stopStreaming)
                        {
                            e.Processor.CancelStream = true;
                        }
                        else
                        {
                            _streamingBubble.MessageText = e.Processor.Answers[0];

                            if (panelMessages.IsControlVisible(_streamingBubble))
                            {
                                _streamingBubble.Visible = true;
                                panelMessages.Visible = true;
                                _streamingBubble.Refresh();
                            }
                        }

                        // Pumps the message queue so the repaint appears while chunks keep
                        // arriving.
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception ex) { _clsExHandler.ShowException(ex); }
        }
        #endregion
        #region "Methoden"

        /// <summary>
        /// Scrolls panelMessages to its bottom so the newest bubble is visible.
        /// </summary>
        private void ScrollToEnd()
        {
            panelMessages.AutoScrollPosition = new Point(0, this.panelMessages.VerticalScroll.Maximum);
        }
        /// <summary>
        /// DoubleBuffered is protected on Control, so it is set through reflection. In a remote
        /// desktop session the method returns without changing anything.
        /// </summary>
        public static void SetDoubleBuffered(Control c)
        {
            if (SystemInformation.TerminalServerSession)
                return;
            System.Reflection.PropertyInfo aProp = typeof(Control).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            aProp.SetValue(c, true, null);
        }


        /// <summary>
        /// Shows prompts sent in this window over prompts allowed in this window, padded with a
        /// leading space while the total prompt count is below 10. Example: start 3, now 5 prompts,
        /// gives " 2 / 17". Without a client the box is emptied.
        /// </summary>
        private void ShowMessageCount()
        {
            string sCount = "";
            if (Client != null)
            {

                if (Client.Prompts.Count < 10) sCount = " ";

                sCount = sCount + (Client.Prompts.Count - _iStartMessages).ToString() + " / " + (_iMaxPrompts - _iStartMessages).ToString();
            }


            ptxtMessagesCount.Texts = sCount;
        }
        /// <summary>
        /// Example: 150 characters gives "150/2000". The label is hidden once the text is longer
        /// than 200 characters.
        /// </summary>
        private void ShowCharacterCount()
        {
            this.lblCharacterCount.Text = txtInput.TextLength + "/" + _iMaxCharacters;
            this.lblCharacterCount.Visible = txtInput.TextLength <= 200;
        }

        /// <summary>
        /// Builds the bubble used for the user's prompts and for file notices: read-only rich text
        /// with clickable links, sized to the form width minus the scroll bar and 20 pixels, with a
        /// height from CalcBestHeight. bIsSystem picks a gray gradient with black text; otherwise a
        /// blue gradient with white text.
        /// </summary>
        private SDMessageBubble GetRichTextBox(string sMessage, bool bIsSystem)
        {
            SDMessageBubble tBox = new SDMessageBubble();

            SetDoubleBuffered(tBox);

            tBox.Width = this.Width - SystemInformation.VerticalScrollBarWidth - 20;
            // Named from the current count plus one, before the bubble is added, so names restart
            // at 1 after a clear.
            tBox.Name = "MessageBubble" + DataHandler.CString(VisibleMessagesCount + 1);
            tBox.TextBox.Font = GlobalSettings.WinFormsDefaultFont;
            tBox.TextBox.ReadOnly = true;

            BelmeToMessageBubble.SetFormattedTextToRichtextBox(tBox.TextBox, sMessage);

            int iHight = tBox.CalcBestHeight();
            tBox.Height = iHight;
            tBox.TextBox.ScrollBars = RichTextBoxScrollBars.Vertical;
            tBox.TextBox.WordWrap = true;
            tBox.TextBox.LinkClicked += pnBoxNew_LinkClicked;
            if (bIsSystem)
            {
                tBox.Panel.GradientBottomColor = Color.White;
                tBox.Panel.GradientTopColor = Color.FromArgb(220, 220, 220);
                tBox.Panel.GradientAngle = 180;
                tBox.TextBox.ForeColor = Color.Black;
            }
            else
            {
                tBox.Panel.GradientBottomColor = Color.FromArgb(40, 112, 234);
                tBox.Panel.GradientTopColor = Color.FromArgb(27, 74, 239);
                tBox.Panel.GradientAngle = 180;
                tBox.TextBox.ForeColor = Color.White;
            }

            return tBox;

        }

        /// <summary>
        /// Builds the bubble used for answers, including the empty one that streaming fills later.
        /// Colors follow the same bIsSystem rule as GetRichTextBox.
        /// </summary>
        private BelmeToMessageBubble GetMessageBubble(string sMessage, bool bIsSystem)
        {
            BelmeToMessageBubble msgBubble = new BelmeToMessageBubble();

            SetDoubleBuffered(msgBubble);

            msgBubble.Width = this.Width - SystemInformation.VerticalScrollBarWidth - 20;
            msgBubble.Name = "MessageBubble" + DataHandler.CString(VisibleMessagesCount + 1);

            // An empty char array makes TrimStart remove leading white space.
            msgBubble.MessageText = sMessage.TrimStart(new char[] { });
            // Layout runs before the height is measured, so CalcBestHeight works with the final
            // width.
            msgBubble.ResizeControl();
            int iHight = msgBubble.CalcBestHeight();
            msgBubble.Height = iHight;
            if (bIsSystem)
            {
                msgBubble.Panel.GradientBottomColor = Color.White;
                msgBubble.Panel.GradientTopColor = Color.FromArgb(220, 220, 220);
                msgBubble.Panel.GradientAngle = 180;
                msgBubble.TextForeColor = Color.Black;
            }
            else
            {
                msgBubble.Panel.GradientBottomColor = Color.FromArgb(40, 112, 234);
                msgBubble.Panel.GradientTopColor = Color.FromArgb(27, 74, 239);
                msgBubble.Panel.GradientAngle = 180;
                msgBubble.TextForeColor = Color.White;
            }

            return msgBubble;

        }
        private void ShowMessage(string msg, MessageBoxButtons btn = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Information)
        {
            SDMessageBox.Show(msg, "BelmeTo", btn, icon, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Accepts exactly one file per conversation. The file text is cleaned by PrepareMessage,
        /// shortened to fit the current engine, and inserted as a prompt with a German prefix
        /// naming the file. A gray notice bubble confirms the load and says when the text was
        /// shortened. Read errors reported by SDTextAnalyzer are shown but do not stop a partial
        /// text from being used.
        /// </summary>
        private void LoadFile()
        {
            try
            {
                if (CheckClient())
                {
                    if (String.IsNullOrEmpty(_filePath))
                    {
                        OpenFileDialog dialog = new OpenFileDialog();
                        dialog.Title = "Datei laden";
                        dialog.Filter = "Alle Dateien (*.*)|*.*";
                        dialog.CheckFileExists = true;
                        dialog.Multiselect = false;

                        //Anzeigen des Dialog-Fensters
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            SDTextAnalyzer ta = new SDTextAnalyzer(dialog.FileName, true, false);
                            if (!string.IsNullOrEmpty(ta.TextFromFile))
                            {
                                _fileText = ta.TextFromFile;
                                _filePath = dialog.FileName;
                            }
                            if (ta.ErrorMessage != "")
                            {
                                ShowMessage("Fehler beim Textimport!" + Environment.NewLine + ta.ErrorMessage);
                            }

                            if (!String.IsNullOrEmpty(_filePath))
                            {
                                if (String.IsNullOrEmpty(_fileText))
                                {
                                    ShowMessage("Der Inhalt der Datei konnte nicht gelesen werden !", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    string sMsg = "Datei " + Routines.FileName(_filePath, true) + " geladen...";

                                    string sFileName = Routines.FileName(_filePath, true);
                                    string sPrompt = PrepareMessage(_fileText);

                                    string sText = "Der Inhalt der Datei " + sFileName + " steht nach dem Doppelpunkt : ";
                                    // The limit is three characters per token from MaxTokens minus
                                    // the prefix length. For example, a MaxTokens of 4000 and a
                                    // prefix of 60 characters allow 11940 characters.
                                    int iMaxTokenLength = OpenAISupportedEngines.MaxTokens(Client.Engine) * 3 - sText.Length;
                                    int iPromptLenth = sPrompt.Length;
                                    sPrompt = StringUtilities.Truncate(sPrompt, iMaxTokenLength);
                                    // Compares against the length before truncation, so the
                                    // warning appears only when characters were actually cut.
                                    if (iMaxTokenLength < iPromptLenth)
                                    {
                                        sMsg += Environment.NewLine + "Achtung: Inhalt wurde aufgrund aktuellem Modell (" + Client.Engine + ") gekürzt.";
                                    }

                                    Client.InsertPrompt(sText + sPrompt);

                                    Control ctrl = GetRichTextBox(sMsg, true);
                                    int iWidth = ctrl.Width;


                                    panelMessages.Controls.Add(ctrl);
                                }
                            }

                        }
                    }
                    else
                    {
                        ShowMessage("Es wurde bereits eine Datei hinzugefügt." + Environment.NewLine + "Aktuell wird nur eine Datei unterstützt." + Environment.NewLine + "Bitte starten Sie eine neue Unterhaltung.");
                    }
                }
            }
            catch (Exception ex) { _clsExHandler.ShowException(ex); }
        }

        /// <summary>
        /// Removes sentences that repeat, splitting at periods, and then normalizes the text. Empty
        /// lines are removed; quotes are dropped; colons, vertical tabs and the listed nbsp
        /// spellings become spaces; double backslashes become single. Null or empty input returns
        /// "".
        /// </summary>
        private string PrepareMessage(string message)
        {
            string returnValue = "";
            if (!string.IsNullOrEmpty(message))
            {
                string[] RepeatetSentences = StringUtilities.FindRepeatingSentences(message, ".");
                if (RepeatetSentences.Length > 0)
                {
                    returnValue = StringUtilities.ReplacePhrases(message, RepeatetSentences, "");
                }
                else
                {
                    returnValue = message;
                }

                if (StringUtilities.FindRepeatingSentences(returnValue, Environment.NewLine).Length > 0)
                {
                    returnValue = StringUtilities.ReplacePhrases(returnValue, RepeatetSentences, "");
                }

                // The double-space replace runs once, so four spaces become two rather than one.
                returnValue = StringUtilities.RemoveEmptyLines(returnValue, true)
                    .Replace(@"""", "")
                    .Replace(":", " ")
                    .Replace("\v", " ")
                    .Replace("&nbsp", " ")
                    .Replace("NBSP", " ")
                    .Replace("nbsp", " ")
                    .Replace("&amp;nbsp;", " ")
                    .Replace("  ", " ")
                    .Replace(@" ", " ")
                    .Replace(@"\\", @"\")
                    ;
            }
            return returnValue;
        }
        /// <summary>
        /// Reads Client, so it may also create the client if a key is set.
        /// </summary>
        private bool CheckClient()
        {
            bool bSuccess = false;
            if (this.Client != null)
            {
                bSuccess = true;
            }
            return bSuccess;
        }

        /// <summary>
        /// Sends the input box text. An empty box does nothing. The user's bubble is added first,
        /// then the request is made. Only in non-streaming mode is the follow-up set up here,
        /// because the answer is complete when StartProcess(string) returns; in streaming mode the
        /// finished event does it.
        /// </summary>
        private void StartProcess()
        {
            try
            {
                string sMessage = txtInput.Text;
                if (!String.IsNullOrEmpty(sMessage))
                {
                    Control ctrl = GetRichTextBox(sMessage, false);
                    int iWidth = ctrl.Width;


                    panelMessages.Controls.Add(ctrl);
                    StartProcess(sMessage);
                    if(!Client.UseStream)
                    {
                        if (!Client.LastPromptComplete)
                        {
                            this.txtInput.Text = "weiter";
                            btnGoOn.Visible = true;
                            btnGoOn.Focus();
                        }
                        else
                        {
                            this.txtInput.Text = null;
                            txtInput.Focus();
                        }
                    }
                    
                }

            }
            catch (Exception ex) { _clsExHandler.ShowException(ex); }
        }

        /// <summary>
        /// Hides the panel while it runs, so the bubbles do not repaint one by one. Every bubble
        /// gets the new width (for example, form width 431 minus a 17-pixel scroll bar minus 20
        /// gives 394), and then a new height is measured with the method that fits its type, chosen
        /// by type name. Controls of any other type keep their height.
        /// </summary>
        private void ResizeFormMethod()
        {
            SDMultiLineTextBox msgTextbox = null;

            panelMessages.Visible = false;
            for (int iRow = 0; iRow < this.VisibleMessagesCount; iRow++)
            {

                this.panelMessages.Controls[iRow].Width = this.Width - SystemInformation.VerticalScrollBarWidth - 20;
                switch (this.panelMessages.Controls[iRow].GetType().Name)
                {
                    case "SDMultiLineTextBox":
                        msgTextbox = (SDMultiLineTextBox)this.panelMessages.Controls[iRow];

                        msgTextbox.Height = msgTextbox.CalcAutoHeight() + msgTextbox.Padding.Top + msgTextbox.Padding.Bottom;
                        break;
                    case "SDMessageBubble":
                        SDMessageBubble sdMessageBubble = (SDMessageBubble)this.panelMessages.Controls[iRow];
                        sdMessageBubble.Height = sdMessageBubble.CalcBestHeight();
                        break;
                    case "BelmeToMessageBubble":
                        BelmeToMessageBubble msgBubble = (BelmeToMessageBubble)this.panelMessages.Controls[iRow];
                        msgBubble.ResizeControl();
                        msgBubble.Height = msgBubble.CalcBestHeight();
                        break;
                    default:
                        break;
                }
            }
            panelMessages.Visible = true;
        }
        /// <summary>
        /// Returns true only when a non-streaming request produced non-empty text. In streaming
        /// mode an empty answer bubble is added and the request is started with a new GUID as its
        /// tag. This call returns false, and the chunk and finished events fill that bubble later.
        /// The counter is updated in both modes.
        /// </summary>
        private bool StartProcess(string sPrompt)
        {
            bool bSuccess = false;
            try
            {
                if (Client.UseStream)
                {
                    string sTag = Guid.NewGuid().ToString();
                    _streamingBubble = GetMessageBubble("", true);
                    _streamingBubble.Tag = sTag;
                    int iWidth = _streamingBubble.Width;


                    panelMessages.Controls.Add(_streamingBubble);
                    // The width calculated before Add is written back after the bubble joins the
                    // flow panel.
                    _streamingBubble.Width = iWidth;

                    _streamingBubble.Visible = true;
                    Client.Engine = DataHandler.CString(this.comboBoxEngines.SelectedItem);
                    Client.StartCompletionResultStreaming(sPrompt, sTag);
                }
                else
                {
                    string sResult = GetCompletitionTask(sPrompt);
                    if (sResult != "")
                    {

                        Control ctrl = GetMessageBubble(sResult, true);
                        // Hidden while it is added and resized, then shown once, to avoid a
                        // visible jump.
                        ctrl.Visible = false;
                        int iWidth = ctrl.Width;


                        panelMessages.Controls.Add(ctrl);
                        ctrl.Width = iWidth;
                        ctrl.Visible = true;


                        int iHeight = 0;
                        // Sums the heights of all bubbles and scrolls to the new answer only when
                        // they no longer fit in the panel's height.
                        for (int i = 0; i < this.VisibleMessagesCount; i++)
                        {
                            iHeight += this.panelMessages.Controls[i].Height;
                        }


                        if (panelMessages.Height < iHeight)
                        {
                            panelMessages.ScrollControlIntoView(ctrl);
                        }

                        bSuccess = true;
                    }
                }

                this.ShowMessageCount();

            }
            catch (Exception ex) { _clsExHandler.ShowException(ex); }

            return bSuccess;
        }

        /// <summary>
        /// Converts the prompt to HTML first when UseHtml is set. It then runs
        /// GetCompletitionMethod inside a modal WaitForm, centered on this form: for example, form
        /// X 100, width 431, wait form width 231 gives X 200. The answer is read from _response
        /// afterwards. Without a response, the last entry in Client.Errors is returned, or "unknown
        /// error !" if that list is empty.
        /// </summary>
        private string GetCompletitionTask(string sMessage)
        {
            string sResult = "";
            try
            {
                Action<string> cmd = new Action<string>(GetCompletitionMethod);

                if (_bUseHtml)
                {
                    sMessage = SDTextControlFunctions.ConvertTextTo(sMessage, this.ServerControl, TXTextControl.StringStreamType.HTMLFormat);
                }

                using (WaitForm frm = new WaitForm(cmd, sMessage, "Warte auf Antwort ...", base.LookAndFeel.ActiveSkinName))
                {
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.Location = new Point(this.Location.X + ((this.Width - frm.Width) / 2), this.Location.Y + ((this.Height - frm.Height) / 2));
                    frm.ShowDialog(this);
                }

                if (_response != null)
                {
                    sResult = _response.ToString();
                }
                else
                {
                    sResult = "unknown error !";
                    if (Client.Errors.Count > 0)
                    {
                        sResult = Client.Errors[Client.Errors.Count - 1];
                    }
                }


            }
            catch (Exception ex) { _clsExHandler.ShowException(ex); }

            return sResult;
        }

        /// <summary>
        /// Passed to WaitForm as the action; rereads the engine from the combo box and stores the
        /// result in the shared _response field.
        /// </summary>
        private void GetCompletitionMethod(string sMessage)
        {
            if (CheckClient())
            {
                this.Client.Engine = DataHandler.CString(this.comboBoxEngines.SelectedItem);
                _response = this.Client.GetCompletionResult(sMessage);
            }
        }

        /// <summary>
        /// The track bar value is divided by 10, so the designer default of 5 gives 0.5, labeled
        /// "Ausgewogen". A value of 3 or less is labeled "Genau", 7 or more "Kreativ". The value is
        /// passed to the client only when it exists.
        /// </summary>
        private void ShowTemperatureValue()
        {
            double dTempVal = DataHandler.CDouble(this.trackBarTemperature.EditValue) / 10;
            this.lblTemperature.Text = "Ausgewogen";
            if (dTempVal <= 0.3) this.lblTemperature.Text = "Genau";
            if (dTempVal >= 0.7) this.lblTemperature.Text = "Kreativ";
            if (CheckClient())
            {
                Client.Temperature = dTempVal;
            }
        }


        #endregion
    }
}
