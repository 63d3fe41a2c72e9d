namespace ZallaFen
{
    /// <summary>
    /// Fixed codes shared by the routines; PriceFormula numbers an article's sales price formula
    /// as stored in the article table (0-2 and 8 from the purchase price, 3-6 and 9 from the list
    /// price, 7 the fixed sales price).
    /// </summary>
    public class Defines
    {
        public enum PriceFormula : int
        {
            FromPurchasePriceMultiFromDefault1 = 0,
            FromPurchasePriceMultiFromArtikel1 = 1,
            FromPurchasePriceMultiFromArtikel2 = 2,
            FromListPrice = 3,
            FromListPriceMultiFromDefault1 = 4,
            FromListPriceMultiFromArtikel1 = 5,
            FromListPriceMultiFromArtikel2 = 6,
            FromArticelView = 7,
            FromPurchasePriceMultiFromDefault2 = 8,
            FromListPriceMultiFromDefault2 = 9,
        }
    }
}
