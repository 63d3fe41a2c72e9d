/*
 * Answers colour requests for an element kind from the Windows system palette. The stored skin
 * name is kept for callers but never changes a result, and GetCenterColor gives the same colour as
 * GetBackColor.
 */
using System.Drawing;

namespace ZallaFen
{
    /// <summary>
    /// Colours of a look-and-feel skin's elements. Skins carry no element colours here, so the
    /// Windows system colours of the matching element stand for them.
    /// </summary>
    public class SkinHelper
    {
        public enum DevExpressColorElementType
        {
            Form,
            ButtonEdit,
            MRUMenuItem,
            MultiBoxVertical
        }

        private readonly string msSkinName;

        public SkinHelper(string skinName)
        {
            // A null skin name becomes an empty string, so SkinName never returns null.
            msSkinName = skinName ?? "";
        }

        public string SkinName
        {
            get { return msSkinName; }
        }

        public Color GetBackColor(DevExpressColorElementType element)
        {
            switch (element)
            {
                case DevExpressColorElementType.ButtonEdit: return SystemColors.ControlDark;
                case DevExpressColorElementType.MRUMenuItem: return SystemColors.Menu;
                case DevExpressColorElementType.MultiBoxVertical: return SystemColors.Window;
                // Form and any number outside the enum land here and get the Control colour.
                default: return SystemColors.Control;
            }
        }

        public Color GetForeColor(DevExpressColorElementType element)
        {
            return element == DevExpressColorElementType.MRUMenuItem ? SystemColors.MenuText : SystemColors.ControlText;
        }

        public Color GetCenterColor(DevExpressColorElementType element)
        {
            return GetBackColor(element);
        }

        public Color TranslateColor(Color color)
        {
            // A system colour follows the current Windows settings. ToArgb reads its present
            // value, and FromArgb turns that into a fixed colour whose IsSystemColor is false.
            return color.IsSystemColor ? Color.FromArgb(color.ToArgb()) : color;
        }
    }
}
