using System.Drawing;

namespace ZallaFen
{
    public static class ColorUtilities
    {
        // "R,G,B" as the layout files store colours.
        public static string ColorToRGB(Color c)
        {
            return c.R + "," + c.G + "," + c.B;
        }

        public static Color RemoveTransparency(Color c)
        {
            return Color.FromArgb(255, c.R, c.G, c.B);
        }
    }
}
