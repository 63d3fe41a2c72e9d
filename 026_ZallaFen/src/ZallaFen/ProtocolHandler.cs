/*
 * Writes a text log through one StreamWriter opened by the constructor, which writes the
 * description and a blank line first. Every failure goes through HandleException, so the caller's
 * enuExHandling value decides whether it is dropped, shown in a message box or rethrown. If
 * opening fails without a rethrow, the writer stays null and each later WriteLine fails with the
 * "No file is open" error, handled the same way.
 */
using System;
using System.IO;

namespace ZallaFen
{
    public class ProtocolHandler
    {
        public enum enuExHandling : int
        {
            ExIgnore = 0,
            ExThrow = 2,
            HandleMessage = 4,
        }

        private StreamWriter mWriter = null;

        #region Constructors
        public ProtocolHandler(string description, string path, bool append,
                                                        enuExHandling onEx)
        {
            try
            {
                mWriter = new StreamWriter(path, append);
                mWriter.WriteLine(description + mWriter.NewLine);
            }
            catch (Exception ex)
            {
                HandleException(ex, onEx);
            }
        }
        #endregion


        #region Properties
        public bool FileIsOpen
        {
            get { return mWriter != null; }
        }
        #endregion


        #region Methods
        public bool WriteLine(string text)
        {
            // This overload ignores errors and reports them only through its false result.
            return WriteLine(text, enuExHandling.ExIgnore);
        }

        public bool WriteLine(string text, enuExHandling onEx)
        {
            try
            {
                if (!FileIsOpen)
                    throw new Exception("No file is open !");

                mWriter.WriteLine(text);

                return true;
            }
            catch (Exception ex)
            {
                HandleException(ex, onEx);
                return false;
            }
        }

        /// <summary>
        /// Closing flushes the buffered lines, so written text may not reach the file until this
        /// runs; afterwards FileIsOpen is false.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (mWriter != null)
                {
                    mWriter.Close();
                }
                mWriter = null;
            }
            catch { }
            System.GC.SuppressFinalize(this);
        }

        #endregion


        #region Members (private)
        /// <summary>
        /// ExThrow rethrows wrapped in a new Exception with the original as inner, HandleMessage shows
        /// the message; any other value discards the error.
        /// </summary>
        private static void HandleException(Exception ex, enuExHandling iFct)
        {
            if (ex != null)
            {
                switch (iFct)
                {
                    case enuExHandling.ExThrow:
                        // Thrown from the constructor, this leaves the caller without an instance.
                        throw new Exception(ex.Message, ex);
                    case enuExHandling.HandleMessage:
                        System.Windows.Forms.MessageBox.Show(ex.Message, "Protokoll", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        break;
                    default:
                        ex = null;
                        break;
                }
            }
        }
        #endregion

    }
}
