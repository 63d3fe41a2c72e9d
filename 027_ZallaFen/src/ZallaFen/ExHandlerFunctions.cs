/*
 * Turns exceptions into message text at one of three detail levels, shows text in an SDMessageBox
 * with the exclamation icon, appends full details to a text file, and routes an exception by
 * handling mode. All ShowException overloads end in the one that takes owner, message, title and
 * buttons. Those that take an Exception format it first through ExMessage, where false means
 * BaseLevel. HandleException chooses to show, throw or return based on the mode. WriteException
 * returns the file it used; ExHandler keeps that name so later writes go to the same file without
 * asking again.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using SDMessageBoxUC;
using static ZallaFen.RoutinesWin32;

namespace ZallaFen
{
    public static class ExHandlerFunctions
    {
        #region Exception functions

        public static DialogResult ShowException(Exception ex, string title)
        {
            return ExHandlerFunctions.ShowException(ExHandlerFunctions.ExMessage(ex, false), title, MessageBoxButtons.OK);
        }
        public static DialogResult ShowException(IWin32Window owner, Exception ex, string title)
        {
            return ExHandlerFunctions.ShowException(owner, ExHandlerFunctions.ExMessage(ex, false), title, MessageBoxButtons.OK);
        }
        public static DialogResult ShowException(Exception ex, string title, ExHandler.enuMessageLevel level)
        {
            return ExHandlerFunctions.ShowException(ExHandlerFunctions.ExMessage(ex, level), title, MessageBoxButtons.OK);
        }
        public static DialogResult ShowException(IWin32Window owner, Exception ex, string title, ExHandler.enuMessageLevel level)
        {
            return ExHandlerFunctions.ShowException(owner, ExHandlerFunctions.ExMessage(ex, level), title, MessageBoxButtons.OK);
        }
        public static DialogResult ShowException(String msg, string title)
        {
            return ExHandlerFunctions.ShowException(msg, title, MessageBoxButtons.OK);
        }
        public static DialogResult ShowException(IWin32Window owner, String msg, string title)
        {
            return ExHandlerFunctions.ShowException(owner, msg, title, MessageBoxButtons.OK);
        }
        public static string WriteException(Exception ex, String fileName)
        {
            string tmpFilename = fileName;
            // The current cursor is saved and set to the default arrow so a wait cursor does not
            // show over the dialog; finally restores the caller's cursor, also when an error
            // occurs.
            Cursor callingCursor = Cursor.Current;

            // Any failure, from the dialog or from the file write, is swallowed, and the name
            // chosen so far is still returned.
            try
            {
                Cursor.Current = Cursors.Default;

                if (String.IsNullOrEmpty(tmpFilename))
                    tmpFilename = Routines.FileSaveDialog("Textdatei (*.txt)|*.txt");

                if (!String.IsNullOrEmpty(tmpFilename))
                {
                    // The second argument appends, so each call adds one full-level report
                    // followed by a dashed line at the end of the file.
                    StreamWriter sw = new StreamWriter(tmpFilename, true, System.Text.Encoding.Default);
                    sw.AutoFlush = true;
                    sw.Write(ExMessage(ex, true));
                    sw.WriteLine("-------------------------------------");
                    sw.Dispose();
                }
            }
            catch { }
            finally
            {
                Cursor.Current = callingCursor;
            }

            return tmpFilename;
        }
        public static string WriteException(Exception ex)
        {
            return WriteException(ex, "");
        }
        public static DialogResult ShowException(String msg, string title, MessageBoxButtons btn)
        {
            return ExHandlerFunctions.ShowException(null, msg, title, btn);
        }
        public static DialogResult ShowException(IWin32Window owner, String msg, string title, MessageBoxButtons btn)
        {
            Cursor callingCursor = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.Default;

                if (owner == null)
                {
                    /* lt. MSDN: If the handle passed in as the hwndOwner parameter 
                     * does not identify an existing window or is NULL, 
                     * the message box has no owner window. */
                    return SDMessageBox.Show(msg, title, btn, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    return SDMessageBox.Show(owner, msg, title, btn, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
            catch
            {
                // If the box cannot be shown, this returns DialogResult.None instead of throwing,
                // so callers comparing with Yes or OK treat it as a refusal.
                return DialogResult.None;
            }
            finally
            {
                Cursor.Current = callingCursor;
            }
        }


        public static void HandleException(Exception ex, string title, ExHandler.enuExHandling iFct)
        {
            // Uses BaseLevel, so only the exception's message and a trailing newline are shown or
            // thrown.
            ExHandlerFunctions.HandleException(ex, title, ExHandler.enuMessageLevel.BaseLevel, iFct);
        }
        public static void HandleException(Exception ex, string title, ExHandler.enuMessageLevel level, ExHandler.enuExHandling iFct)
        {
            // A null exception does nothing in every mode.
            if (ex != null)
            {
                switch (iFct)
                {
                    // ExInternal returns without showing or recording anything here; ExIgnore and
                    // any other value reach default and return as well.
                    case ExHandler.enuExHandling.ExInternal:
                        {
                            return;
                        }
                    case ExHandler.enuExHandling.ExThrow:
                        {
                            // The new exception carries only the formatted text. The original is
                            // not attached as InnerException, so its type and stack trace survive
                            // only if the level put them into the text.
                            throw new Exception(ExMessage(ex, level));
                        }
                    case ExHandler.enuExHandling.ExShow:
                        {
                            ExHandlerFunctions.ShowException(ex, title, level);
                            break;
                        }
                    default:
                        {
                            ex = null;
                            return;
                        }
                }
            }
        }
        #endregion

        #region EX Messages
        public static string ExMessage(Exception ex, ExHandler.enuMessageLevel level)
        {
            // ex is read before the try, so a null exception throws NullReferenceException here.
            StringBuilder sMessage = new StringBuilder(ex.Message);
            try
            {
                switch (level)
                {
                    // MediumLevel adds only the source line; BaseLevel and any other value keep
                    // just the message. Example: Message "x" and Source "App" give "x", newline,
                    // "Quellobjekt: App", newline.
                    case ExHandler.enuMessageLevel.MediumLevel:
                        {
                            if (ex.Source != null)
                            {
                                sMessage.Append(Environment.NewLine);
                                sMessage.Append("Quellobjekt: " + ex.Source);
                            }
                            break;
                        }
                    case ExHandler.enuMessageLevel.FullLevel:
                        {
                            // Source, method, type, stack trace and help link appear only
                            // together, and only when Source is set; an unset HelpLink prints an
                            // empty value.
                            if (ex.Source != null)
                            {
                                sMessage.Append(Environment.NewLine);
                                sMessage.Append(Environment.NewLine);
                                sMessage.Append("Quellobjekt: " + ex.Source);
                                sMessage.Append(Environment.NewLine);
                                sMessage.Append("Methode: " + ex.TargetSite.Name);
                                sMessage.Append(Environment.NewLine);
                                sMessage.Append("Typ: " + ex.GetType().Name);
                                sMessage.Append(Environment.NewLine);
                                sMessage.Append("StackTrace: " + ex.StackTrace);
                                sMessage.Append(Environment.NewLine);
                                sMessage.Append("HelpLink: " + ex.HelpLink);
                            }
                            Exception baseException;
                            // GetBaseException returns the innermost exception, or ex itself when
                            // there is no inner one, so in that case the base line repeats the top
                            // message.
                            baseException = ex.GetBaseException();
                            if (baseException != null)
                            {
                                sMessage.Append(Environment.NewLine);
                                sMessage.Append("Basisausnahme: " + baseException.Message);
                            }
                            break;
                        }
                }
            }
            catch
            {
                // with dangerous errors (eg dll not found) the generation of message informations causes exceptions
                sMessage = new StringBuilder(ex.Message);  // show simple message
            }
            // Every level ends with exactly one newline, including the fallback from the catch.
            sMessage.Append(Environment.NewLine);
            return sMessage.ToString();
        }

        /// <summary>
        /// returnes error message of exception
        /// </summary>
        /// <param name="ex">exception</param>
        /// <param name="mbAdvancedMessages">parameter is true, extended error messages shoud be shown</param>
        /// <returns></returns>
        static public string ExMessage(Exception ex, bool mbAdvancedMessages)
        {
            if (mbAdvancedMessages)
                return ExMessage(ex, ExHandler.enuMessageLevel.FullLevel);
            else
                return ExMessage(ex, ExHandler.enuMessageLevel.BaseLevel);
        }
        #endregion
    }

    public class ItemNotNotFoundException : Exception
    {
        /// <summary>
        /// Adds no members; the constructors pass the message and inner exception through to
        /// Exception.
        /// </summary>
        public ItemNotNotFoundException() { }
        public ItemNotNotFoundException(string message) : base(message) { }
        public ItemNotNotFoundException(string message, Exception inner) : base(message, inner) { }
    }
}
