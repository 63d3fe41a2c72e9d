// Stand-in for ScintillaNET (code editor control; not served by any registry here), built on a
// multi-line TextBox: the text, read-only state, lines and the default style's colours and font.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ScintillaNET
{
    public enum WrapMode { None, Word, Char, Whitespace }
    public enum IndentView { None, Real, LookForward, LookBoth }
    public enum Lexer { Null, Cpp, Sql, Vb, Python, Html, Xml, Json }

    public class Style
    {
        public const int Default = 32;
        readonly Scintilla owner;
        readonly int index;
        Color fore = Color.Black, back = Color.White;
        string font = "Consolas";
        float size = 10;

        internal Style(Scintilla owner, int index) { this.owner = owner; this.index = index; }

        public Color ForeColor { get { return fore; } set { fore = value; Apply(); } }
        public Color BackColor { get { return back; } set { back = value; Apply(); } }
        public string Font { get { return font; } set { font = value; Apply(); } }
        public float Size { get { return size; } set { size = value; Apply(); } }

        /// <summary>
        /// Only the default style reaches the control, as the TextBox's colours and font. Other
        /// style numbers keep their settings but show them nowhere, whereas Scintilla colours the
        /// text of each style number that its lexer assigns.
        /// </summary>
        void Apply()
        {
            if (index != Default) return;
            owner.ForeColor = fore;
            owner.BackColor = back;
            owner.Font = new System.Drawing.Font(font, size);
        }
    }

    public class StyleCollection
    {
        readonly Scintilla owner;
        readonly Dictionary<int, Style> styles = new Dictionary<int, Style>();
        internal StyleCollection(Scintilla owner) { this.owner = owner; }
        public Style this[int index]
        {
            get
            {
                if (!styles.TryGetValue(index, out Style s)) styles[index] = s = new Style(owner, index);
                return s;
            }
        }
    }

    public class LineCollection
    {
        readonly Scintilla owner;
        internal LineCollection(Scintilla owner) { this.owner = owner; }
        public int Count { get { return owner.Text.Split('\n').Length; } }
    }

    public class Scintilla : TextBox
    {
        WrapMode wrap;

        public Scintilla()
        {
            Multiline = true;
            WordWrap = false;
            ScrollBars = ScrollBars.Both;
            Styles = new StyleCollection(this);
            Lines = new LineCollection(this);
        }

        public StyleCollection Styles { get; }
        public LineCollection Lines { get; }
        /// <summary>
        /// The lexer and the indentation guides are only stored here, with nothing highlighted or
        /// drawn, unlike Scintilla.
        /// </summary>
        public Lexer Lexer { get; set; }
        public IndentView IndentationGuides { get; set; }
        public WrapMode WrapMode { get { return wrap; } set { wrap = value; WordWrap = value != WrapMode.None; } }
    }
}
