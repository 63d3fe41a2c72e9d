using System.Drawing;
using ScintillaNET;

namespace ScintillaHelpers
{
    /// <summary>
    /// Sets up a code editor for a language: the lexer, a monospaced default style and read-only
    /// state.
    /// </summary>
    public static class ScintillaHelper
    {
        public static void Prepare(Scintilla editor, string language, bool readOnly)
        {
            switch ((language ?? "").Trim().ToLower())
            {
                case "c#": case "csharp": case "cs": case "c": case "cpp": case "c++": case "java": case "javascript": case "js":
                    editor.Lexer = Lexer.Cpp; break;
                case "sql": case "mysql": case "tsql":
                    editor.Lexer = Lexer.Sql; break;
                case "vb": case "vba": case "vbnet": case "vb.net": case "vbscript":
                    editor.Lexer = Lexer.Vb; break;
                case "python": case "py":
                    editor.Lexer = Lexer.Python; break;
                case "html": case "htm":
                    editor.Lexer = Lexer.Html; break;
                case "xml":
                    editor.Lexer = Lexer.Xml; break;
                case "json":
                    editor.Lexer = Lexer.Json; break;
                default:
                    editor.Lexer = Lexer.Null; break;
            }
            editor.Styles[Style.Default].Font = "Consolas";
            editor.Styles[Style.Default].Size = 10;
            editor.Styles[Style.Default].ForeColor = Color.Black;
            editor.Styles[Style.Default].BackColor = Color.White;
            editor.ReadOnly = readOnly;
        }
    }
}
