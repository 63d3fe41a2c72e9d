/*
 * Shows a chat-style message as a rounded, gradient-filled bubble whose inner panel stacks
 * read-only rich text boxes and code editors. Setting MessageText clears the panel and finds
 * triple-backtick code blocks. It then splits the message into alternating text and code segments
 * and adds one control per segment from top to bottom; a message without code becomes a single
 * rich text box. Text segments get light markup handling: double-asterisk runs turn bold, lines
 * starting with two or more '#' become larger bold headers, and RTF input is loaded unchanged.
 * SetBestHeight re-measures and restacks the children and sizes the bubble to fit, and a shared
 * context menu copies every segment's text to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ScintillaNET;
using ZallaFen;
using ZallaFen.Controls.IO;
using ScintillaHelpers;

namespace BelmeTo
{
    public class BelmeToMessageBubble : UserControl
    {
        /// <summary>
        /// Lazy match inside one line, since '.' does not cross newlines; for "a **b** c" group 1
        /// is "b".
        /// </summary>
        public static string BoldTextPattern = @"\*\*(.*?)\*\*";
        /// <summary>
        /// Needs at least two '#' at a line start; group 2 keeps everything after the hashes, so
        /// "## Title" yields " Title" with its leading space.
        /// </summary>
        public static string HeaderTextPattern = @"^(###*)(.*)";
        
        /// <summary>
        /// The same fence marker finds code blocks and is stripped from their text and language
        /// tag.
        /// </summary>
        private static string _CodeMarkup = "```";
        private string          _MessageText = "";
        private Color           _TextColor = Color.Black;
        private MatchCollection _CodeBlocks;
        private MatchCollection _BoldBlocks;
        private MatchCollection _HeaderBlocks;
        /// <summary>
        /// Ordered segments built by SplitTextBlocks, each a ParamString with TextType ("Text" or
        /// "Code"), Text and, for code, Language.
        /// </summary>
        List<ParamString>       _lstTextBlocks;
        private System.ComponentModel.IContainer components;
        private SDRoundedPanel sdRoundedPanel;
        private Panel messagePanel;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem MenuItemCopy;

        public BelmeToMessageBubble()
        {
            InitializeComponent();
        }

        public string MessageText
        {
            get
            {
                return _MessageText;
            }
            set
            {
                // Assigning rebuilds all child controls at once, so anything they read, such as
                // TextForeColor, must be set before this.
                _MessageText = value;
                SetupControl();
            }
        }

        public SDRoundedPanel Panel
        {
            get
            {
                return sdRoundedPanel;
            }
        }

        public Control.ControlCollection CurrentControls
        {
            get { return messagePanel.Controls; }
        }

        public Color TextForeColor
        {
            get
            {
                return _TextColor;
            }
            set
            {
                // Only stores the color; boxes created by later MessageText assignments pick it
                // up, existing children keep theirs.
                _TextColor = value;
            }
        }

        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region control updating -------------------------------------------
        /// <summary>
        /// Fits the inner panel inside the rounded border: with BorderRadius 30 it is shifted 15 px
        /// right and made 30 px narrower and shorter. Children are narrowed by a scroll bar width
        /// and then re-measured, because a new width changes wrapping and so their heights. Any
        /// exception is swallowed.
        /// </summary>
        public void ResizeControl()
        {
            try
            {
                messagePanel.Left = (sdRoundedPanel.Left + (sdRoundedPanel.BorderRadius / 2));
                messagePanel.Width = (sdRoundedPanel.Width - sdRoundedPanel.BorderRadius);
                messagePanel.Height = (sdRoundedPanel.Height - sdRoundedPanel.BorderRadius);

                for (int c = 0; c < messagePanel.Controls.Count; c++)
                {
                    // Dispatches on the exact runtime type name, so a subclass with another name
                    // is left untouched.
                    switch (messagePanel.Controls[c].GetType().Name)
                    {
                        case "TransparentRichTextBox":
                        case "RichTextBox":
                            (messagePanel.Controls[c] as RichTextBox).Width = (messagePanel.Width - SystemInformation.VerticalScrollBarWidth);
                            continue;
                        case "Scintilla":
                            (messagePanel.Controls[c] as Scintilla).Width = (messagePanel.Width - SystemInformation.VerticalScrollBarWidth);
                            continue;
                    }
                }
                if (messagePanel.Controls.Count > 0)
                {
                    SetBestHeight();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Recolors existing children; for code editors only the default style changes, not the
        /// language styles.
        /// </summary>
        private void SetTextColor()
        {
            for (int c = 0; c < messagePanel.Controls.Count; c++)
            {
                switch (messagePanel.Controls[c].GetType().Name)
                {
                    case "TransparentRichTextBox":
                    case "RichTextBox":
                        (messagePanel.Controls[c] as RichTextBox).ForeColor = _TextColor;
                        continue;
                    case "Scintilla":
                        (messagePanel.Controls[c] as Scintilla).Styles[Style.Default].ForeColor = _TextColor;
                        continue;
                }
            }
        }

        /// <summary>
        /// Order matters: code blocks must be found before SplitTextBlocks, which reads
        /// _CodeBlocks, and the final SetBestHeight restacks whatever was added.
        /// </summary>
        private void SetupControl()
        {
            messagePanel.Controls.Clear();
            this.CheckCodeBlocks();
            if (_CodeBlocks.Count == 0)
            {
                // Without code the whole message goes into one box that fills the panel.
                var pnBoxNew = GetRichBoxTemplate(_MessageText);
                pnBoxNew.Name = "richTextBox1";
                pnBoxNew.Dock = DockStyle.Fill;
                messagePanel.Controls.Add(pnBoxNew);
            }
            else
            {
                this.SplitTextBlocks();
                // Running top offset; each control sits one pixel below the previous one.
                int iTop = 0;
                for (int c = 0; c < _lstTextBlocks.Count; c++)
                {
                    if (DataHandler.CString(_lstTextBlocks[c].GetValue("TextType")) == "Text")
                    {
                        TransparentRichTextBox pnBox = GetRichBoxTemplate(DataHandler.CString(_lstTextBlocks[c].GetValue("Text")));
                        pnBox.Top = iTop + 1;
                        messagePanel.Controls.Add(pnBox);
                        iTop += (pnBox.Height + 1);
                    }
                    else
                    {
                        // The first line (the opening fence with its language tag) is dropped,
                        // remaining fences removed and the rest trimmed, so "```sql\nSELECT
                        // 1\n```" shows "SELECT 1".
                        var editor = new Scintilla()
                        {
                            WrapMode = WrapMode.None,
                            IndentationGuides = IndentView.LookBoth,
                            Name = "codeControl" + (messagePanel.Controls.Count).ToString(),
                            Dock = DockStyle.None,
                            Text = StringUtilities.RemoveFirstLines(DataHandler.CString(_lstTextBlocks[c].GetValue("Text")), 1).Replace(_CodeMarkup, "").Trim()
                        };
                        string sLanguage = DataHandler.CString(_lstTextBlocks[c].GetValue("Language")).Trim();
                        if (String.IsNullOrEmpty(sLanguage))
                        {
                            // A fence without a language tag is highlighted as "vba".
                            sLanguage = "vba";
                        }
                        ScintillaHelper.Prepare(editor, sLanguage, true);

                        // Set after Prepare, so these are the default-style colors in effect for
                        // the code view.
                        editor.Styles[Style.Default].BackColor = Color.White;
                        editor.Styles[Style.Default].ForeColor = Color.Black;

                        editor.Width = messagePanel.Width;
                        editor.ReadOnly = true;
                        // Height comes from the line count, which is why Text is assigned before
                        // this call.
                        editor.Height = CalcBestHeight(editor);
                        editor.BorderStyle = BorderStyle.None;
                        editor.ContextMenuStrip = contextMenuStrip;
                        editor.Top = iTop + 1;

                        messagePanel.Controls.Add(editor);
                        iTop += (editor.Height + 1);
                    }
                }
            }
            SetBestHeight();
        }

        /// <summary>
        /// Builds one read-only, borderless, word-wrapping text box that shares the bubble's
        /// context menu. Its name uses the current child count, so names follow insertion order.
        /// </summary>
        private TransparentRichTextBox GetRichBoxTemplate(string sText)
        {
            var pnBoxNew = new TransparentRichTextBox()
            {
                Name = "richTextBox" + messagePanel.Controls.Count.ToString(),
                Dock = DockStyle.None,
                BorderStyle = BorderStyle.None,
                ScrollBars = RichTextBoxScrollBars.None,
                ContextMenuStrip = contextMenuStrip,
                Font = ZallaFen.GlobalSettings.WinFormsDefaultFont,
                WordWrap = true,
                ReadOnly = true,
                ForeColor = _TextColor,
            };
            // Content is filled in before width and height are set, so the height measured below
            // reflects the formatted text.
            SetFormattedTextToRichtextBox(pnBoxNew, sText);

            pnBoxNew.LinkClicked += pnBoxNew_LinkClicked;

            pnBoxNew.Width = messagePanel.Width;          
            pnBoxNew.ScrollBars = RichTextBoxScrollBars.Vertical;

            pnBoxNew.Width = messagePanel.Width;
            pnBoxNew.ScrollBars = RichTextBoxScrollBars.Vertical;
            pnBoxNew.Height = ZallaFen.Controls.IO.TransparentRichTextBox.CalcBestHeight(pnBoxNew);
            return pnBoxNew;
        }

        /// <summary>
        /// RTF input is assigned as is. Plain text without bold or header markup is assigned
        /// directly. Otherwise it is rebuilt line by line with AppendText while the selection font
        /// switches between bold and regular.
        /// </summary>
        public static void SetFormattedTextToRichtextBox(RichTextBox trb, string sText)
        {
            if (ZallaFen.Routines.IsRTFMail(sText))
            {
                trb.Rtf = sText;
                return;
            }
            bool boldFound   = Regex.IsMatch(sText, BoldTextPattern);
            bool headerFound = Regex.IsMatch(sText, HeaderTextPattern, RegexOptions.Multiline);

            if (boldFound || headerFound)
            {
                // Empty lines are kept, so blank lines in the message stay blank.
                foreach (var line in sText.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None))
                {
                    // Bold is checked first, so a line with both "##" and "**" shows bold runs at
                    // normal size and keeps its hashes. For "x **y** z" the single match sits at
                    // index 2 with length 5: "x " is appended, then bold "y", currentIndex becomes
                    // 7 and " z" follows.
                    if (Regex.IsMatch(line, BoldTextPattern))
                    {
                        var matches = Regex.Matches(line, BoldTextPattern);
                        int currentIndex = 0;

                        foreach (Match match in matches)
                        {
                            if (match.Index > currentIndex)
                            {
                                trb.AppendText(line.Substring(currentIndex, match.Index - currentIndex));
                            }
                            trb.SelectionFont = new Font(trb.Font, FontStyle.Bold);
                            trb.AppendText(match.Groups[1].Value);
                            trb.SelectionFont = new Font(trb.Font, FontStyle.Regular);

                            currentIndex = match.Index + match.Length;
                        }

                        if (currentIndex < line.Length)
                        {
                            trb.AppendText(line.Substring(currentIndex));
                        }
                    }
                    else if (Regex.IsMatch(line, HeaderTextPattern, RegexOptions.Multiline))
                    {
                        Match match = Regex.Match(line, HeaderTextPattern, RegexOptions.Multiline);
                        // Headers are drawn two points larger than the box font and bold.
                        trb.SelectionFont = new Font(trb.Font.FontFamily, trb.Font.Size + 2, FontStyle.Bold);
                        trb.AppendText(match.Groups[2].Value);
                        trb.SelectionFont = new Font(trb.Font.FontFamily, trb.Font.Size, FontStyle.Regular);
                        // Together with the newline below, every header is followed by an empty
                        // line.
                        trb.AppendText(Environment.NewLine);
                    }
                    else
                    {
                        trb.AppendText(line);                        
                    }
                    // Each line, including the last, gets a trailing newline.
                    trb.AppendText(Environment.NewLine);
                }
            }
            else
            {
                trb.Text = sText;
            }
        }
        #endregion

        #region text blocks analysing ---------------------------------------

        private void CheckCodeBlocks()
        {
            _CodeBlocks = CheckCodeBlocks(_MessageText);
        }

        /// <summary>
        /// The lazy pattern pairs fences in order and crosses newlines; with three fences only the
        /// first two form a block and the last is left in the text.
        /// </summary>
        public static MatchCollection CheckCodeBlocks(string sMessageText)
        {
            string pattern = _CodeMarkup + @"[\w\W]*?" + _CodeMarkup;
            return Regex.Matches(sMessageText, pattern);
        }

        private void CheckBoldText()
        {
            _BoldBlocks = CheckBoldText(_MessageText);
        }

        public static MatchCollection CheckBoldText(string sMessageText)
        {
            return Regex.Matches(sMessageText, BoldTextPattern);
        }

        private void CheckHeaderText()
        {
            _HeaderBlocks = CheckBoldText(_MessageText);
        }

        /// <summary>
        /// Without the Multiline option '^' only matches at the start of the whole string, so at
        /// most one header is found here.
        /// </summary>
        public static MatchCollection CheckHeaderText(string sMessageText)
        {
            return Regex.Matches(sMessageText, HeaderTextPattern);
        }

        /// <summary>
        /// Turns _CodeBlocks into ordered segments. Text before the first block and after the last
        /// is added only when non-empty. Text between two blocks is always added, even empty when
        /// blocks touch.
        /// </summary>
        private void SplitTextBlocks()
        {
            _lstTextBlocks = new List<ParamString>();
            int iStart = 0;
            int iEnd = 0;

            for (int c = 0; c < _CodeBlocks.Count; c++)
            {
                iStart = _CodeBlocks[c].Index;

                // Text vor erstem Codeblock
                if (c == 0)
                {
                    if (iStart > 0)
                    {
                        _lstTextBlocks.Add(new ParamString("TextType=Text|" +
                                                           "Text=" + _MessageText.Substring(0, iStart)));
                    }
                }
                else // Text zwischen 2 Codeblöcken
                {
                    // End of the previous block; a block at index 5 with length 20 gives 25, and a
                    // next block at 30 yields the 5-character text Substring(25, 5).
                    iEnd = (_CodeBlocks[c - 1].Index + _CodeBlocks[c - 1].Length);
                    _lstTextBlocks.Add(new ParamString("TextType=Text|" +
                                                       "Text=" + _MessageText.Substring(iEnd, (iStart - iEnd))));
                }
                // Codeblock hinzufügen
                _lstTextBlocks.Add(new ParamString("TextType=Code|" +
                                                   "Text=" + _CodeBlocks[c].Value + "|" +
                                                   "Language=" + StringUtilities.SplitInLines(_CodeBlocks[c].Value)[0].Replace("```", "")));

                // Ein Text nach den Codeblöcken
                if (c == (_CodeBlocks.Count - 1))
                {
                    iStart = (_CodeBlocks[c].Index + _CodeBlocks[c].Length);
                    if (iStart < _MessageText.Length)
                    {
                        _lstTextBlocks.Add(new ParamString("TextType=Text|" +
                                                           "Text=" + _MessageText.Substring(iStart)));
                    }
                }
            }
        }
        #endregion

        #region control sizing -----------------------------------------------
        /// <summary>
        /// Re-measures each child and stacks it one pixel below the previous one. For children of
        /// 40 and 60 px, iTop ends at 102, so the inner panel gets 102 and the control 102 + 2
        /// children + radius 30 = 134.
        /// </summary>
        public void SetBestHeight()
        {
            int iTop = 0;
            int iHeight = 0;
            for (int c = 0; c < messagePanel.Controls.Count; c++)
            {
                switch (messagePanel.Controls[c].GetType().Name)
                {
                    case "TransparentRichTextBox":
                    case "RichTextBox":
                        iHeight = ZallaFen.Controls.IO.TransparentRichTextBox.CalcBestHeight((RichTextBox)messagePanel.Controls[c]);
                        messagePanel.Controls[c].Height = iHeight;
                        messagePanel.Controls[c].Top = iTop + 1;
                        iTop += (iHeight + 1);
                        continue;
                    case "Scintilla":
                        iHeight = CalcBestHeight((Scintilla)messagePanel.Controls[c]);
                        messagePanel.Controls[c].Height = iHeight;
                        messagePanel.Controls[c].Top = iTop + 1;
                        iTop += (iHeight + 1);
                        continue;
                }
            }
            messagePanel.Height = iTop;
            this.Height = (messagePanel.Height + messagePanel.Controls.Count + sdRoundedPanel.BorderRadius);
        }

        /// <summary>
        /// Computes the same total that SetBestHeight assigns to Height, sum of heights plus one
        /// per child, plus child count and BorderRadius, without moving or resizing anything.
        /// </summary>
        public int CalcBestHeight()
        {
            int iHeight = 0;
            for (int c = 0; c < messagePanel.Controls.Count; c++)
            {
                switch (messagePanel.Controls[c].GetType().Name)
                {
                    case "TransparentRichTextBox":
                    case "RichTextBox":
                        iHeight += ((ZallaFen.Controls.IO.TransparentRichTextBox.CalcBestHeight((RichTextBox)messagePanel.Controls[c])) + 1);
                        continue;
                    case "Scintilla":
                        iHeight += (CalcBestHeight((Scintilla)messagePanel.Controls[c]) + 1);
                        continue;
                }
            }
            return (iHeight + messagePanel.Controls.Count + sdRoundedPanel.BorderRadius);
        }

        /// <summary>
        /// One line height of the default-style font plus one pixel, times the line count, plus 30;
        /// a 15 px line height with 4 lines gives 16 × 4 + 30 = 94.
        /// </summary>
        private int CalcBestHeight(Scintilla codeEditor)
        {
            return ((TextRenderer.MeasureText("Text", new Font(codeEditor.Styles[Style.Default].Font, codeEditor.Styles[Style.Default].Size)).Height + 1)
                    * codeEditor.Lines.Count) + 30;     //needed for correct calculating!
        }
        #endregion

        #region menu handling -----------------------------------------------
        /// <summary>
        /// Joins the text of all segments in panel order with newlines. The clipboard is cleared
        /// even when there is nothing to copy.
        /// </summary>
        private void MenuItemCopy_Click(object sender, EventArgs e)
        {
            string sText = "";
            for (int c = 0; c < messagePanel.Controls.Count; c++)
            {
                switch (messagePanel.Controls[c].GetType().Name)
                {
                    case "TransparentRichTextBox":
                    case "RichTextBox":
                        if (!String.IsNullOrEmpty(sText))
                        {
                            sText += Environment.NewLine;
                        }
                        sText += (messagePanel.Controls[c] as RichTextBox).Text;
                        continue;
                    case "Scintilla":
                        if (!String.IsNullOrEmpty(sText))
                        {
                            sText += Environment.NewLine;
                        }
                        sText += (messagePanel.Controls[c] as Scintilla).Text;
                        continue;
                }
            }
            Clipboard.Clear();
            if (!String.IsNullOrEmpty(sText))
            {
                Clipboard.SetText(sText);
            }
        }

        /// <summary>
        /// Only absolute http, https and mailto links are handed to the shell; other schemes are
        /// ignored and any exception is swallowed.
        /// </summary>
        private void pnBoxNew_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                Uri linkUri;
                if (Uri.TryCreate(e.LinkText, UriKind.Absolute, out linkUri) &&
                    (linkUri.Scheme == Uri.UriSchemeHttp || linkUri.Scheme == Uri.UriSchemeHttps || linkUri.Scheme == Uri.UriSchemeMailto))
                {
                    System.Diagnostics.Process.Start(linkUri.AbsoluteUri);
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region designer code ------------------------------------------------
        /// <summary>
        /// The rounded panel fills the control with radius 30, and the inner panel starts at (16,
        /// 17); ResizeControl later moves and resizes it from the radius. The one context menu is
        /// attached to both panels and to every child created later.
        /// </summary>
        private void InitializeComponent()
        {
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.MenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.sdRoundedPanel = new ZallaFen.Controls.IO.SDRoundedPanel();
            this.messagePanel = new System.Windows.Forms.Panel();
            this.contextMenuStrip.SuspendLayout();
            this.sdRoundedPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemCopy});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(122, 26);
            // 
            // MenuItemCopy
            // 
            this.MenuItemCopy.Name = "MenuItemCopy";
            this.MenuItemCopy.Size = new System.Drawing.Size(121, 22);
            this.MenuItemCopy.Text = "Kopieren";
            this.MenuItemCopy.Click += new System.EventHandler(this.MenuItemCopy_Click);
            // 
            // sdRoundedPanel
            // 
            this.sdRoundedPanel.BorderRadius = 30;
            this.sdRoundedPanel.ContextMenuStrip = this.contextMenuStrip;
            this.sdRoundedPanel.Controls.Add(this.messagePanel);
            this.sdRoundedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sdRoundedPanel.GradientAngle = 90F;
            this.sdRoundedPanel.GradientBottomColor = System.Drawing.Color.CadetBlue;
            this.sdRoundedPanel.GradientTopColor = System.Drawing.Color.DodgerBlue;
            this.sdRoundedPanel.Location = new System.Drawing.Point(0, 0);
            this.sdRoundedPanel.Name = "sdRoundedPanel";
            this.sdRoundedPanel.Size = new System.Drawing.Size(264, 166);
            this.sdRoundedPanel.TabIndex = 0;
            // 
            // messagePanel
            // 
            this.messagePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.messagePanel.ContextMenuStrip = this.contextMenuStrip;
            this.messagePanel.Location = new System.Drawing.Point(16, 17);
            this.messagePanel.Name = "messagePanel";
            this.messagePanel.Size = new System.Drawing.Size(230, 131);
            this.messagePanel.TabIndex = 0;
            // 
            // BelmeToMessageBubble
            // 
            this.Controls.Add(this.sdRoundedPanel);
            this.Name = "BelmeToMessageBubble";
            this.Size = new System.Drawing.Size(264, 166);
            this.contextMenuStrip.ResumeLayout(false);
            this.sdRoundedPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
