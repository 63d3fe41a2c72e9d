using System.Drawing;

namespace ZallaFen
{
    public static class FontHelper
    {
        // A font name that is not installed yields the default font in the asked size.
        public static Font GetFontByName(string fontName, float size, FontStyle style = FontStyle.Regular)
        {
            try
            {
                return new Font(string.IsNullOrEmpty(fontName) ? SystemFonts.DefaultFont.FontFamily.Name : fontName, size, style);
            }
            catch
            {
                return new Font(SystemFonts.DefaultFont.FontFamily, size, style);
            }
        }

        // The font with another name; size and style are kept unless a size is given.
        public static Font GetFontFromFont(Font font, string fontName, float size = -1f)
        {
            Font f = font ?? SystemFonts.DefaultFont;
            return GetFontByName(fontName, size > 0 ? size : f.Size, f.Style);
        }
    }
}
