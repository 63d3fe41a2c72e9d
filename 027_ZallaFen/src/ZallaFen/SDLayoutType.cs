namespace ZallaFen
{
    // What a saved layout file holds.
    public enum SDLayoutType
    {
        LayoutTypeUnknown = 0,
        LayoutTypeGrid,
        LayoutTypeControl,
        LayoutTypeBar
    }
}
