namespace DevExpress.XtraGrid.Views.BandedGrid
{
  /// <summary>
  /// Band of the product's banded grids
  /// </summary>
  public partial class SDGridBand : GridBand
  {
  }

  /// <summary>
  /// Advanced banded grid view of the product's grids
  /// </summary>
  public partial class SDAdvBandedGridView : AdvBandedGridView
  {
  }
}
