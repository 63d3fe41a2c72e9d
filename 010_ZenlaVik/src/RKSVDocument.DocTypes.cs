namespace ZenlaVik
{
    public partial class RKSVDocument
    {
        // Doc types (tblDocs_Types IDs) that the RKSV signs: the cash sale and its credit advice.
        private static class SDGlobalConst
        {
            public enum enuDocType
            {
                DocKOut = 35, DocOrderExtern = 45
            }
        }
    }
}
