namespace ZallaFen
{
    // Constants of the outside interfaces, imported with "using static" by the document forms.
    public static class ExternalConstants
    {
    }
}
