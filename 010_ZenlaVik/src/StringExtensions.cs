namespace ZallaFen
{
    // The string helpers of Routines and StringUtilities in the call form the main program writes them (text.AddSlashToPath(true)).
    public static class StringExtensions
    {
        public static string AddDoubleQuotes(this string sText)
        {
            return StringUtilities.AddDoubleQuotes(sText);
        }

        public static string AddSlashToPath(this string sPath, bool useBackSlash = true)
        {
            return Routines.AddSlashToPath(sPath, useBackSlash);
        }

        public static string ConvertRTFToPlainText(this string sRTFText)
        {
            return Routines.ConvertRTFToPlainText(sRTFText);
        }
    }
}
