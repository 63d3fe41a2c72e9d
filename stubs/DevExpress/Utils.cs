// Stand-in for DevExpress.Utils (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    /// <summary>
    /// Imitates DevExpress.Utils with plain Windows Forms: appearances, display formatting,
    /// tooltips, menus and a painter for strings with a highlighted part. SuperToolTip and
    /// ToolTipController reduce every tip to one plain string and show it through a
    /// System.Windows.Forms.ToolTip. DXMenuItem trees are converted into ToolStrip items only at
    /// the moment a popup is shown.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum GroupElementLocation { Default, BeforeText, AfterText }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Locations { Default, Top, Bottom, Left, Right }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }

    public partial class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public static partial class ResourceImageHelper
    {
        // Cuts the bitmap resource into images of the given size.
        public static ImageList CreateImageListFromResources(string name, Assembly asm, Size size)
        {
            using (System.IO.Stream st = asm.GetManifestResourceStream(name))
            {
                // DevExpress's own image strips (e.g. the grid column menu) are not in the stand-in: blank placeholders.
                if (st == null && asm != typeof(ResourceImageHelper).Assembly)
                {
                    throw new ArgumentException("Resource not found: " + name);
                }
                ImageList list = new ImageList { ImageSize = size, ColorDepth = ColorDepth.Depth32Bit };
                list.Images.AddStrip(st == null ? new Bitmap(size.Width * 16, size.Height) : new Bitmap(st));
                return list;
            }
        }
    }

    public partial class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        public void Reset()
        {
            FormatType = FormatType.None;
            FormatString = "";
        }
        public IFormatProvider Format { get; set; }

        public string GetDisplayText(object val)
        {
            if (val == null || val is DBNull)
            {
                return "";
            }
            if (string.IsNullOrEmpty(FormatString) || FormatType == FormatType.None)
            {
                return Convert.ToString(val);
            }
            try
            {
                if (FormatType == FormatType.Numeric && !(val is IFormattable))
                {
                    val = Convert.ToDecimal(val);
                }
                else if (FormatType == FormatType.DateTime && !(val is DateTime))
                {
                    val = Convert.ToDateTime(val);
                }
                return FormatString.Contains("{") ? string.Format(Format, FormatString, val) : string.Format(Format, "{0:" + FormatString + "}", val);
            }
            catch (FormatException)
            {
                return Convert.ToString(val);
            }
            catch (InvalidCastException)
            {
                return Convert.ToString(val);
            }
        }
    }

    public partial class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool HighPriority { get; set; }
    }

    public partial class AppearanceObject
    {
        public static Font DefaultFont = Control.DefaultFont;
        Font font;
        Color foreColor, backColor;
        int updates;
        public event EventHandler Changed;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        public Font Font
        {
            get { return font ?? DefaultFont; }
            set { font = value; Options.UseFont = value != null; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); }
        }

        public void BeginUpdate()
        {
            updates++;
        }

        public void EndUpdate()
        {
            if (updates > 0 && --updates == 0)
            {
                OnChanged();
            }
        }

        protected void OnChanged()
        {
            if (updates == 0)
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copies only the font, the two colours and four option flags; TextOptions and
        /// UseTextOptions keep their old values, unlike the library's Assign, which copies the
        /// whole appearance.
        /// </summary>
        public void Assign(AppearanceObject src)
        {
            if (src == null)
            {
                return;
            }
            BeginUpdate();
            font = src.font;
            foreColor = src.foreColor;
            backColor = src.backColor;
            Options.UseFont = src.Options.UseFont;
            Options.UseForeColor = src.Options.UseForeColor;
            Options.UseBackColor = src.Options.UseBackColor;
            Options.HighPriority = src.Options.HighPriority;
            EndUpdate();
        }

        public void FillRectangle(GraphicsCache cache, Rectangle bounds)
        {
            using (Brush b = new SolidBrush(backColor.IsEmpty ? SystemColors.Window : backColor))
            {
                cache.Graphics.FillRectangle(b, bounds);
            }
        }
    }

    public partial class AppearanceDefault
    {
        public AppearanceDefault(Color foreColor, Color backColor)
        {
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
    }

    public partial class MultiColorDrawStringParams
    {
        public MultiColorDrawStringParams(AppearanceObject appearance)
        {
            Appearance.Assign(appearance);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Rectangle Bounds { get; set; }
        public string Text { get; set; }
    }

    public partial class BaseToolTipItem
    {
    }

    public partial class ToolTipItem : BaseToolTipItem
    {
        public string Text { get; set; } = "";
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Icon Icon { get; set; }
        public Image Image { get; set; }
        public int LeftIndent { get; set; }
    }

    public partial class ToolTipSeparatorItem : BaseToolTipItem
    {
    }

    public partial class ToolTipTitleItem : ToolTipItem
    {
    }

    public partial class ToolTipItemCollection : Collection<BaseToolTipItem>
    {
        public ToolTipTitleItem AddTitle(string text)
        {
            ToolTipTitleItem item = new ToolTipTitleItem();
            item.Text = text;
            Add(item);
            return item;
        }

        public ToolTipItem Add(string text)
        {
            ToolTipItem item = new ToolTipItem();
            item.Text = text;
            Add(item);
            return item;
        }
    }

    public partial class SuperToolTip
    {
        static readonly ToolTip hover = new ToolTip { ShowAlways = true };
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        // Shows the tip's text as the hover tooltip of the control and its inner controls, as the library's tooltip controller does;
        // read again when the control's window is made, after the designer has filled the tip, and when the mouse enters (a screen may retitle it).
        internal static void ShowOnHover(Control control, SuperToolTip tip)
        {
            SetHoverText(control, tip?.ToString());
            control.MouseEnter += (s, e) => SetHoverText(control, tip?.ToString());
            if (!control.IsHandleCreated)
            {
                EventHandler h = null;
                h = (s, e) => { control.HandleCreated -= h; SetHoverText(control, tip?.ToString()); };
                control.HandleCreated += h;
            }
        }

        static void SetHoverText(Control control, string text)
        {
            hover.SetToolTip(control, text);
            foreach (Control c in control.Controls)
            {
                SetHoverText(c, text);
            }
        }
        /// <summary>
        /// Only stored: ToString below returns the item texts unchanged, so with HTML allowed the
        /// tags show as literal text, while the library renders them as formatting.
        /// </summary>
        public DefaultBoolean AllowHtmlText { get; set; }

        // Rebuilds the items from the title, the contents and the footer of the arguments.
        public void Setup(SuperToolTipSetupArgs args)
        {
            Items.Clear();
            AllowHtmlText = args.AllowHtmlText;
            foreach (ToolTipItem it in new[] { args.Title, args.Contents, args.ShowFooterSeparator ? null : new ToolTipItem(), args.Footer })
            {
                if (it == null)
                {
                    Items.Add(new ToolTipSeparatorItem());
                }
                else if (!string.IsNullOrEmpty(it.Text) || it.Image != null)
                {
                    Items.Add(it);
                }
            }
        }

        /// <summary>
        /// Flattens the tip into plain lines, one per item that has text; titles get no look of
        /// their own, and separators, images, icons and indents are dropped, whereas the library
        /// draws all of them in a rich tooltip window.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (BaseToolTipItem item in Items)
            {
                if (item is ToolTipItem && !string.IsNullOrEmpty(((ToolTipItem)item).Text))
                {
                    sb.Append(sb.Length > 0 ? Environment.NewLine : "").Append(((ToolTipItem)item).Text);
                }
            }
            return sb.ToString();
        }
    }
    public partial class SuperToolTipSetupArgs
    {
        public DefaultBoolean AllowHtmlText { get; set; }
        public bool ShowFooterSeparator { get; set; }
        public ToolTipSetupItem Title { get; } = new ToolTipSetupItem();
        public ToolTipSetupItem Contents { get; } = new ToolTipSetupItem();
        public ToolTipSetupItem Footer { get; } = new ToolTipSetupItem();
    }

    public partial class ToolTipSetupItem : ToolTipItem
    {
        public Font Font
        {
            get { return Appearance.Font; }
            set { Appearance.Font = value; Appearance.Options.UseFont = value != null; }
        }
    }

    public partial class SerializableAppearanceObject : AppearanceObject
    {
    }

    public partial class DefaultToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();
        public DefaultToolTipController(IContainer container)
        {
            container?.Add(this);
        }
        /// <summary>
        /// Empty body: the setting is ignored here, while the library uses it to allow HTML
        /// formatting in that control's tooltips.
        /// </summary>
        public void SetAllowHtmlText(Control control, DefaultBoolean allow)
        {
        }
        public void SetSuperTip(Control control, SuperToolTip superTip)
        {
            tip.SetToolTip(control, superTip?.ToString());
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    public partial class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }
        public Keys Key { get; }
    }

    public partial class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text, title, ToolTipIconType.None)
        {
        }
        public ToolTipControlInfo(object obj, string text, string title, ToolTipIconType iconType)
        {
            Object = obj;
            Text = text;
            Title = title;
            IconType = iconType;
        }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public ToolTipIconType IconType { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);
    public partial class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point p)
        {
            SelectedControl = control;
            ControlMousePosition = p;
        }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);
    public partial class ToolTipControllerShowEventArgs : EventArgs
    {
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public ToolTipIconType IconType { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public bool Show { get; set; } = true;
    }

    // Tool tips of controls: fixed texts set per control, or texts asked from GetActiveObjectInfo handlers while the mouse moves over an attached control (a grid); shown through a System.Windows.Forms.ToolTip.
    public partial class ToolTipController : System.ComponentModel.Component
    {
        readonly ToolTip tip = new ToolTip();
        string shown;
        public ToolTipController()
        {
        }
        public ToolTipController(System.ComponentModel.IContainer container)
        {
            container?.Add(this);
        }
        /// <summary>
        /// Ignored: tips always show through the plain ToolTip, whatever value is set, while the
        /// library picks the tooltip kind from it.
        /// </summary>
        public ToolTipType ToolTipType { get; set; }
        public object ActiveObject { get; private set; }
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        public event ToolTipControllerBeforeShowEventHandler BeforeShow;
        public void SetToolTip(Control control, string text) => tip.SetToolTip(control, text);
        public void SetSuperTip(Control control, SuperToolTip superTip) => tip.SetToolTip(control, superTip?.ToString());
        // Asks the tip of the point under the mouse in source (a control filling owner) with owner as the selected control.
        internal void Attach(Control owner, Control source)
        {
            source.MouseMove += (s, e) =>
            {
                ToolTipControllerGetActiveObjectInfoEventArgs a = new ToolTipControllerGetActiveObjectInfoEventArgs(owner, e.Location);
                GetActiveObjectInfo?.Invoke(this, a);
                ShowObject(source, e.Location, a.Info?.Object, a.Info?.Text, a.Info?.Title, a.Info?.IconType ?? ToolTipIconType.None);
            };
            source.MouseLeave += (s, e) => ShowObject(source, Point.Empty, null, null, null, ToolTipIconType.None);
        }
        // Shows the tip of the object under the mouse after the BeforeShow handlers had their say; hides it when there is none.
        internal void ShowObject(Control control, Point p, object obj, string text, string title, ToolTipIconType icon)
        {
            ActiveObject = obj;
            ToolTipControllerShowEventArgs e = new ToolTipControllerShowEventArgs { ToolTip = text, Title = title, IconType = icon };
            if (obj != null)
            {
                BeforeShow?.Invoke(this, e);
            }
            string t = obj == null || !e.Show ? null : e.SuperTip?.ToString() ?? e.ToolTip;
            if (t == shown)
            {
                return;
            }
            shown = t;
            if (string.IsNullOrEmpty(t))
            {
                tip.Hide(control);
                return;
            }
            tip.ToolTipTitle = e.Title ?? "";
            tip.ToolTipIcon = e.IconType == ToolTipIconType.Error || e.IconType == ToolTipIconType.Hand ? ToolTipIcon.Error : e.IconType == ToolTipIconType.Warning || e.IconType == ToolTipIconType.Exclamation ? ToolTipIcon.Warning : e.IconType == ToolTipIconType.None ? ToolTipIcon.None : ToolTipIcon.Info;
            tip.Show(t, control, p.X + 12, p.Y + 18);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public partial class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics g)
        {
            Graphics = g;
        }

        public Graphics Graphics { get; private set; }
        public DevExpress.Utils.Paint.XPaint Paint { get; } = new DevExpress.Utils.Paint.XPaint();

        /// <summary>
        /// Does nothing and leaves Graphics to its owner; the library's cache also releases the
        /// pens, brushes and fonts it has cached, and this stub never creates any.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace DevExpress.Utils.Paint
{
    public partial class XPaint
    {
        public void DrawMultiColorString(GraphicsCache cache, Rectangle bounds, string text, string part, AppearanceObject appearance, Color partForeColor, Color partBackColor, bool matchCase, int partStart)
        {
            Graphics g = cache.Graphics;
            Font font = appearance.Font;
            Color fore = appearance.ForeColor.IsEmpty ? SystemColors.WindowText : appearance.ForeColor;
            string before = text.Substring(0, Math.Max(0, Math.Min(partStart, text.Length)));
            string match = text.Substring(before.Length, Math.Min(part.Length, text.Length - before.Length));
            string after = text.Substring(before.Length + match.Length);
            TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
            int x = bounds.X;
            foreach (string s in new[] { before, match, after })
            {
                if (s.Length == 0)
                {
                    continue;
                }
                int w = TextRenderer.MeasureText(g, s, font, bounds.Size, flags).Width;
                Rectangle r = new Rectangle(x, bounds.Y, Math.Max(0, Math.Min(w, bounds.Right - x)), bounds.Height);
                bool isPart = ReferenceEquals(s, match);
                if (isPart && !partBackColor.IsEmpty)
                {
                    using (Brush b = new SolidBrush(partBackColor))
                    {
                        g.FillRectangle(b, r);
                    }
                }
                TextRenderer.DrawText(g, s, font, r, isPart && !partForeColor.IsEmpty ? partForeColor : fore, flags);
                x += w;
            }
        }
    }
}

namespace DevExpress.Utils.Menu
{
    public partial class DXMenuItem
    {
        public DXMenuItem()
        {
        }

        public DXMenuItem(string caption) : this(caption, null)
        {
        }

        public DXMenuItem(string caption, EventHandler click)
        {
            Caption = caption;
            if (click != null)
            {
                Click += click;
            }
        }

        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public Image Image { get; set; }
        public event EventHandler Click;

        public void GenerateClickEvent()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal ToolStripItem ToToolStripItem()
        {
            ToolStripMenuItem tsi = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled };
            tsi.Click += (s, e) => GenerateClickEvent();
            if (this is DXSubMenuItem sub)
            {
                foreach (DXMenuItem it in sub.Items)
                {
                    tsi.DropDownItems.Add(it.ToToolStripItem());
                }
            }
            return tsi;
        }
    }

    public partial class DXMenuItemCollection : Collection<DXMenuItem>
    {
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }
    }

    // Menu item with sub items, shown as a drop-down of its own.
    public partial class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem()
        {
        }
        public DXSubMenuItem(string caption) : base(caption)
        {
        }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
    }

    public partial class DXPopupMenu : DXSubMenuItem
    {
        public ContextMenuStrip ToContextMenuStrip()
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                cms.Items.Add(item.ToToolStripItem());
            }
            return cms;
        }

        public void ShowPopup(Control control, Point pos)
        {
            ToContextMenuStrip().Show(control, pos);
        }
    }
}

namespace DevExpress.Utils.Controls
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.Utils.Devices
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.Utils.Win
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}
