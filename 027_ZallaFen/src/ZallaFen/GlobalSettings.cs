/*
 * Holds the program-wide default font name, size and scaling mode, and builds the default font
 * lazily from the name and size.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZallaFen
{
    // Font and scaling every form of the program takes.
    public static class GlobalSettings
    {
        private static string msFontName = "Tahoma";
        private static float mfFontSize = 8.25f;
        private static Font mFont;

        public static string WinFormsDefaultFontName
        {
            get { return msFontName; }
            // Clearing the cached font makes the next WinFormsDefaultFont read rebuild it with the
            // new value.
            set { msFontName = value; mFont = null; }
        }

        public static float WinFormsDefaultFontSize
        {
            get { return mfFontSize; }
            set { mfFontSize = value; mFont = null; }
        }

        public static Font WinFormsDefaultFont
        {
            get { return mFont ?? (mFont = FontHelper.GetFontByName(msFontName, mfFontSize)); }
        }

        public static int WinFormsAutoScalingMode { get; set; } = (int)AutoScaleMode.Font;
    }
}
