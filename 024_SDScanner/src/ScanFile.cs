namespace SDScanner
{
    /// <summary>
    /// A saved scan file and the recognised text of its pages.
    /// </summary>
    public class ScanFile
    {
        public ScanFile(string filePath, string innerText)
        {
            FilePath = filePath;
            InnerText = innerText;
        }

        public string FilePath { get; set; }
        public string InnerText { get; set; }
    }
}
