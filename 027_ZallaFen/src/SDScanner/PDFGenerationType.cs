namespace SDScanner
{
  /// <summary>
  /// The type of the final PDF.
  /// </summary>
  public enum PDFGenerationType
  {
    Text = 1,
    PDF = 2,
    PDFAndText = 3
  }
}
