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

        public enum ImageEnums_16 { OpenGreenPin, ExecuteQueryRed, Attachment }
        public enum enuIcons16x16 { sdICO16_LockEditShared, sdICO16_NewTerminOnCont }
        public enum enuIcons32x16 { sdICO16_Search2 }
        public enum enuIcons32 { sdICO32_Abschluss }

        private static ImageList mFileTypes32;

        // 32x32 images of the file kinds, keyed by kind name ("pdf", "word", ...).
        public static ImageList GetFileTypes32
        {
            get
            {
                if (mFileTypes32 == null)
                {
                    mFileTypes32 = new ImageList { ImageSize = new Size(32, 32), ColorDepth = ColorDepth.Depth32Bit };
                    foreach (string key in new[] { "unknown", "text", "word", "excel", "pdf", "image", "html", "exe", "zip" })
                    {
                        Bitmap bmp = new Bitmap(32, 32);
                        using (Graphics g = Graphics.FromImage(bmp))
                        using (Font f = new Font(FontFamily.GenericSansSerif, 7f))
                        {
                            g.Clear(Color.White);
                            g.DrawRectangle(Pens.Gray, 4, 1, 23, 29);
                            g.DrawString(key.Substring(0, System.Math.Min(3, key.Length)).ToUpper(), f, Brushes.Black, 5, 11);
                        }
                        mFileTypes32.Images.Add(key, bmp);
                    }
                }
                return mFileTypes32;
            }
        }

        // By the image's key; a numeric key that is no key of the list gives the image of that number when numbered.
        public static int GetImageIndexFromList(ImageList list, string key, bool numbered = true)
        {
            if (list == null || key == null)
                return -1;
            int i = list.Images.IndexOfKey(key);
            int n;
            if (i < 0 && numbered && int.TryParse(key, out n))
                i = GetImageIndexFromList(list, n);
            return i;
        }

        public static Image GetImageFromList(ImageList list, string key, bool numbered = true)
        {
            int i = GetImageIndexFromList(list, key, numbered);
            return i < 0 ? null : list.Images[i];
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

    // The second set of the program's image lists.
    public static class ImageLoader_Alternativ
    {
        public static ImageList GetImageList16
        {
            get { return ImageLoader.GetImageList16; }
        }

        public static ImageList GetImageList32
        {
            get { return ImageLoader.GetImageList32; }
        }
    }
}

namespace SDControls
{
    // Numbers of images in the program's 16x16 image list.
    public enum ImageList16 { CheckOK, CheckCancel }
}
