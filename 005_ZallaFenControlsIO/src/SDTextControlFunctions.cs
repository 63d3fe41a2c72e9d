using TXTextControl;

namespace ZallaFen.Controls.IO
{
    /// <summary>
    /// Text control helpers under the name the callers use; the work is done by PelriTraFunctions.
    /// </summary>
    public static partial class SDTextControlFunctions
    {
        public static string ConvertTextTo(string text, ServerTextControl serverTextControl = null, StringStreamType streamType = StringStreamType.RichTextFormat)
        {
            return PelriTraFunctions.ConvertTextTo(text, serverTextControl, streamType);
        }
    }
}
