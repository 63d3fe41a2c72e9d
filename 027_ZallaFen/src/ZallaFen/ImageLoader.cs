using System.Drawing;
using System.Windows.Forms;

namespace SDImages
{
    // The program's image lists; an image is asked for by its number in the list.
    public static class ImageLoader
    {
        private static ImageList mList16;
        private static ImageList mList32;

        public static ImageList GetImageList16
        {
            get { return mList16 ?? (mList16 = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit }); }
        }

        public static ImageList GetImageList32
        {
            get { return mList32 ?? (mList32 = new ImageList { ImageSize = new Size(32, 32), ColorDepth = ColorDepth.Depth32Bit }); }
        }

        // -1 when the list does not hold that number.
        public static int GetImageIndexFromList(ImageList list, int number)
        {
            return list != null && number >= 0 && number < list.Images.Count ? number : -1;
        }

        public static Image GetImageFromList(ImageList list, int number)
        {
            int i = GetImageIndexFromList(list, number);
            return i < 0 ? null : list.Images[i];
        }
    }
}
