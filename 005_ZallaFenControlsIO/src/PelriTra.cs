using System;
using System.Reflection;
using System.Windows.Forms;

namespace ZallaFen.Controls.IO
{
    /// <summary>
    /// The document control of the letters and templates: a TX TextControl filling the whole
    /// control. PelriTraFunctions works on it through TextControl.
    /// </summary>
    public class PelriTra : UserControl
    {
        /// <summary>
        /// How PelriTraFunctions.HandleException treats an error: raise it again, show it, show it
        /// as an internal error, or drop it.
        /// </summary>
        public enum enuExHandling
        {
            ExThrow,
            ExShow,
            ExInternal,
            ExIgnore
        }

        /// <summary>
        /// Same values as TXTextControl.FontUnderlineStyle.
        /// </summary>
        public enum txFontUnderlineStyle
        {
            None = 0,
            Single = 1,
            Doubled = 2
        }

        public enum txImageSaveMode
        {
            png = 0
        }

        private TXTextControl.TextControl mTextControl;

        public PelriTra()
        {
            mTextControl = new TXTextControl.TextControl();
            mTextControl.Dock = DockStyle.Fill;
            Controls.Add(mTextControl);
        }

        public TXTextControl.TextControl TextControl
        {
            get { return mTextControl; }
        }

        public static string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
    }
}
