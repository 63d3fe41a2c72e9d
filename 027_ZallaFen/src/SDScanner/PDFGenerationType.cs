namespace SDScanner
{
  /// <summary>
  /// The type of the final PDF.
  /// </summary>
  public enum PDFGenerationType
  {
    TypeTextOnly = 1,
    TypeImageOnly = 2,
    TypeImageAndText = 3
  }
}
