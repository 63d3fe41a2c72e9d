namespace ZallaFen.Tables
{
    // Constant holders that the document and booking forms import with "using static".
    public static class Constants
    {
    }

    public static class ConstantsDms
    {
    }

    public static class ConstantsIDs
    {
    }

    public static class ConstantsSql
    {
    }
}
