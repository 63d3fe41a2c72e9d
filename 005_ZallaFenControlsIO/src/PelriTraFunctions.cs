using System;
using System.IO;
using System.Drawing;
using ZallaFen;
using System.Collections;
using System.Collections.Generic;
using TXTextControl;
using AlneZo;
using System.Threading.Tasks;
using System.Text;
using System.Text.RegularExpressions;
using ZallaFen.Controls.IO;


namespace ZallaFen.Controls.IO
{
    /// <summary>
    /// The class holds no fields, so every method works only on the control and collections passed
    /// in; several methods move the control's selection or input position as a side effect, which
    /// callers see afterwards.
    /// </summary>
    public static class PelriTraFunctions
	{
        /// <summary>
        /// Result of CheckType. TextControlType is numbered from 1, so the default value 0 matches
        /// no named member, which is why CheckType overwrites its freshly constructed value with
        /// None before testing.
        /// </summary>
        public enum ControlType
        {
            TextControlType=1,
            ServerTextControlType,
            PelriTraType,
            None
        }

        /// <summary>
        /// A new array is built on every call, so the six listed table IDs cannot be altered
        /// through a returned reference.
        /// </summary>
        private static int[] AllowedDetailTableArray() { return new int[] { 1000, 2000, 3000, 4000, 5000, 6000 }; }
        /// <summary>
        /// Each read copies the array into a fresh list, so a caller may add or remove entries
        /// without changing what the next caller gets.
        /// </summary>
        public static List<int> AllowedDetailTableList
        {
            get
            {
                List<int> lst = new List<int>();
                lst.AddRange(AllowedDetailTableArray());
                return lst;
            }
        }
        /// <summary>
        /// Derives the detail-table IDs used by a field list: each field's ID divided by 1000 gives
        /// a table index, and the index times 1000 is the table ID. For example IDs 2015 and 2040
        /// both give 2000, while an ID of 15 gives index 0 and is skipped. Each table ID appears
        /// once, in the order of its first field. Every list element must be a TxControlDataField
        /// or the cast throws; an empty list gives an empty result.
        /// </summary>
        public static List<int> DetailTableList(IList marrDataFields)
        {
            List<int> lstDetailTableList = new List<int>();
            
            for (int iField = 0; iField < marrDataFields.Count; iField++)
            {
                TxControlDataField tmpField = ((TxControlDataField)marrDataFields[iField]);

                      // The quotient is passed through DataHandler.CInt before use, so the table
                      // index is taken as that call's integer result.
                      int iTableId = DataHandler.CInt(tmpField.ID / 1000);
                if (iTableId >= 1)
                {
                    // Multiplying back by 1000 maps every field of a table group to the same table
                    // ID, so the duplicate check on the next step can collapse them.
                    int iParentId = 1000 * iTableId; ;
                    if (!lstDetailTableList.Contains(iParentId)) { lstDetailTableList.Add(iParentId); }
                }
            }
            return lstDetailTableList;
        }
        /// <summary>
        /// Matches only on the unqualified runtime type name, so a subclass with another name
        /// yields None and a null argument yields None too; callers treat None as "do nothing" or
        /// "return a default".
        /// </summary>
        public static ControlType CheckType(object textControl)
        {
            // Constructing the enum yields 0, which is not a named member, so None is assigned
            // before any match is tried.
            ControlType ret = new ControlType();
            ret = ControlType.None;
            if (textControl != null)
            {
                switch (textControl.GetType().Name)
                {
                    case "TextControl":
                        ret = ControlType.TextControlType;
                        break;
                    case "ServerTextControl":
                        ret = ControlType.ServerTextControlType;
                        break;
                    case "PelriTra":
                        ret = ControlType.PelriTraType;
                        break;
                }
            }
            return ret;
        }
        /// <summary>
        /// Empties the whole document by selecting everything and clearing the selection. For an
        /// unrecognised control nothing happens and no error is raised.
        /// </summary>
        public static void ClearTextControl(object textControl)
        {
            switch (CheckType(textControl))
            {
                case ControlType.TextControlType:
                    ((TextControl)textControl).SelectAll();
                    ((TextControl)textControl).Clear();
                    break;
                case ControlType.ServerTextControlType:
                    ((ServerTextControl)textControl).SelectAll();
                    ((ServerTextControl)textControl).Clear();
                    break;
                case ControlType.PelriTraType:
                    ((PelriTra)textControl).TextControl.SelectAll();
                    ((PelriTra)textControl).TextControl.Clear();
                    break;
            }
        }

