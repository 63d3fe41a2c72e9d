using System.Drawing;

namespace SDScanner
{
    /// <summary>
    /// A scanned page: the image, the file it was saved to and its recognised text.
    /// </summary>
    public class ScanImage
    {
        public ScanImage(Image image) : this(image, "", "")
        {
        }

        public ScanImage(Image image, string filePath, string innerText)
        {
            Image = image;
            FilePath = filePath;
            InnerText = innerText;
        }

        public Image Image { get; set; }
        public string FilePath { get; set; }
        public string InnerText { get; set; }
    }
}