        /// <summary>
        /// Shorthand for ConvertTextTo with RTF output; a null control makes ConvertTextTo create
        /// and dispose its own.
        /// </summary>
        public static string ConvertTextToRTF(string text, TXTextControl.ServerTextControl serverTextControl = null) {
            return ConvertTextTo(text, serverTextControl, StringStreamType.RichTextFormat);
        }
        /// <summary>
        /// Loads plain text and saves it in streamType. If no control is passed, a new
        /// ServerTextControl is created and disposed again before returning. Any failure is
        /// swallowed and gives an empty string.
        /// </summary>
        public static string ConvertTextTo(string text, TXTextControl.ServerTextControl serverTextControl = null, StringStreamType streamType = StringStreamType.RichTextFormat) {

            // Ownership is recorded before the parameter is replaced, so the finally block
            // disposes only a control made here; a control passed by the caller stays alive but
            // ends up holding the converted text.
            bool bOwnControl = serverTextControl == null;
            if(serverTextControl == null) {
                serverTextControl = new TXTextControl.ServerTextControl();
                // A newly constructed ServerTextControl is created before any load or save is
                // tried on it.
                serverTextControl.Create();
            }

            // Stays empty when loading or saving throws, because the catch below discards the
            // exception; callers therefore get "" rather than an error.
            string strText = "";

            try
            {

                // The control is emptied first, so a caller's reused control starts from an empty
                // document.
                ClearTextControl(serverTextControl);
                // The input is read as plain text, so any markup characters in it are kept as
                // literal text in the output.
                serverTextControl.Load(text, StringStreamType.PlainText);

                // Save writes the whole document in the requested format into strText.
                serverTextControl.Save(out strText, streamType);


                // Only HTML output is trimmed. The non-greedy pattern with Singleline matches from
                // the first body tag across line breaks to the first closing body tag; the match
                // includes both tags. For example a document with a head section and body
                // "<p>a</p>" becomes the html start tag, a newline, the body element, a newline
                // and the html end tag, dropping the head.
                if (string.IsNullOrEmpty(strText)==false && streamType == StringStreamType.HTMLFormat) {
                    string pattern = @"<body.*?>(.*?)</body>";
                    string sRes = Regex.Match(strText, pattern, RegexOptions.Singleline).Value;
                    // When no body element is found the full saved HTML is returned unchanged.
                    if (!string.IsNullOrEmpty(sRes)) {
                        strText = "<html>" + System.Environment.NewLine + sRes + System.Environment.NewLine + "</html>";
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
            finally
            {
                // Runs on success and on failure, so a control created by this method never
                // outlives the call.
                if (bOwnControl) { serverTextControl.Dispose(); }
            }
            
            return strText;
        }
        /// <summary>
        /// Shorthand for ConvertHTMLTo with RTF output.
        /// </summary>
        public static string ConvertHTMLToRTF(string htmlText, TXTextControl.ServerTextControl serverTextControl = null) {
            return ConvertHTMLTo(htmlText, serverTextControl, StringStreamType.RichTextFormat);
        }
        /// <summary>
        /// Same ownership and error rules as ConvertTextTo: a missing control is created and
        /// disposed here, a caller's control is cleared and reused, and any failure gives an empty
        /// string. Unlike ConvertTextTo the saved result is returned without trimming.
        /// </summary>
        public static string ConvertHTMLTo(string htmlText, TXTextControl.ServerTextControl serverTextControl = null, StringStreamType streamType = StringStreamType.RichTextFormat) {

            // Ownership is captured before the null parameter is replaced, so only a control built
            // here is disposed.
            bool bOwnControl = serverTextControl == null;
            if (serverTextControl == null) {
                serverTextControl = new TXTextControl.ServerTextControl();
                serverTextControl.Create();
            }

            string strText = "";

            try
            {

                ClearTextControl(serverTextControl);
                // The input is parsed as HTML, so tags become formatting rather than literal text.
                serverTextControl.Load(htmlText, StringStreamType.HTMLFormat);

                serverTextControl.Save(out strText, streamType);
            }
            catch (System.Exception ex)
            {
            }
            finally
            {
                if (bOwnControl) { serverTextControl.Dispose(); }
            }

            return strText;
        }

        /// <summary>
        /// Shorthand for ConvertRTFTo with HTML output.
        /// </summary>
        public static string ConvertRTFToHTML(string rtfText, TXTextControl.ServerTextControl serverTextControl = null) {
            return ConvertRTFTo(rtfText, serverTextControl, StringStreamType.HTMLFormat);
        }
        /// <summary>
        /// Loads RTF and saves it in streamType, HTML by default. Unlike ConvertTextTo, HTML output
        /// here keeps the complete document including the head. Failures are swallowed and give an
        /// empty string.
        /// </summary>
        public static string ConvertRTFTo(string rtfText, TXTextControl.ServerTextControl serverTextControl = null, StringStreamType streamType = StringStreamType.HTMLFormat) {

            // Only a control created in this method is disposed in the finally block.
            bool bOwnControl = serverTextControl == null;
            if (serverTextControl == null) {
                serverTextControl = new TXTextControl.ServerTextControl();
                serverTextControl.Create();
            }

            string strText = "";

            try
            {

                ClearTextControl(serverTextControl);
                // The input is parsed as RTF; text that is not valid RTF makes Load throw, which
                // ends in an empty result.
                serverTextControl.Load(rtfText, StringStreamType.RichTextFormat);

                serverTextControl.Save(out strText, streamType);
            }
            catch (System.Exception ex)
            {
            }
            finally
            {
                if (bOwnControl) { serverTextControl.Dispose(); }
            }

            return strText;
        }

        /// <summary>
        /// Copies the visible document into a new ServerTextControl through the internal Unicode
        /// binary format, which carries the full document content rather than a lossy text form.
        /// The returned control is not disposed here, so the caller owns it.
        /// </summary>
        public static ServerTextControl GetCurrentDocument(TextControl ctlX)
        {
            TXTextControl.ServerTextControl serverTextControl = new TXTextControl.ServerTextControl();
            serverTextControl.Create();
            byte[] bytes = null;
            // Save fills the byte array that the following Load reads; the two calls use the same
            // binary format so the copy round-trips.
            ctlX.Save(out bytes, TXTextControl.BinaryStreamType.InternalUnicodeFormat);
            serverTextControl.Load(bytes, TXTextControl.BinaryStreamType.InternalUnicodeFormat);
            return serverTextControl;
        }
        /// <summary>
        /// Reverse of GetCurrentDocument: the server control's document replaces the content of
        /// textControl. The server control itself is not changed or disposed.
        /// </summary>
        public static void LoadServerDocument(ServerTextControl serverControl, TextControl textControl)
        {
            byte[] bytes = null;
            serverControl.Save(out bytes, TXTextControl.BinaryStreamType.InternalUnicodeFormat);
            textControl.Load(bytes, TXTextControl.BinaryStreamType.InternalUnicodeFormat);
        }

        /// <summary>
        /// Puts the cursor after the last character by using the text length as a character
        /// position. Unsupported controls are ignored; exceptions are shown as standard messages.
        /// </summary>
        public static void CursorEnd(object textControl)
		{
			try
			{
				switch (CheckType(textControl))
				{
					case ControlType.TextControlType:
							((TextControl)textControl).InputPosition = new InputPosition(((TextControl)textControl).Text.Length);
						break;
                    case ControlType.ServerTextControlType:
                            ((ServerTextControl)textControl).InputPosition = new InputPosition(((ServerTextControl)textControl).Text.Length);
                        break;
                    case ControlType.PelriTraType:
                        ((PelriTra)textControl).TextControl.InputPosition = new InputPosition(((PelriTra)textControl).TextControl.Text.Length);
                        break;
                }
			}
			catch(System.Exception ex)
			{
				HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
			}
		}
		public static void CursorHome(object textControl)
		{
			try
			{
				// A single position object serves every branch because only one branch runs.
				InputPosition ip = new InputPosition(1, 1, 0);

				switch (CheckType(textControl))
				{
					case ControlType.TextControlType:
                            ((TextControl)textControl).InputPosition = ip;
						break;
                    case ControlType.ServerTextControlType:
                            ((ServerTextControl)textControl).InputPosition = ip;
                        break;
                    case ControlType.PelriTraType:
                        ((PelriTra)textControl).TextControl.InputPosition = ip;
                        break;
                }
			}
			catch(System.Exception ex)
			{
				HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
			}
		}
		
		/// <summary>
		/// Replaces the current selection (or inserts at the cursor when nothing is selected) with
		/// a form-feed character.
		/// </summary>
		public static void InsertFormFeed(object textControl)
		{
			try
			{
				switch (CheckType(textControl))
				{
					case ControlType.TextControlType:
						((TextControl)textControl).Selection.Text = "\f";
						break;
                    case ControlType.ServerTextControlType:
                            ((ServerTextControl)textControl).Selection.Text = "\f";
                        break;
                    case ControlType.PelriTraType:
                        ((PelriTra)textControl).TextControl.Selection.Text = "\f";
                        break;
                }
			}
			catch(System.Exception ex)
			{
				HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
			}
		}
		/// <summary>
		/// Replaces the current selection with a line-feed character.
		/// </summary>
		public static void InsertLineFeed(object textControl)
		{
			try
			{
				switch (CheckType(textControl))
				{
					case ControlType.TextControlType:
						((TextControl)textControl).Selection.Text = "\n";
						break;
                    case ControlType.ServerTextControlType:
                            ((ServerTextControl)textControl).Selection.Text = "\n";
                        break;
                    case ControlType.PelriTraType:
                        ((PelriTra)textControl).TextControl.Selection.Text = "\n";
                        break;
                }
			}
			catch(System.Exception ex)
			{
				HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
			}
		}

		/// <summary>
		/// Returns the live Selection object of the underlying control, or null for an unsupported
		/// or null control; callers such as GotoDetailTableCell check for null before using it.
		/// </summary>
		public static Selection GetCurrentSelection(object textControl)
		{
			ControlType ct = CheckType(textControl);
			Selection sel = null;

			switch (ct)
			{
				case ControlType.TextControlType:
					sel = ((TextControl)textControl).Selection;
					break;
				case ControlType.ServerTextControlType:
					sel = ((ServerTextControl)textControl).Selection;
					break;
                case ControlType.PelriTraType:
                    sel = ((PelriTra)textControl).TextControl.Selection;
                    break;
            }
			return sel;
		}
		/// <summary>
		/// Returns the control's InputPosition, or null for unsupported controls; ScrollToPage
		/// dereferences the result directly, so it needs a supported control.
		/// </summary>
		public static InputPosition GetCurrentInputPosition(object textControl)
		{
			ControlType ct = CheckType(textControl);
			InputPosition ip = null;

			switch (ct)
			{
				case ControlType.TextControlType:
					ip = ((TextControl)textControl).InputPosition;
					break;
				case ControlType.ServerTextControlType:
                        ip = ((ServerTextControl)textControl).InputPosition;
					break;
                case ControlType.PelriTraType:
                    ip = ((PelriTra)textControl).TextControl.InputPosition;
                    break;
            }
			return ip;
		}
		/// <summary>
		/// Collects the tables of the main text into a list. Unsupported controls give an empty
		/// list rather than null.
		/// </summary>
		public static List<TXTextControl.Table> GetAllTables(object textControl)
		{
			List<TXTextControl.Table> tbls = new List<TXTextControl.Table>();

			ControlType ct = CheckType(textControl);
			TableBaseCollection.TableEnumerator tEnum = null;

			switch (ct)
			{
				case ControlType.TextControlType:
					tEnum = ((TextControl)textControl).Tables.GetEnumerator();
					break;
				case ControlType.ServerTextControlType:
					// The ServerTextControl and PelriTra branches cast the returned enumerator to
					// TableEnumerator so that all branches fill the same variable.
					tEnum = (TableBaseCollection.TableEnumerator)((ServerTextControl)textControl).Tables.GetEnumerator();
					break;
                case ControlType.PelriTraType:
                    tEnum = (TableBaseCollection.TableEnumerator)((PelriTra)textControl).TextControl.Tables.GetEnumerator();
                    break;
            }

			if (tEnum != null)
			{
				while (tEnum.MoveNext())
				{
					Table tbl = (Table)tEnum.Current;
					// Null entries from the enumerator are skipped, so the list holds only real
					// tables.
					if (tbl != null)
					{
						tbls.Add(tbl);
					}
				}
			}
			return tbls;
		}
		
		/// <summary>
		/// Only TextControl and PelriTra have a scroll position here; a ServerTextControl or
		/// unsupported control yields the origin, which ScrollToTextPosition and ScrollToLine treat
		/// as "do not scroll".
		/// </summary>
		public static Point GetScrollLocation(object textControl)
		{
			Point p = new Point(0, 0);
		
			switch (CheckType(textControl))
			{
				case ControlType.TextControlType:
					p = ((TextControl)textControl).ScrollLocation;
					break;
                case ControlType.PelriTraType:
                    p = ((PelriTra)textControl).TextControl.ScrollLocation;
                    break;
            }
			return p;
		}
		
		/// <summary>
		/// Page count of the document, or 0 when the control is not supported; ScrollToPage uses it
		/// as the upper bound.
		/// </summary>
		public static int PagesCount(object textControl)
		{
			int iC = 0;
		
			switch (CheckType(textControl))
			{
				case ControlType.TextControlType:
						iC = ((TextControl)textControl).Pages;
					break;
				case ControlType.ServerTextControlType:
                        iC = ((ServerTextControl)textControl).Pages;
					break;
                case ControlType.PelriTraType:
                    iC = ((PelriTra)textControl).TextControl.Pages;
                    break;
            }
			return iC;
		}



        /// <summary>
        /// Sets the zoom so a whole page fits inside the control. Only TextControl and PelriTra are
        /// handled; other inputs do nothing yet still return true. Exceptions are passed to
        /// HandleException with onEx and yield false.
        /// </summary>
        public static bool FitToWindow(object textControl, PelriTra.enuExHandling onEx)
        {
            try
            {
                TextControl txCtl = null;
                // Fixed allowance added to the page size to leave room for borders and scrollbars.
                int iBorderAndScrollbarDims = 65;

                switch (CheckType(textControl))
                {
                    case ControlType.TextControlType:
                        txCtl = (TextControl)textControl;
                        break;
                    case ControlType.PelriTraType:
                        txCtl = ((PelriTra)textControl).TextControl;
                        break;
                }

                if (txCtl != null)
                {
                    // The page unit is switched to points before reading the page size, and the
                    // switch remains in effect afterwards.
                    txCtl.PageUnit = MeasuringUnit.Point;



                    System.Drawing.Graphics graph = txCtl.CreateGraphics();
                    // Converts between twips (1440 per inch) and pixels at the screen DPI,
                    // truncated to an integer: at 96 DPI this gives 15.
                    int iMultiplicator = (int)(1440.0F / graph.DpiX);
                    SectionFormat objSectionFormat = txCtl.Sections.GetItem().Format;


                    // Percent zoom that fits the page width. For example a control 800 wide, a
                    // page width of 12240 at 96 DPI gives 12240 / 15 + 65 = 881, and 100 * 800 /
                    // 881 is about 90.8, which becomes a zoom of 90.
                    double x = 100 * txCtl.Width / (objSectionFormat.PageSize.Width / iMultiplicator + iBorderAndScrollbarDims);
                    double y = 100 * txCtl.Height / (objSectionFormat.PageSize.Height / iMultiplicator + iBorderAndScrollbarDims);

                    // The smaller of the two ratios is used so that both the page width and the
                    // page height fit.
                    if (x < y)
                    {
                        txCtl.ZoomFactor = (int)x;
                    }
                    else
                    {
                        txCtl.ZoomFactor = (int)y;
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                HandleException(ex, onEx, false);
                return false;
            }
        }
        /// <summary>
        /// Like FitToWindow but fits only the page width, so the page may need vertical scrolling;
        /// the larger allowance of 200 leaves more room at the sides.
        /// </summary>
        public static bool FitToWidth(object textControl, PelriTra.enuExHandling onEx)
        {
            try
            {
                TextControl txCtl = null;
                int iBorderAndScrollbarDims = 200;

                switch (CheckType(textControl))
                {
                    case ControlType.TextControlType:
                        txCtl = (TextControl)textControl;
                        break;
                    case ControlType.PelriTraType:
                        txCtl = ((PelriTra)textControl).TextControl;
                        break;
                }

                if (txCtl != null)
                {
                    txCtl.PageUnit = MeasuringUnit.Point;

                    System.Drawing.Graphics graph = txCtl.CreateGraphics();
                    int iMultiplicator = (int)(1440.0F / graph.DpiX);
                    SectionFormat objSectionFormat = txCtl.Sections.GetItem().Format;
                    // For example a control 800 wide and a page width of 12240 at 96 DPI give 100
                    // * 800 / (816 + 200), about 78.7, so the zoom becomes 78.
                    double x = 100 * (txCtl.Width) / (objSectionFormat.PageSize.Width / iMultiplicator + iBorderAndScrollbarDims);
                    txCtl.ZoomFactor = (int)x;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                HandleException(ex, onEx, false);
                return false;
            }
        }

        /// <summary>
        /// Navigation targets for ScrollToPage; next and previous are relative to the page of the
        /// current input position.
        /// </summary>
        public enum TXNavigationType
		{
            nextPage = 0,
            previousPage = 1,
            lastPage = 2,
            firstPage = 3
        }
        /// <summary>
        /// Moves the cursor to the start of the target page and, for visible controls, scrolls so
        /// that position is at the top. Returns false only when an exception reaches the catch,
        /// which then applies onEx.
        /// </summary>
        public static bool ScrollToPage(object textControl, TXNavigationType direction, PelriTra.enuExHandling onEx)
		{
			try
			{
				int iPage = 0;
				int iPages = PagesCount(textControl);
				ControlType ct = CheckType(textControl);

				// Example: with 5 pages and the cursor on page 2, nextPage gives 3, previousPage
				// gives 1, lastPage 5 and firstPage 1.
				switch (direction)
				{
                    case TXNavigationType.firstPage:
						iPage = 1;
						break;
                    case TXNavigationType.lastPage:
						iPage = iPages;
						break;
                    case TXNavigationType.nextPage:
						iPage = GetCurrentInputPosition(textControl).Page + 1;
						break;
                    case TXNavigationType.previousPage:
						iPage = GetCurrentInputPosition(textControl).Page - 1;
						break;
				}

				// A target beyond the last page, such as nextPage while on the final page, is
				// skipped and the method still returns true.
				if(iPage <= iPages)
				{
					InputPosition ip = new InputPosition(iPage, 1, 0);
					
					switch (ct)
					{
						case ControlType.TextControlType:
								((TextControl)textControl).InputPosition = ip;
								((TextControl)textControl).ScrollLocation = new System.Drawing.Point(0, ip.Location.Y);
							break;
						case ControlType.ServerTextControlType:
                                ((ServerTextControl)textControl).InputPosition = ip;
                            break;
                        case ControlType.PelriTraType:
                            ((PelriTra)textControl).TextControl.InputPosition = ip;
                            ((PelriTra)textControl).TextControl.ScrollLocation = new System.Drawing.Point(0, ip.Location.Y);
                            break;
                    }
				}
				return true;
			}
			catch (System.Exception ex)
			{
				HandleException(ex, onEx, false);
				return false;
			}
		}
		/// <summary>
		/// Scrolls vertically so the character at textPosition is at the top. Nothing happens when
		/// the current scroll location is the origin, which also covers ServerTextControl and
		/// unsupported controls since GetScrollLocation returns the origin for them.
		/// </summary>
		public static void ScrollToTextPosition(object textControl, int textPosition)
		{
			Point p = GetScrollLocation(textControl);
				
			if(p != new Point(0, 0))
			{
				ControlType ct = CheckType(textControl);

				switch (ct)
				{
					case ControlType.TextControlType:
						// TextChars is indexed from 1, so textPosition + 1 is the character at the
						// zero-based textPosition; a position past the end falls back to the last
						// line, whose index in the one-based Lines collection equals its Count.
						if(textPosition + 1 <= ((TextControl)textControl).TextChars.Count)
						{
							p = new Point(0, ((TextControl)textControl).TextChars[textPosition + 1].Bounds.Y);
						}
						else
						{
							p = new Point(0, ((TextControl)textControl).Lines[((TextControl)textControl).Lines.Count].TextBounds.Y);
						}
						((TextControl)textControl).ScrollLocation = p;
						break;
                    case ControlType.PelriTraType:
                        TXTextControl.TextControl txControl = ((PelriTra)textControl).TextControl;
                        if (textPosition + 1 <= txControl.TextChars.Count)
                        {
                            p = new Point(0, txControl.TextChars[textPosition + 1].Bounds.Y);
                        }
                        else
                        {
                            p = new Point(0, txControl.Lines[txControl.Lines.Count].TextBounds.Y);
                        }
                        txControl.ScrollLocation = p;
                        break;
                }
            }
		}
		/// <summary>
		/// Scrolls so the given one-based line is at the top, clamping a line number above the
		/// count to the last line; like ScrollToTextPosition it does nothing while the view is
		/// still at the origin.
		/// </summary>
		public static void ScrollToLine(object textControl, int line)
		{
			Point p = GetScrollLocation(textControl);
			if(p != new Point(0, 0))
			{
				ControlType ct = CheckType(textControl);

				switch (ct)
				{
					case ControlType.TextControlType:
						if(line <= ((TextControl)textControl).Lines.Count)
						{
							p = new Point(0, ((TextControl)textControl).Lines[line].TextBounds.Y);
						}
						else
						{
							p = new Point(0, ((TextControl)textControl).Lines[((TextControl)textControl).Lines.Count].TextBounds.Y);
						}
						((TextControl)textControl).ScrollLocation = p;
						break;
                    case ControlType.PelriTraType:
                        TXTextControl.TextControl txControl = ((PelriTra)textControl).TextControl;
                        // Same clamping as the TextControl branch, applied to the control wrapped
                        // by PelriTra.
                        if (line <= txControl.Lines.Count)
                        {
                            p = new Point(0, txControl.Lines[line].TextBounds.Y);
                        }
                        else
                        {
                            p = new Point(0, txControl.Lines[txControl.Lines.Count].TextBounds.Y);
                        }
                        txControl.ScrollLocation = p;
                        break;
                }
            }
		}

		/// <summary>
		/// Convenience overload that does not request scrolling.
		/// </summary>
		public static bool GotoDetailTableCell(object textControl, int detailTableId, int Row, int Col, PelriTra.enuExHandling onEx)
		{
			return GotoDetailTableCell(textControl, detailTableId, Row, Col, false, onEx);
		}
		/// <summary>
		/// Finds the detail table by ID and moves the cursor into its cell. The lookup uses
		/// ExThrow, so a missing table ends in this method's catch, where onEx is applied with
		/// extended messages and the result stays false.
		/// </summary>
		public static bool GotoDetailTableCell(object textControl, int detailTableId, int Row, int Col, bool ScrollTo, PelriTra.enuExHandling onEx)
		{
			bool ret = false;
			try
			{
				Table tbl = DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExThrow);

                // Row and Col are passed on as zero-based indices; the Table overload converts
                // them.
                ret = GotoDetailTableCell(textControl, tbl, Row, Col, onEx);
            }
			catch(System.Exception ex)
			{
				HandleException(ex, onEx, true);
			}

			return ret;
		}
		/// <summary>
		/// Table-based overload that does not request scrolling.
		/// </summary>
		public static bool GotoDetailTableCell(object textControl, Table tbl, int Row, int Col, PelriTra.enuExHandling onEx)
		{
			return GotoDetailTableCell(textControl, tbl, Row, Col, false, onEx);
		}
		/// <summary>
		/// Selects the content of the cell at zero-based Row and Col and returns true. A negative
		/// row or a cell that does not exist is turned into an exception naming the row and column,
		/// which is then handled per onEx, and the result is false.
		/// </summary>
		public static bool GotoDetailTableCell(object textControl, Table tbl, int Row, int Col, bool ScrollTo, PelriTra.enuExHandling onEx)
		{
			bool ret = false;
			try
			{
				bool error = false;
				if(Row < 0)
				{
					error = true;
				}
				else
				{
					// The cell collection is one-based, hence the +1 on both indices; for Row 0,
					// Col 0 this is cell (1, 1).
					TableCell cell = tbl.Cells.GetItem(Row + 1, Col + 1);

					if(cell == null)
					{
						error = true;
					}
					else
					{
						Selection sel = GetCurrentSelection(textControl);
						if(sel != null)
						{
							// The selection is only reset when it does not already start at the
							// cell, so an existing selection starting there keeps its length.
							if(sel.Start != cell.Start)
							{
								sel.Start = cell.Start;
								sel.Length = cell.Length;
							}
							// Scrolling is only attempted when requested and uses the new
							// selection start as the text position.
							if (ScrollTo) { ScrollToTextPosition(textControl, sel.Start); }
						}
					}
				}

				if (error) throw new System.Exception("Error setting cursor into Row " + Row.ToString() + ", Col " + Col.ToString() + " !");
				ret = true;
			}
			catch(System.Exception ex)
			{
				HandleException(ex, onEx, true);
			}
			return ret;
		}


		/// <summary>
		/// Overload that inserts with no skip list, unformatted text and AllowPageBreak false on
		/// the new row.
		/// </summary>
		public static int DetailRowInsert(object textControl, int Row, TxControlParamString PosDatas, PelriTra.enuExHandling OnEx, int detailTableId, Dictionary<string, TxControlDataField> arrDataFields, ref IList arrPosDatas, Dictionary<int, List<TxControlDataField>> arrFieldsInColumns)
		{
			return DetailRowInsert(textControl, Row, PosDatas, OnEx, detailTableId, arrDataFields, ref arrPosDatas, null, false, false, arrFieldsInColumns);
		}
        /// <summary>
        /// Inserts a data row into a detail table, records its position data in arrPosDatas at the
        /// same index and fills its cells. Row -1 means "above the row holding the cursor". Returns
        /// the zero-based index of the new row, or -1 when anything fails, after onEx is applied
        /// with extended messages.
        /// </summary>
        public static int DetailRowInsert(object textControl, int Row, TxControlParamString PosDatas, PelriTra.enuExHandling OnEx, int detailTableId, Dictionary<string, TxControlDataField> arrDataFields, ref IList arrPosDatas, List<int> lstSkipFields, bool Formated, bool RowAllowPageBreak, Dictionary<int, List<TxControlDataField>> arrFieldsInColumns)
        {
            int retRow = -1;

            try
            {
                // ExThrow makes a missing table raise an exception, so the later code can use tbl
                // without a null check.
                Table tbl = DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExThrow);
                if (Row == -1)
                {
                    int iTmpRow = -1;
                    if (tbl != null)
                    {
                        if (tbl.ID == detailTableId)
                        {
                            // The parameterless GetItem gives the row at the cursor; its one-based
                            // number minus 1 is the zero-based row. Example: in a table with two
                            // data rows and the field row, a cursor in the field row gives 3 - 1 =
                            // 2.
                            iTmpRow = tbl.Rows.GetItem().Row - 1;
                        }
                    }
                    // If the table found does not carry the requested ID, -1 is kept, and
                    // GotoDetailTableCell below rejects the negative row, so the insert fails.
                    retRow = iTmpRow;
                }
                else
                {
                    retRow = Row;
                }
                int rowCount = tbl.Rows.Count;
                // Puts the cursor in column 0 of the target row so the row insert below happens
                // there; with ExThrow any failure jumps straight to this method's catch.
                GotoDetailTableCell(textControl, tbl, retRow, 0, PelriTra.enuExHandling.ExThrow);
                // Invariant: every row except the final field row has exactly one entry in
                // arrPosDatas. Example: 3 table rows require 2 entries. A mismatch aborts through
                // ThrowFatalError before the table is touched.
                if (arrPosDatas.Count != rowCount-1)
                {
                    ThrowFatalError();
                }
                // Cell filling needs the column grouping; without it the insert is refused through
                // ThrowPrintError.
                if(arrFieldsInColumns == null)
                {
                    ThrowPrintError();
                }
                    // Adds one row above the cursor row, so the new row takes the one-based
                    // position retRow + 1 and the old row moves down by one. Continuing the
                    // example above, retRow 2 inserts a new third row and the field row becomes
                    // row 4.
                    if (tbl.Rows.Add(TableAddPosition.Above, 1))
                    {
                        tbl.Rows.GetItem(retRow + 1).AllowPageBreak = RowAllowPageBreak;
                        // Inserting at the same zero-based index keeps arrPosDatas aligned with
                        // the table rows after the shift.
                        arrPosDatas.Insert(retRow, PosDatas.String);
                        DetailRowSet(textControl, retRow, PosDatas, detailTableId, arrDataFields, arrPosDatas, lstSkipFields, Formated, arrFieldsInColumns);
                    }
                    else
                    {
                        // When the first insert fails, the selection is collapsed to the cursor
                        // and the insert is tried once more before giving up.
                        GetCurrentSelection(textControl).Length = 0;
                        if (tbl.Rows.Add(TableAddPosition.Above, 1))
                        {
                            tbl.Rows.GetItem(retRow + 1).AllowPageBreak = RowAllowPageBreak;
                            arrPosDatas.Insert(retRow, PosDatas.String);
                            DetailRowSet(textControl, retRow, PosDatas, detailTableId, arrDataFields, arrPosDatas, lstSkipFields, Formated, arrFieldsInColumns);
                        }
                        else
                        {
                            // Both attempts failed; the exception reaches the catch below, which
                            // returns -1.
                            throw new System.Exception("Fataler Fehler - Neue Zeile konnte nicht eingefügt werden !");
                        }
                    }
            }
            catch (System.Exception ex)
            {
                retRow = -1;
                HandleException(ex, OnEx, true);
            }
            return retRow;
        }

        /// <summary>
        /// Inserts iRows rows above the cursor in a detail table and returns whether it worked. A
        /// missing table gives false without an error. On a failed first try the cursor is put into
        /// the first cell with no selection and the rows are added there, i.e. at the top of the
        /// table.
        /// </summary>
        public static bool DetailTableRowsInsert(object textControl, int detailTableId, int iRows)
        {
            bool ret = false;
            Table tbl = DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExIgnore);
            if (tbl != null)
            {
                ret = tbl.Rows.Add(TableAddPosition.Above, iRows);
                if (ret == false)
                {
                    tbl.Cells.GetItem(1, 1).Select();
                    GetCurrentSelection(textControl).Length = 0;
                    ret = tbl.Rows.Add(TableAddPosition.Above, iRows);
                }
            }
            return ret;
        }

        /// <summary>
        /// Uses ExIgnore so a missing table is reported only through the false result, never as an
        /// exception or message.
        /// </summary>
        public static bool DetailTableExists(object textControl, int detailTableId)
		{
			if (DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExIgnore) != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// Writes every column of one detail row from the position data in PosDatas. The position
        /// type read from PosDatas decides in DetailRowSetField whether skipped fields hide a
        /// column. Errors while reading the type abort the whole row and are shown as standard
        /// messages.
        /// </summary>
        public static void DetailRowSet(object textControl, int Row, TxControlParamString PosDatas, int detailTableId, Dictionary<string, TxControlDataField> arrDataFields, IList arrPosDatas, List<int> lstSkipFields, bool Formated, Dictionary<int, List<TxControlDataField>> arrFieldsInColumns, bool bUseParallel = false)
        {
            string sPosType = "N";
            try
            {
                sPosType = PosDatas.GetValue("PosType").ToString();

                // In the parallel path, columns are handled on several threads, but only one at a
                // time writes to the control.
                if (bUseParallel == true)
                {
                    // Each column runs as a separate task, but the lock on the control object
                    // means only one task writes at a time, so columns may be written in any
                    // order.
                    Parallel.ForEach(arrFieldsInColumns, item =>
                    {
                        lock (textControl)
                        {
                            DetailRowSetField(textControl, Row, PosDatas, detailTableId, sPosType, arrDataFields, arrPosDatas, lstSkipFields, item, Formated);
                        }
                    });
                }
                else
                {
                    // Sequential path: columns are written in the dictionary's enumeration order.
                    foreach (KeyValuePair<int, List<TxControlDataField>> item in arrFieldsInColumns)
                    {
                        DetailRowSetField(textControl, Row, PosDatas, detailTableId, sPosType, arrDataFields, arrPosDatas, lstSkipFields, item, Formated);
                    }
                }
            }
            catch (System.Exception ex)
            {
                HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
            }
        }
        /// <summary>
        /// Builds and writes the text of one column of one row. Any error is shown and limited to
        /// this column, so the other columns of the row are still written.
        /// </summary>
        private static void DetailRowSetField(object textControl, int Row, TxControlParamString PosDatas, int detailTableId, string sPosType, Dictionary<string, TxControlDataField> arrDataFields, IList arrPosDatas, List<int> lstSkipFields, KeyValuePair<int, List<TxControlDataField>> item, bool Formated)
        {
                try
                {
                    bool colSkipped = false;
                    List<TxControlDataField> lstDataFieldsInCol = item.Value;
                    if (lstSkipFields != null)
                    {
                        // Skipping applies only to rows whose position type is T, H or S; for any
                        // other type every column is written even when lstSkipFields lists its
                        // fields.
                        if (sPosType == "T" || sPosType == "H" || sPosType == "S")
                        {
                            foreach (TxControlDataField tmpField in lstDataFieldsInCol)
                            {
                                // One listed field is enough to leave the whole column untouched,
                                // including fields not in the list.
                                if (lstSkipFields.Contains(tmpField.ID))
                                {
                                    colSkipped = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (colSkipped == false)
                    {
                        string sTmpText = "";
                        string sVal = "";
                        TxControlDataField PrevField = null;
                        // Joins the formatted values: fields on the same TextRow are separated by
                        // a space and a change of TextRow starts a new line. Example: fields on
                        // text rows 5, 5 and 6 with values 1, 2 and 3 give "1 2" and "3" on two
                        // lines.
                        foreach (TxControlDataField tmpField in lstDataFieldsInCol)
                        {
                            sVal = FormatValue(tmpField, PosDatas.GetValue(tmpField.Name));
                            // While the text is still empty the next value starts it without a
                            // separator, so empty leading values leave no stray space or line
                            // break.
                            if (sTmpText.Length == 0)
                            {
                                sTmpText = sVal;
                            }
                            else if (PrevField.TextRow == tmpField.TextRow)
                            {
                                sTmpText += " " + sVal;
                            }
                            else
                            {
                                sTmpText += "\n" + sVal;
                            }
                            PrevField = tmpField;
                        }

                        // Formatted writing also reapplies each field's bold, italic and font size
                        // inside the cell; plain writing only sets the text.
                        if (Formated)
                        {
                            DetailTableSetTextF(textControl, Row, item.Key, sTmpText, detailTableId, arrPosDatas, arrDataFields, lstDataFieldsInCol);
                        }
                        else
                        {
                            DetailTableSetText(textControl, Row, item.Key, sTmpText, detailTableId);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
                }
        }
        /// <summary>
        /// Changes one field's value in the stored position data of Row and refreshes the table
        /// cell of that field's column. The updated parameter string is written back to arrPosDatas
        /// before any table work, so the stored data changes even when the field is unknown or has
        /// no column. Errors are shown as standard messages.
        /// </summary>
        public static void DetailColSetValue(object textcontrol, int Row, string Fieldname, object Value, int detailTableId, Dictionary<string, TxControlDataField> arrDataFields, ref IList arrPosDatas, bool Formated, Dictionary<int, List<TxControlDataField>> dicFieldsInColumn)
		{
			try
			{
				Table detailTbl = DetailTable(textcontrol, detailTableId, PelriTra.enuExHandling.ExThrow);
				if (detailTbl != null)
				{
					// Reading arrPosDatas[Row] throws for a row without stored data, which ends in
					// the catch before anything changes.
					TxControlParamString PosDatas = new TxControlParamString(arrPosDatas[Row].ToString());
					PosDatas.SetValue(Fieldname, Value);
					arrPosDatas[Row] = PosDatas.String;

					TxControlDataField fld = FieldByName(Fieldname, arrDataFields);

					// A field name missing from arrDataFields leaves only the stored data updated.
					if(fld == null){return;}

					// Only fields belonging to this detail table (IDs from detailTableId through
					// detailTableId + 999) and placed in a column are redrawn.
					if(fld.ID >= detailTableId && fld.ID <= detailTableId + 999 && fld.Col != -1)
					{
                        bool bCalcFieldsInCol= false;
                        // The column's field list comes from dicFieldsInColumn when it has this
                        // column; otherwise it is rebuilt below.
                        if(dicFieldsInColumn == null)
                        {
                            bCalcFieldsInCol = true;
                        }
                        else
                        {
                            if(dicFieldsInColumn.ContainsKey(fld.Col) == false)
                            {
                                bCalcFieldsInCol = true;
                            }
                        }
                        List<TxControlDataField> lstDataFieldsInCol=null;
                        if(bCalcFieldsInCol)
                        {
                            lstDataFieldsInCol = new List<TxControlDataField>();
                            // The fallback scans every entry of arrDataFields with the same column
                            // number and then sorts them with TxControlDataField's own ordering.
                            foreach(KeyValuePair<string, TxControlDataField> kv in arrDataFields)
                            { 
                                if(fld.Col == kv.Value.Col)
                                {
                                    lstDataFieldsInCol.Add(kv.Value);
                                }
                            }
                            lstDataFieldsInCol.Sort();
                        }
                        else
                        {
                            lstDataFieldsInCol = dicFieldsInColumn[fld.Col];
                        }

                        string sTmpText = "";
                        TxControlDataField PrevField = null;
                        // Builds the whole cell text again from stored values of every field in
                        // the column, using the same space and line-break rules as
                        // DetailRowSetField, so the changed value lands in its place among the
                        // others.
                        foreach (TxControlDataField tmpField in lstDataFieldsInCol)
                        {
                            if (sTmpText.Length == 0)
                            {
                                sTmpText = DetailColGetValueF(Row, tmpField.Name, arrPosDatas, arrDataFields);
                            }
                            else if (PrevField != null)
                            {
                                if (PrevField.TextRow == tmpField.TextRow)
                                {
                                    sTmpText += " " + DetailColGetValueF(Row, tmpField.Name, arrPosDatas, arrDataFields);
                                }
                                else
                                {
                                    sTmpText += "\n" + DetailColGetValueF(Row, tmpField.Name, arrPosDatas, arrDataFields);
                                }
                            }
                            else
                            {
                                sTmpText += "\n" + DetailColGetValueF(Row, tmpField.Name, arrPosDatas, arrDataFields);
                            }
                            PrevField = tmpField;
                        }
                        if (Formated)
                        {
                            DetailTableSetTextF(textcontrol, Row, fld.Col, sTmpText, detailTableId, arrPosDatas, arrDataFields, lstDataFieldsInCol);
                        }
                        else
                        {
                            DetailTableSetText(textcontrol, Row, fld.Col, sTmpText, detailTableId);
                        }
					} 
				} 
			}
			catch (System.Exception ex)
			{
				HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
			}
		}
		
		/// <summary>
		/// Returns the zero-based row holding the cursor in the detail table, or -1. When reading
		/// the cursor row throws (for example with the cursor outside the table), a found table
		/// with the right ID yields its last row index, i.e. the field row: 4 rows give 3. A
		/// missing table shows a standard message and gives -1.
		/// </summary>
		public static int DetailTableRow(object textControl, int detailTableId)
		{
			int retRow = -1;
			Table tbl = null;
			try
			{
				// ExThrow turns a missing table into an exception, so tbl stays null in the catch
				// and the error is shown instead of a row being guessed.
				tbl = DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExThrow);
				if(tbl != null)
				{
					if(tbl.ID == detailTableId)
					{
						retRow = tbl.Rows.GetItem().Row - 1;
					}
				}
			}
			catch (System.Exception ex)
			{
				if(tbl != null)
				{
					if(tbl.ID == detailTableId)
					{
						retRow = tbl.Rows.Count - 1;
					}
				}
				else
				{
					HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
				}
			}
			return retRow;
		}
		/// <summary>
		/// Same zero-based cursor row as above but with no ID check and no fallback: a failure is
		/// shown and -1 returned, as is a null table.
		/// </summary>
		public static int DetailTableRow(Table tbl)
		{
			int retRow = -1;
			try
			{
				if(tbl != null)
				{
					retRow = tbl.Rows.GetItem().Row - 1;
				}
			}
			catch (System.Exception ex)
			{
					HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
			}
			return retRow;
		}
		
		/// <summary>
		/// Reads one field from the parameter string stored for Row. Field names containing "Date"
		/// have the text of a default DateTime removed, so an unset date reads as empty; the
		/// literal value NULL also becomes empty. Any error is shown and leaves "".
		/// </summary>
		public static object DetailColGetValue(int Row, string Fieldname, IList arrPosDatas)
		{
			object retVal = "";
			try
			{
                retVal = new TxControlParamString(arrPosDatas[Row].ToString()).GetValue(Fieldname);
                if (Fieldname.Contains("Date"))
                {
                    string sTmp = DataHandler.CString(retVal);
                    // The default DateTime is printed with the current culture, so the removed
                    // text matches what an unset date looks like in the stored string.
                    retVal = sTmp.Replace(new DateTime().ToString(), "");
                }
                if (DataHandler.CString(retVal) == "NULL")
                {
                    retVal = "";
                }
			}
			catch (System.Exception ex)
			{
					HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
			}
			return retVal;
		}
		/// <summary>
		/// Formatted read: looks up the field's metadata by name and applies its format; a name
		/// missing from arrDataFields gives a null field, for which FormatValue returns the raw
		/// value's string.
		/// </summary>
		public static string DetailColGetValueF(int Row, string Fieldname, IList arrPosDatas, Dictionary<string, TxControlDataField> arrDataFields)
		{
			string sRet = FormatValue(FieldByName(Fieldname, arrDataFields), DetailColGetValue(Row, Fieldname, arrPosDatas));
			return sRet;
		}
		
		/// <summary>
		/// Combines the raw row template of the table with field placeholders for each column.
		/// </summary>
		public static string DetailTableRowGetHtmlTemplate(object textControl, int detailTableId, Dictionary<int, List<TxControlDataField>> dicPosDataFieldColumns)
		{
			return DetailTableRowGetHtmlTemplate(DetailTableRowGetHtmlTemplateRaw(textControl, detailTableId), dicPosDataFieldColumns);
		}
        /// <summary>
        /// Turns one table row of HTML into a template by replacing paragraph contents with
        /// {FieldName} placeholders. The text is split at each closing td tag, and the position of
        /// a piece is its zero-based column number; inside a column that has fields, the n-th
        /// paragraph receives the n-th field of that column. Example: a cell piece "&lt;td&gt;&lt;p
        /// style=x&gt;Qty" for a column whose only field is Amount becomes that piece up to the
        /// paragraph tag followed by {Amount} and a closing p tag. Empty input or a null dictionary
        /// returns the input unchanged.
        /// </summary>
        public static string DetailTableRowGetHtmlTemplate(string HtmlRowTemplateRaw, Dictionary<int, List<TxControlDataField>> dicPosDataFieldColumns)
        {
            string sRet = HtmlRowTemplateRaw;
            if (!String.IsNullOrEmpty(sRet))
            {
                if (dicPosDataFieldColumns != null)
                {
                    string sTmp = "";
                    List<TxControlDataField> lstFieldsPerColumn = null;
                    string[] sContentTd = new string[1] { "</td>" };
                    string[] sContentP = new string[1] { "</p>" };
                    string[] sContent = sRet.Split(sContentTd, StringSplitOptions.None);
                    for (int col = 0; col < sContent.Length; col++)
                    {
                        // TryGetValue sets the list to null on a miss, so columns without fields
                        // fall to the else branch below.
                        dicPosDataFieldColumns.TryGetValue(col, out lstFieldsPerColumn);
                        if (lstFieldsPerColumn != null)
                        {
                            string[] sContentP2 = sContent[col].Split(sContentP, StringSplitOptions.None);
                            for (int row = 0; row < sContentP2.Length; row++)
                            {
                                if (sContentP2[row].Contains("<p"))
                                {
                                    // Paragraphs beyond the number of fields in the column keep
                                    // their content and just get their closing p tag back.
                                    if (row < lstFieldsPerColumn.Count)
                                    {
                                        // Keeps everything up to the last ">" of the piece, which
                                        // is the end of the opening paragraph tag or of the last
                                        // inner tag, and appends the placeholder and the closing
                                        // tag.
                                        sTmp += sContentP2[row].TrimEnd().Substring(0, sContentP2[row].LastIndexOf(">")) + ">{" + lstFieldsPerColumn[row].Name + "}" + sContentP[0];
                                    }
                                    else
                                    {
                                        sTmp += sContentP2[row] + sContentP[0];
                                    }
                                }
                                else
                                {
                                    // A piece without an opening paragraph is the text after the
                                    // last closing p tag and is copied unchanged.
                                    sTmp += sContentP2[row];
                                }
                            }
                            sTmp += sContentTd[0];
                        }
                        else
                        {
                            // Columns without fields are copied back with their closing td tag,
                            // except the final piece, which had none in the source text.
                            sTmp += sContent[col] + (col == sContent.Length - 1 ? "" : sContentTd[0]);
                        }
                        lstFieldsPerColumn = null;
                    }
                    sRet = sTmp;
                }
            }
            return sRet;
        }
		/// <summary>
		/// Reads the whole table as HTML and cuts out its first row.
		/// </summary>
		public static string DetailTableRowGetHtmlTemplateRaw(object textControl, int detailTableId)
		{
			return DetailTableRowGetHtmlTemplateRaw(DetailTableGetHtmlTemplate(textControl, detailTableId));
		}
		/// <summary>
		/// Extracts the first table row from an HTML table. Nothing is returned when the row start
		/// is missing or sits at position 0 of the text.
		/// </summary>
		public static string DetailTableRowGetHtmlTemplateRaw(string HtmlTableTemplate)
		{
			string retVal = "";
			string sTmp = HtmlTableTemplate;
			if(!String.IsNullOrEmpty(sTmp))
			{
				int iSpos = sTmp.IndexOf("<tr");
				int iEpos = sTmp.IndexOf("</tr>");
				if(iSpos > 0)
				{
					// The length runs from the row start through the five characters of the
					// closing tr tag and one more character, which TrimEnd removes when it is
					// whitespace.
					retVal = sTmp.Substring(iSpos, iEpos - iSpos + 6).TrimEnd();
				}
			}
			return retVal;
		}
		/// <summary>
		/// Reads column widths from the colgroup of an HTML table and converts each from points to
		/// twips. Returns null when there is no colgroup after position 0 of the text.
		/// </summary>
		public static List<int> DetailTableGetColumnsWidths(string HtmlTableTemplate)
		{
			List<int> ciWidth = null;
			int spos = HtmlTableTemplate.IndexOf("<colgroup>");
			if(spos > 0)
			{
				ciWidth = new List<int>();
				int epos = HtmlTableTemplate.IndexOf("</colgroup>");
				// Splitting on each newline character separately yields empty pieces between CR
				// and LF; they fail the prefix test and are skipped.
				string[] sCols = HtmlTableTemplate.Substring(spos, epos - spos).Split(Environment.NewLine.ToCharArray());
				
				for(int i = 0; i < sCols.Length; i++)
				{
					if(sCols[i].StartsWith("<col width="))
					{
						spos = sCols[i].IndexOf("\"");
						epos = sCols[i].LastIndexOf("\"");
						// The width is the text between the first and last double quote, e.g. 72
						// for a column written with width "72", converted from points to twips.
						ciWidth.Add(GraphicsHelper.ConvertPointsToTwips(DataHandler.CInt(sCols[i].Substring(spos + 1, epos - spos - 1).ToString())));
					}
				}
			}
			return ciWidth;
		}
		/// <summary>
		/// Widths straight from the table's columns, which are one-based; null when the table is
		/// missing, which is also shown as a standard message.
		/// </summary>
		public static List<int> DetailTableGetColumnsWidths(object textControl, int detailTableId)
		{
			List<int> ciWidth = null;
			Table tbl = DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExInternal);
			if(tbl != null)
			{
				ciWidth = new List<int>();
				for(int i = 1; i <= tbl.Columns.Count; i++)
				{
					ciWidth.Add(tbl.Columns[i].Width);
				}
			}
			return ciWidth;
		}
		
		/// <summary>
		/// Saves the detail table as HTML by selecting the whole table and saving the selection, so
		/// the control's selection is left covering the table. Errors are shown and give "".
		/// </summary>
		public static string DetailTableGetHtmlTemplate(object textControl, int detailTableId)
		{
			string Stmp = "";
			try
			{
				Table detailTable = DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExInternal);
				if(detailTable != null)
				{
					detailTable.Select();
					Selection sel = GetCurrentSelection(textControl);
					if(sel != null)
					{
						// Default save settings are passed, so the full HTML of the selection is
						// produced.
						sel.Save(out Stmp, StringStreamType.HTMLFormat, new SaveSettings());
					}
				}
			}
			catch (System.Exception ex)
			{
				HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
			}
			return Stmp;
		}
		/// <summary>
		/// Same as DetailTableGetHtmlTemplate but saves RTF and leaves out first-page table
		/// headers, headers and footers as set by OmittedContent.
		/// </summary>
		public static string DetailTableGetRtfTemplate(object textControl, int detailTableId)
		{
			string Stmp = "";
			try
			{
				Table detailTable = DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExInternal);
				if(detailTable != null)
				{
					detailTable.Select();
					Selection sel = GetCurrentSelection(textControl);
					if(sel != null)
					{
						SaveSettings ss = new SaveSettings();
						ss.OmittedContent = OmittedContent.FirstPageTableHeadersFooters;
						sel.Save(out Stmp, StringStreamType.RichTextFormat, ss);
					}
				}
			}
			catch (System.Exception ex)
			{
				HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
			}
			return Stmp;
		}
        
		/// <summary>
		/// Fills a row template by replacing each {name} with the raw string of the value stored
		/// under that name in ps, without formatting. Placeholders for names ps lacks stay in the
		/// result.
		/// </summary>
		public static string DetailTableFillHtmlRowTemplate(string htmlRowTemplate, TxControlParamString ps)
		{
			ArrayList fieldnames = ps.Fieldnames;
			string retRow = htmlRowTemplate;

			for(int i = 0; i < fieldnames.Count; i++)
			{
				retRow = retRow.Replace ("{" + fieldnames[i].ToString() + "}", ps.GetValue(fieldnames[i].ToString()).ToString());
			}
			return retRow;
		}
        /// <summary>
        /// Fills only the placeholders of the listed fields, formatting each value with its field's
        /// Format string.
        /// </summary>
        public static string DetailTableFillHtmlRowTemplate(string htmlRowTemplate, TxControlParamString ps, List<TxControlDataField> lstUsedFields)
        {
            string retRow = htmlRowTemplate;

            for (int i = 0; i < lstUsedFields.Count; i++)
            {
                retRow = retRow.Replace("{" + lstUsedFields[i].Name + "}", FormatValue(lstUsedFields[i].Format, ps.GetValue(lstUsedFields[i].Name)));
            }
            return retRow;
        }
        /// <summary>
        /// Same as the list variant but walks every column's field list of the column dictionary
        /// built by DetailTableGetInfos.
        /// </summary>
        public static string DetailTableFillHtmlRowTemplate(string htmlRowTemplate, TxControlParamString ps, Dictionary<int, List<TxControlDataField>> lstUsedFields)
        {
            string retRow = htmlRowTemplate;
            foreach (KeyValuePair<int, List<TxControlDataField>> kv in lstUsedFields)
            {
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    retRow = retRow.Replace("{" + kv.Value[i].Name + "}", FormatValue(kv.Value[i].Format, ps.GetValue(kv.Value[i].Name)));
                }
            }
            return retRow;
        }
        /// <summary>
        /// Same again, keyed by field name; the dictionary key is used as the placeholder and as
        /// the lookup name in ps.
        /// </summary>
        public static string DetailTableFillHtmlRowTemplate(string htmlRowTemplate, TxControlParamString ps, Dictionary<string, TxControlDataField> lstUsedFields)
        {
            string retRow = htmlRowTemplate;

            foreach (KeyValuePair<string, TxControlDataField> kv in lstUsedFields)
            {
                retRow = retRow.Replace("{" + kv.Key + "}", FormatValue(kv.Value.Format, ps.GetValue(kv.Key)));
            }
            return retRow;
        }
		/// <summary>
		/// Rebuilds a full HTML table by swapping its first row for the generated rows. The cut
		/// ends six characters after the closing tr tag starts, matching the length
		/// DetailTableRowGetHtmlTemplateRaw takes, so the row template and its following character
		/// are replaced together.
		/// </summary>
		public static string DetailTableGetHtmlTable(string htmlTableTemplate, StringBuilder htmlTableRows)
		{
			string finalRet = "";
			if(!string.IsNullOrEmpty(htmlTableTemplate))
			{
				int iSpos = htmlTableTemplate.IndexOf("<tr");
				int iEpos = htmlTableTemplate.IndexOf("</tr>");
				finalRet = htmlTableTemplate.Substring(0, iSpos) + htmlTableRows.ToString().TrimEnd() + htmlTableTemplate.Substring(iEpos + 6);
			}
			return finalRet;
		}
		/// <summary>
		/// Applies widths to the first columns of the table, one-based column i getting element i -
		/// 1. Nothing is changed when more widths are given than the table has columns; extra
		/// columns beyond the array keep their width.
		/// </summary>
		public static void DetailTableSetColumnWidths(Table tbl, Int32[] iColumnWidths)
		{
			if(tbl != null)
			{
				int maxColCount = iColumnWidths.Length;
				if(tbl.Columns.Count >= maxColCount)
				{
					for(int i = 1; i <= tbl.Columns.Count; i++)
					{
						if(i <= maxColCount)
						{
							tbl.Columns[i].Width = iColumnWidths[i - 1];
						}
					}
				}
			}
		}
		/// <summary>
		/// List overload with the same rules as the array overload.
		/// </summary>
		public static void DetailTableSetColumnWidths(Table tbl, List<int> iColumnWidths)
		{
			if(tbl != null)
			{
				int maxColCount = iColumnWidths.Count;
				if(tbl.Columns.Count >= maxColCount)
				{
					for(int i = 1; i <= tbl.Columns.Count; i++)
					{
						if(i <= maxColCount)
						{
							tbl.Columns[i].Width = iColumnWidths[i - 1];
						}
					}
				}
			}
		}

        /// <summary>
        /// Passes arrDataFields as both the field dictionary and the position-field dictionary, so
        /// updates to the second only rewrite entries the first already holds.
        /// </summary>
        public static void DetailTableGetInfos(object textControl, int detailTableId, bool reloadFormatting, ref Dictionary<string, TxControlDataField> arrDataFields, ref Dictionary<int, List<TxControlDataField>> arrDetailTableColumns)
        {
            DetailTableGetInfos(textControl, detailTableId, reloadFormatting, ref arrDataFields, arrDataFields, ref arrDetailTableColumns);
        }
        /// <summary>
        /// Same, without reloading formatting, so only column placement is refreshed.
        /// </summary>
        public static void DetailTableGetInfos(object textControl, int detailTableId, ref Dictionary<string, TxControlDataField> arrDataFields, ref Dictionary<int, List<TxControlDataField>> arrDetailTableColumns)
        {
            DetailTableGetInfos(textControl, detailTableId, false, ref arrDataFields, arrDataFields, ref arrDetailTableColumns);
        }
        /// <summary>
        /// Overload without an ID-to-name map, so fields are found by name only.
        /// </summary>
        public static void DetailTableGetInfos(object textControl, int detailTableId, bool reloadFormatting, ref Dictionary<string, TxControlDataField> arrDataFields, Dictionary<string, TxControlDataField> arrPosDataFields, ref Dictionary<int, List<TxControlDataField>> arrDetailTableColumns)
        {
            DetailTableGetInfos(textControl, detailTableId, reloadFormatting, ref arrDataFields, arrPosDataFields, null, ref arrDetailTableColumns);
        }
        /// <summary>
        /// Refreshes field metadata from the document and rebuilds the column grouping. Every text
        /// field in the main text whose ID lies in the table's range is matched to arrDataFields by
        /// name, or else through arrDataFieldsToId; unmatched fields are ignored. For each match
        /// the table cell holding it sets Col (zero-based), and with reloadFormatting also TextRow,
        /// Row, bold, italic, font size and Format. The cursor and selection are moved as a side
        /// effect, and any error is shown and stops the scan.
        /// </summary>
        public static void DetailTableGetInfos(object textControl, int detailTableId, bool reloadFormatting, ref Dictionary<string, TxControlDataField> arrDataFields, Dictionary<string, TxControlDataField> arrPosDataFields, Dictionary<int, string> arrDataFieldsToId, ref Dictionary<int, List<TxControlDataField>> arrDetailTableColumns)
        {

            try
            {
                Table tbl = null;
                TextFieldCollection textFieldCollection = null;
                Selection sel = null;
                TextControl txCtl = null;
                ServerTextControl txsCtl = null;
                LineCollection lineCollection = null;

                // The column dictionary is replaced, not merged, so a caller always gets grouping
                // for this call only, even when the table is missing.
                arrDetailTableColumns = new Dictionary<int, List<TxControlDataField>>();
                ControlType ct = CheckType(textControl);
                switch (ct)
                {
                    case ControlType.TextControlType:
                        txCtl = ((TextControl)textControl);
                        tbl = txCtl.Tables.GetItem(detailTableId);
                        textFieldCollection = txCtl.TextFields;
                        lineCollection = txCtl.Lines;
                        break;
                    case ControlType.ServerTextControlType:
                        txsCtl = ((ServerTextControl)textControl);
                        tbl = txsCtl.Tables.GetItem(detailTableId);
                        textFieldCollection = txsCtl.TextFields;
                        lineCollection = txsCtl.Lines;
                        break;
                    case ControlType.PelriTraType:
                        txCtl = ((PelriTra)textControl).TextControl;
                        tbl = txCtl.Tables.GetItem(detailTableId);
                        textFieldCollection = txCtl.TextFields;
                        lineCollection = txCtl.Lines;
                        break;
                }

                if (tbl != null)
                {
                    TableCell tc = null;

                    TxControlDataField fld = null;
                    TextFieldCollectionBase.TextFieldEnumerator tfEnum = textFieldCollection.GetEnumerator();
                    TextField txtField = null;
                    while (tfEnum.MoveNext())
                    {
                        txtField = (TextField)tfEnum.Current;
                        fld = null;
                        if (txtField.ID >= detailTableId && txtField.ID <= detailTableId + 999)
                        {
                            // A name match wins; the ID map is only consulted for fields whose
                            // name is not a key in arrDataFields.
                            if (!arrDataFields.TryGetValue(txtField.Name, out fld))
                            {
                                if (arrDataFieldsToId != null && arrDataFieldsToId.ContainsKey(txtField.ID))
                                {
                                    fld = arrDataFields[arrDataFieldsToId[txtField.ID]];
                                }
                            }
                            if (fld != null)
                            {
                                // The field is scrolled to first; the parameterless Cells.GetItem
                                // then gives the cell at the current position, or null when that
                                // is outside this table.
                                txtField.ScrollTo();
                                tc = tbl.Cells.GetItem();

                                if (tc == null)
                                {
                                    // A field outside the table gets -1 for row, column and page
                                    // and is left out of the column grouping below.
                                    fld.Row = -1;
                                    fld.Col = -1;
                                    fld.Page = -1;
                                }
                                else
                                {
                                    // Selecting the field's text is how its bold, italic and size
                                    // are read; the length is one less than the field text.
                                    sel = new TXTextControl.Selection(txtField.Start, txtField.Text.Length - 1);
                                    switch (ct)
                                    {
                                        case ControlType.TextControlType:
                                        case ControlType.PelriTraType:
                                            txCtl.Selection = sel;
                                            break;
                                        case ControlType.ServerTextControlType:
                                            txsCtl.Selection = sel;
                                            break;
                                    }


                                    // Columns are stored zero-based, matching the Col arguments of
                                    // DetailTableSetText and DetailColSetValue.
                                    fld.Col = tc.Column - 1;
                                    if (reloadFormatting == true)
                                    {
                                        // TextRow is the number of the line at the field start;
                                        // DetailRowSetField uses equal TextRow values to join
                                        // fields with a space instead of a line break.
                                        fld.TextRow = lineCollection.GetItem(txtField.Start + 1).Number;
                                        fld.Page = 1;
                                        fld.Row = tc.Row - 1;
                                        fld.IsBold = sel.Bold;
                                        fld.IsItalic = sel.Italic;
                                        fld.FontSize = sel.FontSize;
                                        // Fields with IDs 1990 to 1999 take their whole field text
                                        // as format, without the checks below.
                                        if ((fld.ID >= 1990 && fld.ID < 2000) == true)
                                        {
                                            fld.Format = txtField.Text;
                                        }
                                        else
                                        {
                                            string sTxtFromTxField = txtField.Text;
                                            string sFormatFromTextField = "";
                                            // Otherwise the format is the field text up to its
                                            // first space, e.g. a field reading "0.00 units" gives
                                            // "0.00".
                                            if (sTxtFromTxField.Contains(" "))
                                            {
                                                sFormatFromTextField = sTxtFromTxField.Substring(0, sTxtFromTxField.IndexOf(' '));
                                            }
                                            else
                                            {
                                                sFormatFromTextField = sTxtFromTxField;
                                            }
                                            // A format containing % or X, or an empty first word,
                                            // keeps the format loaded from the field file.
                                            if (fld.Format.Contains("%") == false && fld.Format.Contains("X") == false && string.IsNullOrEmpty(sFormatFromTextField) == false)
                                            {
                                                switch (sFormatFromTextField)
                                                {
                                                    // Both grouped-number spellings are mapped to the
                                                    // same .NET-style pattern with a thousands separator
                                                    // and two decimals.
                                                    case "##.##0.00":
                                                        fld.Format = "#,0.00";
                                                        break;
                                                    case "#,##0.00":
                                                        fld.Format = "#,0.00";
                                                        break;
                                                    case "##.###0.000":
                                                        fld.Format = "#,0.000";
                                                        break;
                                                    // These two words leave the existing format
                                                    // unchanged.
                                                    case "Nettobetrag":
                                                    case "Bruttobetrag":
                                                        break;
                                                    default:
                                                        fld.Format = sFormatFromTextField;
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // The entry is stored under the document's field name, so a field
                                // found only through the ID map gains a key under that name.
                                arrDataFields[txtField.Name] = fld;
                                if (arrPosDataFields != null)
                                {
                                    if (arrPosDataFields.ContainsKey(txtField.Name))
                                    {
                                        // Only names already present in the position-field
                                        // dictionary are updated; no new entries are added there.
                                        arrPosDataFields[txtField.Name] = fld;
                                    }
                                }
                                if (arrDetailTableColumns != null)
                                {
                                    // Fields are appended in document order, so each column list
                                    // follows the order of the fields in the text.
                                    if (fld.Col != -1)
                                    {
                                        if (arrDetailTableColumns.ContainsKey(fld.Col))
                                        {
                                            arrDetailTableColumns[fld.Col].Add(fld);
                                        }
                                        else
                                        {
                                            arrDetailTableColumns.Add(fld.Col, new List<TxControlDataField>() { fld });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
            }
        }

        /// <summary>
        /// Reads the font size of each character of a selection by narrowing it to one character at
        /// a time, then restores the original start and length. A zero-length selection gives an
        /// empty list.
        /// </summary>
        private static List<int> GetFontSizesFromSelection(Selection sel)
        {
            List<int> lstSizes = new List<int>();

            int iStart = sel.Start;
            int iLength = sel.Length;
            for (int charNr = 0; charNr < iLength; charNr++)
            {
                sel.Start = iStart + charNr;
                sel.Length = 1;
                lstSizes.Add(sel.FontSize);
            }

            sel.Start = iStart;
            sel.Length = iLength;

            return lstSizes;
        }
        /// <summary>
        /// Writes plain text into the cell at zero-based Row and Col. A missing table or cell, and
        /// any error, are silently ignored.
        /// </summary>
        public static void DetailTableSetText(object textControl, int Row, int Col, string Text, int detailTableId)
		{
			try
			{
				Table tbl = DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExIgnore);
				if(tbl != null)
				{
					TableCell cell = tbl.Cells.GetItem(Row + 1, Col + 1);
					if(cell != null)
					{
						cell.Text = Text;
					}
				}
			}
			catch (System.Exception ex)
			{
				HandleException(ex, PelriTra.enuExHandling.ExIgnore, false);
			}
		}
		/// <summary>
		/// Writes the cell text, then reapplies per-field bold, italic and font size to each
		/// field's slice when the column holds more than one field. The slices are recomputed from
		/// stored values with the same formatting, and every separator in Text (space or line
		/// break) and the "\r" used here both count as one character, so offsets line up. Example:
		/// cell start 101, length 9, values "abc" and "de" give the selections (100, 3) and (104,
		/// 2). The selection is left on the last slice and errors are ignored.
		/// </summary>
		public static void DetailTableSetTextF(object textControl, int Row, int Col, string Text, int detailTableId, IList arrPosDatas, Dictionary<string, TxControlDataField> arrDataFields, IList arrFieldsInCol)
		{
			try
			{
				Table tbl = DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExIgnore);
				if(tbl != null)
				{
					TableCell cell = tbl.Cells.GetItem(Row + 1, Col + 1);
					if(cell != null)
					{
						cell.Text = Text;
                        if (string.IsNullOrEmpty(Text)==false && arrFieldsInCol.Count > 1)
                        {
							int iStart = cell.Start;
							int iLength = cell.Length;
							int iTextLength = 0;
							int iTextStart = 0;
							string sWholeText = "";
							string sTmpText = "";
							for(int iField = 0; iField < arrFieldsInCol.Count; iField++)
							{
								
								TxControlDataField tmpField = (TxControlDataField)arrFieldsInCol[iField];

								sTmpText = DetailColGetValueF(Row, tmpField.Name, arrPosDatas, arrDataFields).ToString();
								if(iField == 0)
								{
									// The cell start is used minus one as the selection start, as
									// the example above shows.
									iTextStart = iStart - 1;
									sWholeText = sTmpText;
									// Carriage returns are not counted, and the length is capped
									// at the cell length so the selection stays inside the cell.
									iTextLength = sWholeText.Replace("\r", "").Length;
									if(iTextLength > iLength)
									{
										iTextLength = iLength;
									}
								}
								else
                                {
									iStart = cell.Start - 1;
									sWholeText += "\r" + sTmpText;
									// The slice starts after all earlier values plus one separator
									// each, i.e. at the end of the joined text minus this value's
									// length.
									iTextStart = iStart + (sWholeText.Length - sTmpText.Length);
									iTextLength = sTmpText.Length;
									// A slice running past the cell end is cut back to end exactly
									// at the cell end.
									if(iTextStart + iTextLength > iStart + iLength)
                                    {
										iTextLength = iStart + iLength - iTextStart;
									}
								}
								// Empty values or slices cut to nothing are skipped so no
								// zero-length selection is formatted.
								if(iTextLength > 0)
								{
									switch (CheckType(textControl))
									{
										case ControlType.TextControlType:
											TextControl tx1 = ((TextControl)textControl);
											tx1.Selection = new TXTextControl.Selection(iTextStart, iTextLength);
											tx1.Selection.Bold = tmpField.IsBold;
											tx1.Selection.Italic = tmpField.IsItalic;
											tx1.Selection.FontSize = tmpField.FontSize;
											break;
                                        case ControlType.ServerTextControlType:
                                            ServerTextControl sTx1 = ((ServerTextControl)textControl);
                                            sTx1.Selection = new TXTextControl.Selection(iTextStart, iTextLength);
                                            sTx1.Selection.Bold = tmpField.IsBold;
                                            sTx1.Selection.Italic = tmpField.IsItalic;
                                            sTx1.Selection.FontSize = tmpField.FontSize;
                                            break;
                                        case ControlType.PelriTraType:
                                            TextControl tx2 = ((PelriTra)textControl).TextControl;
                                            tx2.Selection = new TXTextControl.Selection(iTextStart, iTextLength);
                                            tx2.Selection.Bold = tmpField.IsBold;
                                            tx2.Selection.Italic = tmpField.IsItalic;
                                            tx2.Selection.FontSize = tmpField.FontSize;
                                            break;
                                    }
								}
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				HandleException(ex, PelriTra.enuExHandling.ExIgnore, false);
			}
		}

		/// <summary>
		/// Finds a detail table by ID. When the table is missing, an exception is raised unless
		/// onEx is ExIgnore and handled per onEx: ExThrow rethrows, ExShow and ExInternal show a
		/// message, and in every handled case null is returned.
		/// </summary>
		public static Table DetailTable(object textControl, int detailTableId, PelriTra.enuExHandling onEx)
		{
			Table tbl = null;
			try
			{
				ControlType ct = CheckType(textControl);
				switch (ct)
				{
					case ControlType.TextControlType:
						TextControl txCtl = ((TextControl)textControl);
						if(txCtl.Tables != null)
						{
							tbl = txCtl.Tables.GetItem(detailTableId);
						}
						break;
					case ControlType.ServerTextControlType:
						ServerTextControl txsCtl = ((ServerTextControl)textControl);
						if(txsCtl.Tables != null)
						{
							tbl = txsCtl.Tables.GetItem(detailTableId);
						}
						break;
                    case ControlType.PelriTraType:
                        TextControl txCtl2 = ((PelriTra)textControl).TextControl;
                        if (txCtl2.Tables != null)
                        {
                            tbl = txCtl2.Tables.GetItem(detailTableId);
                        }
                        break;
                }

				if(tbl == null && onEx != PelriTra.enuExHandling.ExIgnore) {throw new System.Exception("Detail-table " + detailTableId.ToString() + " not available !");}
			}
			catch (System.Exception ex)
			{
				HandleException(ex, onEx, false);
			}

			return tbl;
		}
		/// <summary>
		/// Finds the table containing a selection by selecting each table in turn and testing
		/// whether the given range lies inside the table's range; the first match wins. The
		/// control's selection is left on the last table tried, and null is returned when no table
		/// contains it or on error, which is handled per onEx.
		/// </summary>
		public static Table DetailTable(object textControl, Selection sel, PelriTra.enuExHandling onEx)
		{
			Table tbl = null;
			try
			{
				Selection tmpSel = null;
				TableCollection Tables = null;
				ControlType ct = CheckType(textControl);
				switch (ct)
				{
					case ControlType.TextControlType:
						Tables = ((TextControl)textControl).Tables;
						break;
					case ControlType.ServerTextControlType:
						Tables = ((ServerTextControl)textControl).Tables;
						break;
                    case ControlType.PelriTraType:
                        Tables = ((PelriTra)textControl).TextControl.Tables;
                        break;
                }

				// Tables are indexed from 1 here, so the loop runs from 1 up to and including
				// Count.
				for(int i = 1; i <= ((TableBaseCollection)(Tables)).Count;i++) 
				{
					Tables[i].Select();
					tmpSel = GetCurrentSelection (textControl);
					if(sel.Start >= tmpSel.Start && (sel.Start + sel.Length <= (tmpSel.Start + tmpSel.Length)))
					{
						tbl=Tables[i];
						break;
					}
				}
			}
			catch (System.Exception ex)
			{
				HandleException(ex, onEx, false);
			}
			return tbl;
		}

		/// <summary>
		/// Row count of a detail table, or 0 when the control is unsupported or no table has that
		/// ID.
		/// </summary>
		public static int DetailRowsCount(object textControl, int detailTableId)
		{
			ControlType ct = CheckType(textControl);
			Table tbl = null;
			switch (ct)
			{
				case ControlType.TextControlType:
					tbl = ((TextControl)textControl).Tables.GetItem(detailTableId);
					break;
				case ControlType.ServerTextControlType:
					tbl = ((ServerTextControl)textControl).Tables.GetItem(detailTableId);
					break;
                case ControlType.PelriTraType:
                    tbl = ((PelriTra)textControl).TextControl.Tables.GetItem(detailTableId);
                    break;
            }
			return DetailRowsCount(tbl);
		}
		public static int DetailRowsCount(Table tbl)
		{
			int iC = 0;
			if(tbl != null)
			{
				iC = tbl.Rows.Count;
			}
			return iC;
		}
		
		/// <summary>
		/// Tests whether a field lies between the start of cell (1, 1) and the end of the last
		/// cell; both indices are one-based. Null table or field gives false.
		/// </summary>
		public static bool TableContainsField(Table tbl, TextField fld)
		{
			bool tableContainsField = false;
			if(tbl != null && fld != null)
			{
				TableCell stc = tbl.Cells[1, 1];
				TableCell etc = tbl.Cells[tbl.Rows.Count, tbl.Columns.Count];
				if(fld.Start >= stc.Start && (fld.Start + fld.Length <= (etc.Start + etc.Length)))
				{
					tableContainsField = true;
				}
			}
			return tableContainsField;
		}
		/// <summary>
		/// Tests whether the field's whole range lies inside the cell's range; null inputs give
		/// false.
		/// </summary>
		public static bool CellContainsField(TableCell cell, TextField fld)
		{
			bool CellContainsField = false;
			if(cell != null && fld != null)
			{
                if (fld.Start >= cell.Start && (fld.Start + fld.Length <= (cell.Start + cell.Length)))
                {
                    CellContainsField = true;
                }
            }
			return CellContainsField;
		}

		/// <summary>
		/// Removes the last row of the detail table, which is the field row. Returns true even when
		/// the collection refuses removal; only an exception, handled per onEx, gives false.
		/// </summary>
		public static bool DetailTableFieldRowDelete(object textControl, int detailTableId, PelriTra.enuExHandling onEx)
		{
			try
			{
				Table tbl = DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExThrow);
				if(tbl == null) return false;
				int Row = tbl.Rows.Count;
				
				TableRow trow = tbl.Rows.GetItem(Row);
				if(trow != null)
				{
					// Rows.Remove acts on the selected rows, so the row is selected first.
					trow.Select();
					if(tbl.Rows.CanRemove)
					{
						tbl.Rows.Remove();
					}
				}
			
				return true;
			}
			catch (System.Exception ex)
			{
				HandleException(ex, onEx, false);
				return false;
			}
		}
		/// <summary>
		/// Sets bold, italic and underline for a whole data row; Row -1 means the row holding the
		/// cursor. The field row is left unchanged, and the method still returns true in that case.
		/// Errors are handled per onEx with extended messages and give false.
		/// </summary>
		public static bool DetailTableRowFormat(object textControl, int detailTableId, int Row, bool Bold, bool Italic, PelriTra.txFontUnderlineStyle UnderlineStyle, PelriTra.enuExHandling onEx)
		{
			bool ret = false;
			try
			{
				int iRow;
				Table tbl = null;
				ControlType ct = CheckType(textControl);
				switch (ct)
				{
					case ControlType.TextControlType:
						tbl = ((TextControl)textControl).Tables.GetItem(detailTableId);
						break;
					case ControlType.ServerTextControlType:
						tbl = ((ServerTextControl)textControl).Tables.GetItem(detailTableId);
						break;
                    case ControlType.PelriTraType:
                        tbl = ((PelriTra)textControl).TextControl.Tables.GetItem(detailTableId);
                        break;
                }

				if(Row == -1)
				{
					iRow = DetailTableRow(tbl);
				}
				else
				{
					iRow = Row;
				}
				if(IsDetailFieldRow(tbl, iRow) == false)
				{
					// The cursor is placed in the row first; with ExThrow a failure goes straight
					// to the catch and skips formatting.
					GotoDetailTableCell(textControl, tbl, iRow, 0, PelriTra.enuExHandling.ExThrow);
						TableRow trow = tbl.Rows.GetItem(iRow + 1);
						
						if(trow != null)
						{
							trow.Select();
							Selection sel = null;
							switch (ct)
							{
								case ControlType.TextControlType:
									sel = ((TextControl)textControl).Selection;
									break;
								case ControlType.ServerTextControlType:
									sel = ((ServerTextControl)textControl).Selection;
									break;
                                case ControlType.PelriTraType:
                                    sel = ((PelriTra)textControl).TextControl.Selection;
                                    break;
                            }
							sel.Bold = Bold;
							sel.Italic = Italic;
							// The wrapper's underline enum is cast numerically to the library's
							// FontUnderlineStyle, so both must use the same values.
							sel.Underline = (FontUnderlineStyle)UnderlineStyle;
						}
				}
				ret = true;
			}
			catch (System.Exception ex)
			{
				HandleException(ex, onEx, true);
			}
			return ret;
		}

		/// <summary>
		/// Deletes one row of a detail table; Row -1 means the cursor row. The field row may only
		/// be deleted when it is the table's only row; otherwise an exception is raised and handled
		/// per onEx. For a data row the table row is removed and the entry with the same zero-based
		/// index is removed from arrPosDatas, keeping both aligned.
		/// </summary>
		public static bool DetailTableRowDelete(object textControl, int Row, int detailTableId, ref IList arrPosDatas, PelriTra.enuExHandling onEx)
		{
			bool ret = false;
			try
			{
				int iRow;
				Table tbl = DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExThrow);
				
				if(Row == -1)
				{
					iRow = DetailTableRow(tbl);
				}
				else
				{
					iRow = Row;
				}
				if(IsDetailFieldRow(tbl, iRow))
				{
					if(tbl.Rows.Count > 1)
					{
						throw new System.Exception("Can't delete detailfield-row - first delete all dependend detail-rows !");
					}
					if(RemoveTableRow(tbl, iRow, PelriTra.enuExHandling.ExThrow))
					{
						ret = true;
					}
				}
				else
				{
					if(RemoveTableRow(tbl, iRow, PelriTra.enuExHandling.ExThrow))
					{
						ret = true;
					}
					arrPosDatas.RemoveAt(iRow);
				}
			}
			catch (System.Exception ex)
			{
				HandleException(ex, onEx, true);
			}

			return ret;
		}
		/// <summary>
		/// Removes the row at zero-based Row by selecting it and calling Remove; false when the row
		/// does not exist or removal is refused.
		/// </summary>
		public static bool RemoveTableRow(Table tbl, int Row, PelriTra.enuExHandling onEx)
		{
			bool ret = false;
			try
			{
				TableRow trow = tbl.Rows.GetItem(Row + 1);
				
				if(trow != null)
				{
					trow.Select();
					if(tbl.Rows.CanRemove)
					{
						tbl.Rows.Remove();
						ret = true;
					}
				}
			}
			catch (System.Exception ex)
			{
				HandleException(ex, onEx, true);
			}
			return ret;
		}

		public static bool IsDetailFieldRow(object textControl, int iRow, int detailTableId)
		{
			return IsDetailFieldRow(DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExIgnore), iRow);
		}
		/// <summary>
		/// The field row is the last row: in a 4-row table iRow 3 is the field row and rows 0 to 2
		/// are data rows. A null table gives false.
		/// </summary>
		public static bool IsDetailFieldRow(Table tbl, int iRow)
		{
			if(tbl != null)
			{
				if((iRow + 1) == tbl.Rows.Count)
				{
					return true;
				}
				else
				{	
					return false;
				}
			}
			else
			{
				return false;
			}
		}
        
		/// <summary>
		/// Removes every data row, leaving only the field row, then empties arrPosDatas. A missing
		/// table raises an exception before the list is touched, so both stay unchanged.
		/// </summary>
		public static bool DetailTableRowsClear(object textControl, int detailTableId, ref IList arrPosDatas, PelriTra.enuExHandling onEx)
		{
			bool ret = false;
			try
			{
				Table tbl = DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExThrow);
				if(tbl != null)
				{
					// Example: 5 rows give 4 removals.
					int maxRow = tbl.Rows.Count - 1;
					for(int iRow = 0; iRow < maxRow; iRow++)
					{
						if(iRow + 1 <= maxRow)
						{
							// Row 1 is removed each time because the remaining rows move up after
							// every removal.
							TableRow trow = tbl.Rows.GetItem(1);
				
							if(trow != null)
							{
								trow.Select();
								if(tbl.Rows.CanRemove)
								{
									tbl.Rows.Remove();
								}
							}
						}
                    }
				}
				// The list is emptied from the end; the loop never indexes past the shrinking
				// list.
				for(int i = arrPosDatas.Count - 1; i >= 0; i--)
				{
					arrPosDatas.RemoveAt(i);
				}
				ret = true;
			}
			catch (System.Exception ex)
			{
				HandleException(ex, onEx, true);
			}
			return ret;
		}
		/// <summary>
		/// Blanks the text of every text field and application field whose ID lies in the table's
		/// range, wherever in the main text it stands, not only inside the table. Errors are shown
		/// as standard messages.
		/// </summary>
		public static void DetailTableFieldRowClear(object textControl, int detailTableId)
		{
			try
			{
				TextFieldCollection textFieldCollection = null;
				ApplicationFieldCollection appFieldCollection = null;
				ControlType ct = CheckType(textControl);
				switch (ct)
				{
					case ControlType.TextControlType:
						textFieldCollection = ((TextControl)textControl).TextFields;
						appFieldCollection = ((TextControl)textControl).ApplicationFields;
						break;
					case ControlType.ServerTextControlType:
						textFieldCollection = ((ServerTextControl)textControl).TextFields;
						appFieldCollection = ((ServerTextControl)textControl).ApplicationFields;
						break;
                    case ControlType.PelriTraType:
                        textFieldCollection = ((PelriTra)textControl).TextControl.TextFields;
                        appFieldCollection = ((PelriTra)textControl).TextControl.ApplicationFields;
                        break;
                }

				if(textFieldCollection != null)
				{
					TextFieldCollectionBase.TextFieldEnumerator appEnum = ((TextFieldCollectionBase)textFieldCollection).GetEnumerator();
					while (appEnum.MoveNext())
					{
						TextField txtField = (TextField)appEnum.Current;
						if(txtField.ID >= detailTableId && txtField.ID <= detailTableId + 999)
						{
							txtField.Text = "";
						}
					}
				}
				if(appFieldCollection != null)
				{
					TextFieldCollectionBase.TextFieldEnumerator appEnum = ((TextFieldCollectionBase)appFieldCollection).GetEnumerator();
					while (appEnum.MoveNext())
					{
						TXTextControl.ApplicationField appField = (TXTextControl.ApplicationField)appEnum.Current;
						if(appField.ID >= detailTableId && appField.ID <= detailTableId + 999)
						{
							appField.Text = "";
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
			}
		}

		/// <summary>
		/// Checks for a data row by zero-based index; the inner check uses ExThrow so a missing row
		/// reaches this method's catch, where onEx decides the handling.
		/// </summary>
		public static bool DetailRowExists(object textControl, int Row, int DetailTableId, PelriTra.enuExHandling onEx)
		{
			bool ret = false;

			try
			{
				Table tbl = DetailTable(textControl, DetailTableId, PelriTra.enuExHandling.ExThrow);

				if(tbl != null)
				{
					ret = DetailRowExists(tbl, Row, PelriTra.enuExHandling.ExThrow);
				}
			}
			catch (System.Exception ex)
			{
				HandleException(ex, onEx, false);
			}
			return ret;
		}
		/// <summary>
		/// A missing row or null table is turned into an exception naming the row and handled per
		/// onEx; the result is then false.
		/// </summary>
		public static bool DetailRowExists(Table tbl, int Row, PelriTra.enuExHandling onEx)
		{
			bool ret = false;
			try
			{
				TableRow r = null;
				if(tbl != null)
				{
					r = tbl.Rows.GetItem(Row + 1);
				}
				if(r == null)
				{
					throw new System.Exception("Detail row " + Row.ToString() + " doesn't exist !");
				}
				else
				{
					ret = true;
				}
			}
			catch (System.Exception ex)
			{
				HandleException(ex, onEx, false);
			}
			return ret;
		}

		/// <summary>
		/// Applies the page-break setting to every data row of a detail table; a missing table is
		/// ignored.
		/// </summary>
		public static void TableRowsSetPageBreak(object textControl, int detailTableId, bool bAllowPageBreak)
		{
			TableRowsSetPageBreak(DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExIgnore), bAllowPageBreak);
		}
		/// <summary>
		/// All rows except the last, the field row, are changed; errors are swallowed.
		/// </summary>
		public static void TableRowsSetPageBreak(Table tbl, bool bAllowPageBreak)
		{
			try
			{
				if(tbl != null)
				{
					int maxRow = tbl.Rows.Count - 1;
					for(int row = 0; row < maxRow; row++)
					{
						TableRow r = tbl.Rows.GetItem(row + 1);
						if(r != null)
						{
							r.AllowPageBreak = bAllowPageBreak;
						}
					}
				}
			}
			catch
			{
			}
		}
		public static void TableRowSetPageBreak(object textControl, int detailTableId, int iRow, bool bAllowPageBreak)
		{
			TableRowSetPageBreak(DetailTable(textControl, detailTableId, PelriTra.enuExHandling.ExIgnore), iRow, bAllowPageBreak);
		}
		/// <summary>
		/// Only data rows are changed: a zero-based iRow must be below Count - 1, so the field row
		/// is never touched. Errors are swallowed.
		/// </summary>
		public static void TableRowSetPageBreak(Table tbl, int iRow, bool bAllowPageBreak)
		{
			try
			{
				if(tbl != null)
				{
					int maxRow = tbl.Rows.Count - 1;
					if(iRow < maxRow)
					{
						TableRow r = tbl.Rows.GetItem(iRow + 1);
						if(r != null)
						{
							r.AllowPageBreak = bAllowPageBreak;
						}
					}
				}
			}
			catch
			{
			}
		}
        
        /// <summary>
        /// Searches the control for a field with this name, ignoring case, first among text fields
        /// and then among application fields, and converts the first hit with ConvertField. When
        /// nothing is found an empty TxControlDataField is returned rather than null.
        /// </summary>
        public static TxControlDataField FieldByName(object textControl, string Fieldname)
        {
            TxControlDataField tmpFld = new TxControlDataField();
            ControlType ct = CheckType(textControl);
            TextFieldCollection txFieldCollection = null;
            ApplicationFieldCollection appFieldCollection = null;
            TextField txtField = null;
            ApplicationField appField = null;
            bool found = false;

            switch (ct)
            {
                case ControlType.TextControlType:
                    TextControl txCtl = (TextControl)textControl;
                    txFieldCollection = txCtl.TextFields;
                    appFieldCollection = txCtl.ApplicationFields;
                    break;
                case ControlType.ServerTextControlType:
                    ServerTextControl txsCtl = (ServerTextControl)textControl;
                    txFieldCollection = txsCtl.TextFields;
                    appFieldCollection = txsCtl.ApplicationFields;
                    break;
                case ControlType.PelriTraType:
                    TextControl txCtl2 = ((PelriTra)textControl).TextControl;
                    txFieldCollection = txCtl2.TextFields;
                    appFieldCollection = txCtl2.ApplicationFields;
                    break;
            }

            if (txFieldCollection != null)
            {
                for (int iFields = 0; iFields < txFieldCollection.Count; iFields++)
                {
                    // The text field collection is read with one-based indices, hence the +1.
                    txtField = txFieldCollection[iFields + 1];
                    if (string.Compare(txtField.Name, Fieldname, true) == 0)
                    {
                        tmpFld = ConvertField(txtField);
                        found = true;
                        break;
                    }
                }
            }
            if (appFieldCollection != null && !found)
            {
                for (int iFields = 0; iFields < appFieldCollection.Count; iFields++)
                {
                    // The application field collection is read with the loop index unchanged,
                    // starting at 0.
                    appField = appFieldCollection[iFields];
                    if (string.Compare(appField.Name, Fieldname, true) == 0)
                    {
                        tmpFld = ConvertField(appField);
                        found = true;
                        break;
                    }
                }
            }
            return tmpFld;
        }
        /// <summary>
        /// Same search as FieldByName but by ID; text fields are preferred over application fields,
        /// and a miss returns an empty object.
        /// </summary>
        public static TxControlDataField FieldByID(object textControl, int id)
        {
            TxControlDataField tmpFld = new TxControlDataField();
            ControlType ct = CheckType(textControl);
            TextFieldCollection txFieldCollection = null;
            ApplicationFieldCollection appFieldCollection = null;
            TextField txtField = null;
            ApplicationField appField = null;
            bool found = false;

            switch (ct)
            {
                case ControlType.TextControlType:
                    TextControl txCtl = (TextControl)textControl;
                    txFieldCollection = txCtl.TextFields;
                    appFieldCollection = txCtl.ApplicationFields;
                    break;
                case ControlType.ServerTextControlType:
                    ServerTextControl txsCtl = (ServerTextControl)textControl;
                    txFieldCollection = txsCtl.TextFields;
                    appFieldCollection = txsCtl.ApplicationFields;
                    break;
                case ControlType.PelriTraType:
                    TextControl txCtl2 = ((PelriTra)textControl).TextControl;
                    txFieldCollection = txCtl2.TextFields;
                    appFieldCollection = txCtl2.ApplicationFields;
                    break;
            }

            if (txFieldCollection != null && txFieldCollection != null)
            {
                for (int iFields = 0; iFields < txFieldCollection.Count; iFields++)
                {
                    txtField = txFieldCollection[iFields + 1];
                    if (txtField.ID == id)
                    {
                        tmpFld = ConvertField(txtField);
                        found = true;
                        break;
                    }
                }
            }
            if (appFieldCollection != null && !found)
            {
                for (int iFields = 0; iFields < appFieldCollection.Count; iFields++)
                {
                    appField = appFieldCollection[iFields];
                    if (appField.ID == id)
                    {
                        tmpFld = ConvertField(appField);
                        found = true;
                        break;
                    }
                }
            }
            return tmpFld;
        }

        /// <summary>
        /// Copies ID and name and, when the field has a positive start, the page and column of that
        /// position. Col here is the cursor's column in its line, not a table column as set by
        /// DetailTableGetInfos. A field with start 0 or less gets page 0 and column -1.
        /// </summary>
        public static TxControlDataField ConvertField(TextField field)
        {
            TxControlDataField tmpField = new TxControlDataField();
            tmpField.ID = field.ID;
            tmpField.Name = field.Name;
            int iStart = field.Start;
            if (iStart > 0)
            {
                InputPosition ip = new InputPosition(iStart, TextFieldPosition.InsideBounds);
                tmpField.Page = ip.Page;
                tmpField.Col = ip.Column;
            }
            else
            {
                tmpField.IsBold = false;

                tmpField.IsItalic = false;
                tmpField.Page = 0;
                tmpField.Col = -1;
            }
            return tmpField;
        }
        /// <summary>
        /// Application-field counterpart with the same rules as the text-field overload.
        /// </summary>
        public static TxControlDataField ConvertField(ApplicationField field)
        {
            TxControlDataField tmpField = new TxControlDataField();
            tmpField.ID = field.ID;
            tmpField.Name = field.Name;
            int iStart = field.Start;
            if (iStart > 0)
            {
                InputPosition ip = new InputPosition(iStart, TextFieldPosition.InsideBounds);
                tmpField.Page = ip.Page;
                tmpField.Col = ip.Column;
            }
            else
            {
                tmpField.IsBold = false;
                tmpField.IsItalic = false;
                tmpField.Page = 0;
                tmpField.Col = -1;
            }
            return tmpField;
        }
        /// <summary>
        /// Overload for callers who do not need the ID-to-name map; the map built by the main
        /// overload is dropped.
        /// </summary>
        public static void FieldFileLoad(string FormType, string FieldsPath, ref Dictionary<string, TxControlDataField> arrDataFields)
        {
            Dictionary<int, string> arrDataFieldsConvert = null;
            FieldFileLoad(FormType, FieldsPath, ref arrDataFields, ref arrDataFieldsConvert);
        }
        /// <summary>
        /// Loads field definitions from FieldsPath + FormType + ".fld", joined without a separator,
        /// so FieldsPath must end with one. The first line is read and discarded, blank lines and
        /// lines starting with ";" are skipped, and each other line is a "|"-separated list of
        /// key=value pairs. Example: "ID=2001|DataField=Qty|Format=#,0.00" gives a field with ID
        /// 2001, name Qty and that format. Any error, such as a missing file or a non-numeric ID,
        /// is rethrown through HandleException, and the reader is closed in every case.
        /// </summary>
        public static void FieldFileLoad(string FormType, string FieldsPath, ref Dictionary<string, TxControlDataField> arrDataFields, ref Dictionary<int, string> arrDataFieldsIdToName)
        {
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(String.Format("{0}{1}.fld", FieldsPath, FormType), System.Text.Encoding.UTF8);
                string sLine = sr.ReadLine();
                char[] charSeps = "|".ToCharArray();
                // Both dictionaries are replaced only after the file has opened and its first line
                // was read, so a failure to open leaves the caller's dictionaries as they were.
                arrDataFields = new Dictionary<string, TxControlDataField>();
                arrDataFieldsIdToName = new Dictionary<int, string>();
                while ((sLine = sr.ReadLine()) != null)
                {
                    if (sLine.StartsWith(";") == false && String.IsNullOrEmpty(sLine)==false)
                    {
                        string[] sEntries = sLine.Split(charSeps);
                        int iPos = -1;
                        string sParamName = "";
                        string sParamValue = "";

                        TxControlDataField tmpField = new TxControlDataField();
                        

                        foreach(string sEntry in sEntries)
                        { 
                            iPos=sEntry.IndexOf("=");
                            // Pieces without "=" or starting with it are ignored; values are
                            // trimmed, keys are matched case-insensitively and unknown keys are
                            // ignored.
                            if(iPos > 0)
                            { 
                                sParamName=   sEntry.Substring(0, iPos);
                                sParamValue=  sEntry.Substring(iPos + 1).Trim();
                                switch(sParamName.ToLower())
                                { 
                                    case "id":
                                        tmpField.ID = Convert.ToInt32(sParamValue);            
                                        break;      
                                    case "datafield":
                                        tmpField.Name=sParamValue;
                                        break;      
                                    case "format":
                                        tmpField.Format=sParamValue;
                                        break;      
                                    case "description":
                                        tmpField.Description=sParamValue;
                                        break;      
                                    case "allowinheader":
                                        tmpField.AllowInHeader=DataHandler.CBoolean(sParamValue);
                                        break;      
                                    case "allowinfooter":
                                        tmpField.AllowInFooter=DataHandler.CBoolean(sParamValue);
                                        break;      
                                }
                            }
                        }

                        // A later line with the same name replaces the earlier entry, and the same
                        // holds for the ID map below.
                        if (arrDataFields.ContainsKey(tmpField.Name) == true)
                        {
                            arrDataFields[tmpField.Name] = tmpField;
                        }
                        else
                        {
                            arrDataFields.Add(tmpField.Name, tmpField);
                        }
                        if(arrDataFieldsIdToName != null)
                        { 
                            if (arrDataFieldsIdToName.ContainsKey(tmpField.ID) == true)
                            {
                                arrDataFieldsIdToName[tmpField.ID] = tmpField.Name;
                            }
                            else
                            {
                                arrDataFieldsIdToName.Add(tmpField.ID, tmpField.Name);
                            }
                        }
                    }
                }
                return;
            }
            catch (System.Exception ex)
            {
                HandleException(ex, PelriTra.enuExHandling.ExThrow, true);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// Writes a value's string form into one text field; a failure is silently ignored.
        /// </summary>
        public static void FieldTextSet(TextField field, object Value)
        {
            try
            {
                field.Text = DataHandler.CString(Value);
            }
            catch (System.Exception ex)
            { }
        }
        /// <summary>
        /// Same as the text-field overload for application fields.
        /// </summary>
        public static void FieldTextSet(ApplicationField field, object Value)
        {
            try
            {
                field.Text = DataHandler.CString(Value);
            }
            catch (System.Exception ex)
            { }
        }
        /// <summary>
        /// Writes the value into every text field with this ID in the main text and in the
        /// first-page header, header, first-page footer and footer. Application fields are only
        /// searched when no text field matched. All errors are ignored.
        /// </summary>
        public static void FieldTextSet(object textControl, int fieldID, object fieldValue)
        {
            try
            {
                bool found = false;
                ControlType ct = CheckType(textControl);
                HeaderFooterCollection headerfooters = null;
                HeaderFooter headfoot = null;
                TextFieldCollection txFieldCollection = null;
                ApplicationFieldCollection appFieldCollection = null;
                TextField txtField = null;
                switch (ct)
                {
                    case ControlType.TextControlType:
                        TextControl txCtl = (TextControl)textControl;
                        headerfooters = txCtl.HeadersAndFooters;
                        txFieldCollection = txCtl.TextFields;
                        appFieldCollection = txCtl.ApplicationFields;
                        break;
                    case ControlType.ServerTextControlType:
                        ServerTextControl txsCtl = (ServerTextControl)textControl;
                        headerfooters = txsCtl.HeadersAndFooters;
                        txFieldCollection = txsCtl.TextFields;
                        appFieldCollection = txsCtl.ApplicationFields;
                        break;
                    case ControlType.PelriTraType:
                        TextControl txCtl2 = ((PelriTra)textControl).TextControl;
                        headerfooters = txCtl2.HeadersAndFooters;
                        txFieldCollection = txCtl2.TextFields;
                        appFieldCollection = txCtl2.ApplicationFields;
                        break;
                }
                if (txFieldCollection != null)
                {
                    for (int iFields = 0; iFields < txFieldCollection.Count; iFields++)
                    {
                        txtField = txFieldCollection[iFields + 1];
                        // Matching does not stop at the first hit, so duplicate IDs all receive
                        // the value.
                        if (txtField.ID == fieldID)
                        {
                            FieldTextSet(txtField, fieldValue);
                            found = true;
                        }
                    }
                }
                if (headerfooters != null)
                {
                    headfoot = headerfooters.GetItem(HeaderFooterType.FirstPageHeader);
                    if (headfoot != null)
                    {
                        for (int iFields = 0; iFields < headfoot.TextFields.Count; iFields++)
                        {
                            txtField = headfoot.TextFields[iFields + 1];
                            if (txtField.ID == fieldID)
                            {
                                FieldTextSet(txtField, fieldValue);
                                found = true;
                            }
                        }
                    }
                    headfoot = headerfooters.GetItem(HeaderFooterType.Header);
                    if (headfoot != null)
                    {
                        for (int iFields = 0; iFields < headfoot.TextFields.Count; iFields++)
                        {
                            txtField = headfoot.TextFields[iFields + 1];
                            if (txtField.ID == fieldID)
                            {
                                FieldTextSet(txtField, fieldValue);
                                found = true;
                            }
                        }
                    }
                    headfoot = headerfooters.GetItem(HeaderFooterType.FirstPageFooter);
                    if (headfoot != null)
                    {
                        for (int iFields = 0; iFields < headfoot.TextFields.Count; iFields++)
                        {
                            txtField = headfoot.TextFields[iFields + 1];
                            if (txtField.ID == fieldID)
                            {
                                FieldTextSet(txtField, fieldValue);
                                found = true;
                            }
                        }
                    }
                    headfoot = headerfooters.GetItem(HeaderFooterType.Footer);
                    if (headfoot != null)
                    {
                        for (int iFields = 0; iFields < headfoot.TextFields.Count; iFields++)
                        {
                            txtField = headfoot.TextFields[iFields + 1];
                            if (txtField.ID == fieldID)
                            {
                                FieldTextSet(txtField, fieldValue);
                                found = true;
                            }
                        }
                    }
                }
                // Application fields act as a fallback only; if any text field matched they are
                // left unchanged.
                if (!found)
                {
                    TextFieldCollectionBase.TextFieldEnumerator appEnum = ((TextFieldCollectionBase)appFieldCollection).GetEnumerator();
                    while (appEnum.MoveNext())
                    {
                        ApplicationField appField = (ApplicationField)appEnum.Current;
                        if (appField.ID == fieldID)
                        {
                            FieldTextSet(appField, fieldValue);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                HandleException(ex, PelriTra.enuExHandling.ExIgnore, false);
            }
        }

        /// <summary>
        /// Looks for a field ID in the first-page header and then in the header. A hit returns
        /// true. When at least one of those headers exists but none holds the field, an exception
        /// naming the ID is handled per onEx and false is returned; when neither header exists,
        /// false is returned with no error.
        /// </summary>
        public static bool FieldExistsInHeader(object textControl, int FieldID, PelriTra.enuExHandling onEx)
        {
            try
            {
                bool tmpFound = false;
                bool notFound = false;
                HeaderFooter HeadFoot = null;
                HeaderFooterCollection HeadersAndFooters = null;
                ControlType ct = CheckType(textControl);
                switch (ct)
                {
                    case ControlType.TextControlType:
                        HeadersAndFooters = ((TextControl)textControl).HeadersAndFooters;
                        break;
                    case ControlType.ServerTextControlType:
                        HeadersAndFooters = ((ServerTextControl)textControl).HeadersAndFooters;
                        break;
                    case ControlType.PelriTraType:
                        HeadersAndFooters = ((PelriTra)textControl).TextControl.HeadersAndFooters;
                        break;
                }
                if (HeadersAndFooters != null)
                {
                    HeadFoot = HeadersAndFooters.GetItem(HeaderFooterType.FirstPageHeader);
                    if (HeadFoot != null)
                    {
                        if (HeadFoot.TextFields.GetItem(FieldID) == null)
                        {
                            notFound = true;
                        }
                        else
                        {
                            tmpFound = true;
                        }
                    }
                    if (!tmpFound)
                    {
                        HeadFoot = HeadersAndFooters.GetItem(HeaderFooterType.Header);
                        if (HeadFoot != null)
                        {
                            if (HeadFoot.TextFields.GetItem(FieldID) == null)
                            {
                                notFound = true;
                            }
                            else
                            {
                                tmpFound = true;
                            }
                        }
                    }

                    if (!tmpFound)
                    {
                        if (notFound)
                        {
                            throw new System.Exception(String.Format("Data-Field {0} does not exist !", FieldID));
                        }
                    }
                }
                return tmpFound;
            }
            catch (System.Exception ex)
            {
                HandleException(ex, onEx, false);
                return false;
            }
        }

        /// <summary>
        /// Removes every text field and application field from the main text; any error is silently
        /// ignored.
        /// </summary>
        public static void FieldsRemove(object textControl)
        {
            try
            {
                TextFieldCollection txFieldCollection = null;
                ApplicationFieldCollection appFieldCollection = null;
                ControlType ct = CheckType(textControl);
                switch (ct)
                {
                    case ControlType.TextControlType:
                        txFieldCollection = ((TextControl)textControl).TextFields;
                        appFieldCollection = ((TextControl)textControl).ApplicationFields;
                        break;
                    case ControlType.ServerTextControlType:
                        txFieldCollection = ((ServerTextControl)textControl).TextFields;
                        appFieldCollection = ((ServerTextControl)textControl).ApplicationFields;
                        break;
                    case ControlType.PelriTraType:
                        txFieldCollection = ((PelriTra)textControl).TextControl.TextFields;
                        appFieldCollection = ((PelriTra)textControl).TextControl.ApplicationFields;
                        break;
                }
                TextFieldCollectionBase.TextFieldEnumerator txFieldEnum = (TextFieldCollectionBase.TextFieldEnumerator)txFieldCollection.GetEnumerator();
                while (txFieldEnum.MoveNext())
                {
                    TextField txField = (TextField)txFieldEnum.Current;
                    txFieldCollection.Remove(txField);
                }
                txFieldEnum = (TextFieldCollectionBase.TextFieldEnumerator)appFieldCollection.GetEnumerator();
                while (txFieldEnum.MoveNext())
                {
                    ApplicationField appField = (ApplicationField)txFieldEnum.Current;
                    appFieldCollection.Remove(appField);
                }

            }
            catch (System.Exception ex)
            {
            }
        }
        /// <summary>
        /// Removes the text field with this ID, or failing that the application field with it; true
        /// only when one was removed. Errors are ignored and give false.
        /// </summary>
        public static bool FieldRemove(object textControl, int FieldID)
        {
            bool ret = false;
            try
            {
                TextFieldCollection txFieldCollection = null;
                ApplicationFieldCollection appFieldCollection = null;
                ControlType ct = CheckType(textControl);
                switch (ct)
                {
                    case ControlType.TextControlType:
                        txFieldCollection = ((TextControl)textControl).TextFields;
                        appFieldCollection = ((TextControl)textControl).ApplicationFields;
                        break;
                    case ControlType.ServerTextControlType:
                        txFieldCollection = ((ServerTextControl)textControl).TextFields;
                        appFieldCollection = ((ServerTextControl)textControl).ApplicationFields;
                        break;
                    case ControlType.PelriTraType:
                        txFieldCollection = ((PelriTra)textControl).TextControl.TextFields;
                        appFieldCollection = ((PelriTra)textControl).TextControl.ApplicationFields;
                        break;
                }
                TextField txField = txFieldCollection.GetItem(FieldID);
                if (txField != null)
                {
                    txFieldCollection.Remove(txField);
                    ret = true;
                }
                else
                {
                    ApplicationField appField = appFieldCollection.GetItem(FieldID);
                    if (appField != null)
                    {
                        appFieldCollection.Remove(appField);
                        ret = true;
                    }
                }

            }
            catch (System.Exception ex)
            {
            }
            return ret;
        }

        /// <summary>
        /// Scrolls to the text field with this ID, or else to the application field; false when
        /// neither exists. Errors are handled per onEx.
        /// </summary>
        public static bool GotoDataField(object textControl, int FieldID, PelriTra.enuExHandling onEx)
        {
            bool ret = false;
            try
            {
                TextFieldCollection txFieldCollection = null;
                ApplicationFieldCollection appFieldCollection = null;
                ControlType ct = CheckType(textControl);
                switch (ct)
                {
                    case ControlType.TextControlType:
                        txFieldCollection = ((TextControl)textControl).TextFields;
                        appFieldCollection = ((TextControl)textControl).ApplicationFields;
                        break;
                    case ControlType.ServerTextControlType:
                        txFieldCollection = ((ServerTextControl)textControl).TextFields;
                        appFieldCollection = ((ServerTextControl)textControl).ApplicationFields;
                        break;
                    case ControlType.PelriTraType:
                        txFieldCollection = ((PelriTra)textControl).TextControl.TextFields;
                        appFieldCollection = ((PelriTra)textControl).TextControl.ApplicationFields;
                        break;
                }
                TextField txField = txFieldCollection.GetItem(FieldID);
                if (txField != null)
                {
                    txField.ScrollTo();
                    ret = true;
                }
                else
                {
                    ApplicationField appField = appFieldCollection.GetItem(FieldID);
                    if (appField != null)
                    {
                        appField.ScrollTo();
                        ret = true;
                    }
                }

                return ret;
            }
            catch (System.Exception ex)
            {
                HandleException(ex, onEx, false);
                return false;
            }
        }
        /// <summary>
        /// True when a text field or application field has this ID; otherwise an exception naming
        /// the ID is handled per onEx and false is returned.
        /// </summary>
        public static bool FieldExists(object textControl, int FieldID, PelriTra.enuExHandling onEx)
        {
            try
            {
                TextFieldCollection txFieldCollection = null;
                ApplicationFieldCollection appFieldCollection = null;
                ControlType ct = CheckType(textControl);
                switch (ct)
                {
                    case ControlType.TextControlType:
                        txFieldCollection = ((TextControl)textControl).TextFields;
                        appFieldCollection = ((TextControl)textControl).ApplicationFields;
                        break;
                    case ControlType.ServerTextControlType:
                        txFieldCollection = ((ServerTextControl)textControl).TextFields;
                        appFieldCollection = ((ServerTextControl)textControl).ApplicationFields;
                        break;
                    case ControlType.PelriTraType:
                        txFieldCollection = ((PelriTra)textControl).TextControl.TextFields;
                        appFieldCollection = ((PelriTra)textControl).TextControl.ApplicationFields;
                        break;
                }
                if (txFieldCollection.GetItem(FieldID) == null && appFieldCollection.GetItem(FieldID) == null)
                {
                    throw new System.Exception(String.Format("Data-Field {0} does not exist !", FieldID));
                }
                return true;
            }
            catch (System.Exception ex)
            {
                HandleException(ex, onEx, false);
                return false;
            }
        }


        /// <summary>
        /// Writes every field whose name is listed in the parameter string, using the same places
        /// and application-field fallback as the ID overload. Names are matched exactly through the
        /// ArrayList, so case must agree. Errors are ignored.
        /// </summary>
        public static void FieldTextSet(object textControl, TxControlParamString ParamString)
        {
            try
            {
                bool found = false;
                ControlType ct = CheckType(textControl);
                HeaderFooterCollection headerfooters = null;
                HeaderFooter headfoot = null;
                TextFieldCollection txFieldCollection = null;
                ApplicationFieldCollection appFieldCollection = null;
                TextField txtField = null;
                ArrayList Fieldnames = ParamString.Fieldnames;
                int iFields = 0;
                switch (ct)
                {
                    case ControlType.TextControlType:
                        TextControl txCtl = (TextControl)textControl;
                        headerfooters = txCtl.HeadersAndFooters;
                        txFieldCollection = txCtl.TextFields;
                        appFieldCollection = txCtl.ApplicationFields;
                        break;
                    case ControlType.ServerTextControlType:
                        ServerTextControl txsCtl = (ServerTextControl)textControl;
                        headerfooters = txsCtl.HeadersAndFooters;
                        txFieldCollection = txsCtl.TextFields;
                        appFieldCollection = txsCtl.ApplicationFields;
                        break;
                    case ControlType.PelriTraType:
                        TextControl txCtl2 = ((PelriTra)textControl).TextControl;
                        headerfooters = txCtl2.HeadersAndFooters;
                        txFieldCollection = txCtl2.TextFields;
                        appFieldCollection = txCtl2.ApplicationFields;
                        break;
                }
                if (txFieldCollection != null)
                {
                    iFields = txFieldCollection.Count;
                    for (int fields = 0; fields < iFields; fields++)
                    {
                        txtField = txFieldCollection[fields + 1];
                        if (Fieldnames.Contains(txtField.Name))
                        {
                            FieldTextSet(txtField, ParamString.GetValue(txtField.Name));
                            found = true;
                        }
                    }
                }
                if (headerfooters != null)
                {
                    headfoot = headerfooters.GetItem(HeaderFooterType.FirstPageHeader);
                    if (headfoot != null)
                    {
                        iFields = headfoot.TextFields.Count;
                        for (int fields = 0; fields < iFields; fields++)
                        {
                            txtField = headfoot.TextFields[fields + 1];
                            if (Fieldnames.Contains(txtField.Name))
                            {
                                FieldTextSet(txtField, ParamString.GetValue(txtField.Name));
                                found = true;
                            }
                        }
                    }
                    headfoot = headerfooters.GetItem(HeaderFooterType.Header);
                    if (headfoot != null)
                    {
                        iFields = headfoot.TextFields.Count;
                        for (int fields = 0; fields < iFields; fields++)
                        {
                            txtField = headfoot.TextFields[fields + 1];
                            if (Fieldnames.Contains(txtField.Name))
                            {
                                FieldTextSet(txtField, ParamString.GetValue(txtField.Name));
                                found = true;
                            }
                        }
                    }
                    headfoot = headerfooters.GetItem(HeaderFooterType.FirstPageFooter);
                    if (headfoot != null)
                    {
                        iFields = headfoot.TextFields.Count;
                        for (int fields = 0; fields < iFields; fields++)
                        {
                            txtField = headfoot.TextFields[fields + 1];
                            if (Fieldnames.Contains(txtField.Name))
                            {
                                FieldTextSet(txtField, ParamString.GetValue(txtField.Name));
                                found = true;
                            }
                        }
                    }
                    headfoot = headerfooters.GetItem(HeaderFooterType.Footer);
                    if (headfoot != null)
                    {
                        iFields = headfoot.TextFields.Count;
                        for (int fields = 0; fields < iFields; fields++)
                        {
                            txtField = headfoot.TextFields[fields + 1];
                            if (Fieldnames.Contains(txtField.Name))
                            {
                                FieldTextSet(txtField, ParamString.GetValue(txtField.Name));
                                found = true;
                            }
                        }
                    }
                }
                if (!found)
                {
                    TextFieldCollectionBase.TextFieldEnumerator appEnum = ((TextFieldCollectionBase)appFieldCollection).GetEnumerator();
                    while (appEnum.MoveNext())
                    {
                        TXTextControl.ApplicationField appField = (TXTextControl.ApplicationField)appEnum.Current;
                        if (Fieldnames.Contains(appField.Name))
                        {
                            FieldTextSet(appField, ParamString.GetValue(appField.Name));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                HandleException(ex, PelriTra.enuExHandling.ExIgnore, false);
            }
        }


        /// <summary>
        /// Resolves the name to an ID with FieldByName and writes by ID, so every field sharing
        /// that ID receives the value. Nothing is written unless the resolved ID is positive.
        /// Errors are ignored.
        /// </summary>
        public static void FieldTextSet(object textControl, string Fieldname, object Value)
        {
            try
            {
                TxControlDataField tmpField = FieldByName(textControl, Fieldname);
                if (tmpField.ID > 0)
                {
                    FieldTextSet(textControl, tmpField.ID, Value);
                }
            }
            catch (System.Exception ex)
            { }
        }
        /// <summary>
        /// Looks up the field's metadata through the ID-to-name map, formats the value with its
        /// Format and writes it to all fields with that ID. Without metadata the value is written
        /// as its plain string.
        /// </summary>
        public static void FieldTextSetF(object textControl, Dictionary<string, TxControlDataField> arrDataFields, Dictionary<int, string> arrConversion, int FieldID, object Value)
        {
            FieldTextSet(textControl, FieldID, FormatValue(FieldByID(FieldID, arrDataFields, arrConversion), Value));
        }
        /// <summary>
        /// Formatted counterpart of the parameter-string overload: every matched field gets its
        /// value formatted with the Format of its entry in arrDataFields. Every matched name must
        /// be a key of arrDataFields; otherwise the indexer throws, the catch ignores it and the
        /// remaining fields stay unset.
        /// </summary>
        public static void FieldTextSetF(object textControl, TxControlParamString ParamString, Dictionary<string, TxControlDataField> arrDataFields)
        {
            try
            {
                bool found = false;
                ControlType ct = CheckType(textControl);
                HeaderFooterCollection headerfooters = null;
                HeaderFooter headfoot = null;
                TextFieldCollection txFieldCollection = null;
                ApplicationFieldCollection appFieldCollection = null;
                TextField txtField = null;
                // The HashSet gives constant-time name checks for each field in the loops below.
                HashSet<string> Fieldnames = ParamString.FieldnamesHS;
                string sFormat = "";
                switch (ct)
                {
                    case ControlType.TextControlType:
                        TextControl txCtl = (TextControl)textControl;
                        headerfooters = txCtl.HeadersAndFooters;
                        txFieldCollection = txCtl.TextFields;
                        appFieldCollection = txCtl.ApplicationFields;
                        break;
                    case ControlType.ServerTextControlType:
                        ServerTextControl txsCtl = (ServerTextControl)textControl;
                        headerfooters = txsCtl.HeadersAndFooters;
                        txFieldCollection = txsCtl.TextFields;
                        appFieldCollection = txsCtl.ApplicationFields;
                        break;
                    case ControlType.PelriTraType:
                        TextControl txCtl2 = ((PelriTra)textControl).TextControl;
                        headerfooters = txCtl2.HeadersAndFooters;
                        txFieldCollection = txCtl2.TextFields;
                        appFieldCollection = txCtl2.ApplicationFields;
                        break;
                }
                if (txFieldCollection != null)
                {
                    for (int fields = 0; fields < txFieldCollection.Count; fields++)
                    {
                        txtField = txFieldCollection[fields + 1];
                        if (Fieldnames.Contains(txtField.Name))
                        {
                            sFormat = arrDataFields[txtField.Name].Format;
                            FieldTextSet(txtField, FormatValue(sFormat, ParamString.GetValue(txtField.Name)));
                            found = true;
                        }
                    }
                }
                if (headerfooters != null)
                {
                    headfoot = headerfooters.GetItem(HeaderFooterType.FirstPageHeader);
                    if (headfoot != null)
                    {
                        for (int fields = 0; fields < headfoot.TextFields.Count; fields++)
                        {
                            // These header and footer loops use one-based indices, as in
                            // FieldTextSet.
                            txtField = headfoot.TextFields[fields + 1];
                            if (Fieldnames.Contains(txtField.Name))
                            {
                                sFormat = arrDataFields[txtField.Name].Format;
                                FieldTextSet(txtField, FormatValue(sFormat, ParamString.GetValue(txtField.Name)));
                                found = true;
                            }
                        }
                    }
                    headfoot = headerfooters.GetItem(HeaderFooterType.Header);
                    if (headfoot != null)
                    {
                        for (int fields = 0; fields < headfoot.TextFields.Count; fields++)
                        {
                            txtField = headfoot.TextFields[fields + 1];
                            if (txtField != null && Fieldnames.Contains(txtField.Name))
                            {
                                sFormat = arrDataFields[txtField.Name].Format;
                                FieldTextSet(txtField, FormatValue(sFormat, ParamString.GetValue(txtField.Name)));
                                found = true;
                            }
                        }
                    }
                    headfoot = headerfooters.GetItem(HeaderFooterType.FirstPageFooter);
                    if (headfoot != null)
                    {
                        for (int fields = 0; fields < headfoot.TextFields.Count; fields++)
                        {
                            txtField = headfoot.TextFields[fields + 1];
                            if (Fieldnames.Contains(txtField.Name))
                            {
                                sFormat = arrDataFields[txtField.Name].Format;
                                FieldTextSet(txtField, FormatValue(sFormat, ParamString.GetValue(txtField.Name)));
                                found = true;
                            }
                        }
                    }
                    headfoot = headerfooters.GetItem(HeaderFooterType.Footer);
                    if (headfoot != null)
                    {
                        for (int fields = 0; fields < headfoot.TextFields.Count; fields++)
                        {
                            txtField = headfoot.TextFields[fields + 1];
                            if (Fieldnames.Contains(txtField.Name))
                            {
                                sFormat = arrDataFields[txtField.Name].Format;
                                FieldTextSet(txtField, FormatValue(sFormat, ParamString.GetValue(txtField.Name)));
                                found = true;
                            }
                        }
                    }
                }
                if (!found)
                {
                    TextFieldCollectionBase.TextFieldEnumerator appEnum = ((TextFieldCollectionBase)appFieldCollection).GetEnumerator();
                    while (appEnum.MoveNext())
                    {
                        TXTextControl.ApplicationField appField = (TXTextControl.ApplicationField)appEnum.Current;
                        if (Fieldnames.Contains(appField.Name))
                        {
                            sFormat = arrDataFields[appField.Name].Format;
                            FieldTextSet(appField, FormatValue(sFormat, ParamString.GetValue(appField.Name)));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                HandleException(ex, PelriTra.enuExHandling.ExIgnore, false);
            }
        }
        

        /// <summary>
        /// Null when the dictionary is null or lacks the name; the lookup is exact, unlike the
        /// case-insensitive search of the control overload.
        /// </summary>
        public static TxControlDataField FieldByName(string Fieldname, IDictionary<string, TxControlDataField> arrDataFields)
        {
            TxControlDataField retField = null;

            if (arrDataFields != null)
            {
                arrDataFields.TryGetValue(Fieldname, out retField);
            }
            return retField;
        }
        /// <summary>
        /// Maps the ID to a name and then finds the field; null unless both dictionaries are given
        /// and both lookups succeed.
        /// </summary>
        public static TxControlDataField FieldByID(int FieldID, IDictionary<string, TxControlDataField> arrDataFields, IDictionary<int, string> arrDataFieldsConversion)
        {
            TxControlDataField retField = null;

            if (arrDataFields != null && arrDataFieldsConversion != null)
            {
                string Fieldname = "";
                arrDataFieldsConversion.TryGetValue(FieldID, out Fieldname);
                if (String.IsNullOrEmpty(Fieldname) == false)
                {
                    retField = FieldByName(Fieldname, arrDataFields);
                }
            }
            return retField;
        }
        /// <summary>
        /// Applies the field's Format when there is one; otherwise the value is returned as its
        /// plain string.
        /// </summary>
        public static string FormatValue(TxControlDataField field, object Value)
        {
            object oRet=Value;
            if (field != null)
            {
                if (field.Format != null)
                {
                    oRet = FormatValue(field.Format, Value);
                }
            }
            return oRet.ToString();
        }
        /// <summary>
        /// Formats a value with DataHandler.FormatValue. An empty format or one starting with X
        /// returns the value unformatted. A trailing % is removed before formatting and added back
        /// to a non-empty result, so the value is not scaled here: for a format "0.0%" a formatted
        /// "12.5" becomes "12.5%". Any error leaves the unformatted value.
        /// </summary>
        public static string FormatValue(string Format, object Value)
        {
            object oRet = Value;
            try
            {
                if (String.IsNullOrEmpty(Format) == false && !Format.StartsWith("X"))
                {
                    bool incPerc = false;
                    if (Format.EndsWith("%"))
                    {
                        Format = Format.Remove(Format.Length - 1, 1);
                        incPerc = true;
                    }
                    string FormatedResult = DataHandler.FormatValue(Value, Format);
                    if (incPerc == true)
                    {
                        // An empty formatted result gets no % so an empty value stays empty.
                        if (FormatedResult.Length == 0)
                        {
                            oRet = FormatedResult;
                        }
                        else
                        {
                            oRet = (FormatedResult + "%");
                        }
                    }
                    else
                    {
                        oRet = FormatedResult;
                    }
                }
            }
            catch
            {
            }
            return DataHandler.CString(oRet);
        }

        /// <summary>
        /// Builds a parameter string from an image whose name has the form row_column_name, as
        /// produced by CheckAndReplaceImage, adding its size and scaling. The name must have at
        /// least three parts separated by underscores; only the first three are used. A null image
        /// gives null.
        /// </summary>
        public static ZallaFen.ParamString ParamStringFromImage(TXTextControl.Image img)
        {
            ZallaFen.ParamString retStr = null;
            if (img != null)
            {
                string[] sArray = img.Name.Split(new char[] { '_' });
                string Stmp = "Row=" + sArray[0] + "|Column=" +
                                  sArray[1] + "|ImageName=" + sArray[2];
                Stmp += "|Width=" + img.Size.Width.ToString() + "|Height=" + img.Size.Height.ToString();
                Stmp += "|VerticalScaling=" + img.VerticalScaling.ToString()
                          + "|HorizontalScaling=" + img.HorizontalScaling.ToString();
                retStr = new ZallaFen.ParamString(Stmp);
            }
            return retStr;
        }
        /// <summary>
        /// Finds the image in the cell at zero-based row and column of a detail table; a missing
        /// table gives null.
        /// </summary>
        public static TXTextControl.Image TableCellImage(object textControl, int iDetailTableId, int iRow, int iCol)
        {
            return TableCellImage(textControl, DetailTable(textControl, iDetailTableId, PelriTra.enuExHandling.ExIgnore), iRow, iCol);
        }
        /// <summary>
        /// Returns the first image whose text position lies between the cell start and one past the
        /// cell's end, or null. Errors are shown as standard messages.
        /// </summary>
        public static TXTextControl.Image TableCellImage(object textControl, Table tbl, int iRow, int iCol)
        {
            TXTextControl.Image cellImage = null;
            try
            {
                if (tbl != null)
                {
                    int iImageTxtPosition = 0;
                    TableCell cell = tbl.Cells.GetItem(iRow + 1, iCol + 1);
                    if (cell != null)
                    {
                        ControlType ct = CheckType(textControl);
                        ImageCollection images = null;
                        switch (ct)
                        {
                            case ControlType.TextControlType:
                                images = ((TextControl)textControl).Images;
                                break;
                            case ControlType.ServerTextControlType:
                                images = ((ServerTextControl)textControl).Images;
                                break;
                            case ControlType.PelriTraType:
                                images = ((PelriTra)textControl).TextControl.Images;
                                break;
                        }
                        foreach (TXTextControl.Image image in ((FrameBaseCollection)images))
                        {
                            // The upper bound is cell start plus length plus one, so an image
                            // anchored just after the cell's text still counts.
                            iImageTxtPosition = (cell.Start + cell.Length) + 1;
                            if ((cell.Start <= image.TextPosition) && (iImageTxtPosition >= image.TextPosition))
                            {
                                cellImage = image;
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
            }
            return cellImage;
        }
        
        /// <summary>
        /// Finds the first image in any cell of a zero-based row of a detail table.
        /// </summary>
        public static TXTextControl.Image TableRowImage(object textControl, int iDetailTableId, int iRow)
        {
            return TableRowImage(textControl, DetailTable(textControl, iDetailTableId, PelriTra.enuExHandling.ExIgnore), iRow);
        }
        /// <summary>
        /// Scans the row's cells left to right using the same position test as TableCellImage and
        /// stops at the first image found; null when none is found or on error.
        /// </summary>
        public static TXTextControl.Image TableRowImage(object textControl, Table tbl, int iRow)
        {
            TXTextControl.Image rowImage = null;
            try
            {
                if (tbl != null)
                {
                    int iImageTxtPosition = 0;
                    TableRow row = tbl.Rows.GetItem(iRow + 1);
                    int cols = tbl.Columns.Count;
                    if (row != null)
                    {
                        for (int iCol = 1; iCol <= cols; iCol++)
                        {
                            // The row index is made one-based while the column loop already runs
                            // from 1.
                            TableCell cell = tbl.Cells.GetItem(iRow + 1, iCol);
                            if (cell != null)
                            {
                                ControlType ct = CheckType(textControl);
                                ImageCollection images = null;
                                switch (ct)
                                {
                                    case ControlType.TextControlType:
                                        images = ((TextControl)textControl).Images;
                                        break;
                                    case ControlType.ServerTextControlType:
                                        images = ((ServerTextControl)textControl).Images;
                                        break;
                                    case ControlType.PelriTraType:
                                        images = ((PelriTra)textControl).TextControl.Images;
                                        break;
                                }
                                foreach (TXTextControl.Image image in ((FrameBaseCollection)images))
                                {
                                    iImageTxtPosition = (cell.Start + cell.Length) + 1;
                                    if ((cell.Start <= image.TextPosition) && (iImageTxtPosition >= image.TextPosition))
                                    {
                                        rowImage = image;
                                        break;
                                    }
                                }
                            }
                            if (rowImage != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
            }
            return rowImage;
        }
        /// <summary>
        /// Puts an image file into a cell of a detail table at zero-based row and column. Nothing
        /// happens unless the file exists. An image already in the cell gets the new file name;
        /// otherwise a new image is created from the file and inserted at the end of the cell.
        /// Errors are shown as standard messages.
        /// </summary>
        public static void CheckAndReplaceImage(object textControl, int iDetailTableId, int iRow, int iCol, string sPath)
        {
            try
            {
                if (File.Exists(sPath) == true)
                {
                    Table tbl = null;
                    ImageCollection images = null;
                    ControlType ct = CheckType(textControl);
                    switch (ct)
                    {
                        case ControlType.TextControlType:
                            tbl = ((TextControl)textControl).Tables.GetItem(iDetailTableId);
                            images = ((TextControl)textControl).Images;
                            break;
                        case ControlType.ServerTextControlType:
                            tbl = ((ServerTextControl)textControl).Tables.GetItem(iDetailTableId);
                            images = ((ServerTextControl)textControl).Images;
                            break;
                        case ControlType.PelriTraType:
                            tbl = ((PelriTra)textControl).TextControl.Tables.GetItem(iDetailTableId);
                            images = ((PelriTra)textControl).TextControl.Images;
                            break;
                    }

                    if (tbl != null)
                    {
                        TXTextControl.Image img = TableCellImage(textControl, iDetailTableId, iRow, iCol);
                        if (img != null)
                        {
                            if (string.IsNullOrEmpty(sPath) == true)
                            {
                                images.Remove(img);
                            }
                            else
                            {
                                img.FileName = sPath;
                            }
                        }
                        else if (string.IsNullOrEmpty(sPath) == false)
                        {
                            TableCell cell = tbl.Cells.GetItem(iRow + 1, iCol + 1);
                            if (cell != null)
                            {
                                // The new image is added at this end position minus one.
                                int iImageTxtPosition = cell.Start + cell.Length;
                                System.Drawing.Image SDImage = System.Drawing.Image.FromFile(sPath);
                                img = new TXTextControl.Image(SDImage);
                                // The name has the form row_column_filename-without-extension, the
                                // form ParamStringFromImage splits.
                                img.Name = iRow.ToString() + "_" + iCol.ToString() + "_" + ZallaFen.Routines.FileName(sPath, false).Split(new char[] { '.' })[0];
                                img.Sizeable = true;
                                // The wrapper's save-mode enum is cast numerically to the
                                // library's ImageSaveMode.
                                img.SaveMode = (ImageSaveMode)ZallaFen.Controls.IO.PelriTra.txImageSaveMode.png;

                                int iImgWidth = SDImage.Width;
                                // Scales the image so its width matches the cell: cell width
                                // converted from twips to pixels, divided by the image's pixel
                                // width, times 100. Example: a 150-pixel cell and a 300-pixel
                                // image give 50 percent, used for both directions so the aspect
                                // ratio is kept.
                                int iImgZoomFactor=(DataHandler.CInt((DataHandler.CDouble(GraphicsHelper.ConvertTwipsToPixels(cell.Width, true)) / DataHandler.CDouble(iImgWidth)) * 100));
                                img.VerticalScaling = iImgZoomFactor;
                                img.HorizontalScaling = iImgZoomFactor;

                                images.Add(img, iImageTxtPosition - 1);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                HandleException(ex, PelriTra.enuExHandling.ExInternal, false);
            }
        }
        /// <summary>
        /// Throws a fixed message; DetailRowInsert calls it when arrPosDatas and the table rows no
        /// longer match.
        /// </summary>
        public static void ThrowFatalError()
        {
            throw new Exception("Fataler Fehler - Bitte versuchen Sie das Dokument wiederherzustellen !");
        }
        /// <summary>
        /// Throws a fixed message; DetailRowInsert calls it when no column grouping is supplied.
        /// </summary>
        public static void ThrowPrintError()
        {
            throw new Exception("Druckehler - Bitte versuchen Sie das Dokument nochmals zu drucken !");
        }
        
        /// <summary>
        /// Central error policy. ExThrow throws a new Exception carrying only the original message,
        /// so the original type and stack trace are not passed on. ExShow and ExInternal display
        /// the exception through ExHandlerFunctions with a caption holding the PelriTra assembly
        /// version, as an extended or standard message depending on mbAdvancedMessages. ExIgnore
        /// and unknown values do nothing, and a null exception is ignored.
        /// </summary>
        public static void HandleException(System.Exception ex, PelriTra.enuExHandling handling, bool mbAdvancedMessages)
        {
            if (ex != null)
            {
                switch (handling)
                {
                    case PelriTra.enuExHandling.ExThrow:
                        throw new System.Exception(ex.Message);
                    case PelriTra.enuExHandling.ExShow:
                    case PelriTra.enuExHandling.ExInternal:
                        if (mbAdvancedMessages)
                        {
                            ExHandlerFunctions.ShowException(ex, String.Format("PelriTra {0}",PelriTra.AssemblyVersion), ZallaFen.ExHandler.enuMessageLevel.ExtendedMessage);
                        }
                        else
                        {
                            ExHandlerFunctions.ShowException(ex, String.Format("PelriTra {0}", PelriTra.AssemblyVersion), ZallaFen.ExHandler.enuMessageLevel.StandardMessage);
                        }
                        break;
                    case PelriTra.enuExHandling.ExIgnore:
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
