// Stand-in for DevExpress.XtraBars (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms (bars are tool strips, items are tool strip items, a popup menu is a context menu strip).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Xml.Linq;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Imitates DevExpress.XtraBars on Windows Forms tool strips. A BarManager owns the items and
    /// bars. Each bar, sub item or popup menu keeps a LinksInfo, and any change to it refills the
    /// tool strip items built for that owner. A BarItem keeps every ToolStripItem it has created
    /// and reapplies its caption, state and image to all of them after each change. Place docks
    /// each bar's strip, but only after initialisation has ended and a form has been set.
    /// </summary>
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    [Flags]
    public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8, KeyTip = 16 }

    public partial class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }
    }

    public partial class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public partial class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        public string Caption
        {
            get { return Item.Caption; }
        }
    }

    public partial class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, bool beginGroup) : this(item, beginGroup)
        {
        }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
    }

    // The links of a bar, sub item or popup menu; changes rebuild the tool strip items shown for them.
    public partial class LinksInfo : Collection<LinkPersistInfo>
    {
        internal Action changed;

        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (LinkPersistInfo l in links)
            {
                Add(l);
            }
        }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            changed?.Invoke();
        }

        public BarItemLinkCollection ItemLinks
        {
            get { return new BarItemLinkCollection(this); }
        }

        internal static void Fill(ToolStripItemCollection target, LinksInfo links, bool menu)
        {
            target.Clear();
            foreach (LinkPersistInfo l in links.Where(x => x.Item != null))
            {
                if (l.BeginGroup && target.Count > 0)
                {
                    target.Add(new ToolStripSeparator());
                }
                target.Add(l.Item.CreateToolStripItem(menu));
            }
        }
    }

    public partial class BarItem : Component
    {
        readonly List<ToolStripItem> shown = new List<ToolStripItem>();
        string caption = "";
        bool enabled = true;
        BarItemVisibility visibility;
        int imageIndex = -1;
        Image glyph;
        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Never applied to the tool strip items, so disabled items get the system's greyed look,
        /// while the library draws them with this appearance.
        /// </summary>
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public BarManager Manager { get; internal set; }

        public BarItem()
        {
            Appearance.Changed += (s, e) => Refresh();
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; Refresh(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Refresh(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Refresh(); }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; Refresh(); }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; Refresh(); }
        }

        public Image CurrentImage
        {
            get
            {
                ImageList list = Manager?.Images as ImageList;
                return glyph ?? (list != null && imageIndex >= 0 && imageIndex < list.Images.Count ? list.Images[imageIndex] : null);
            }
        }

        public void PerformClick()
        {
            OnClick(null);
        }

        protected virtual void OnClick(BarItemLink link)
        {
            ItemClickEventArgs e = new ItemClickEventArgs(this, link ?? new BarItemLink(this, false));
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }

        protected virtual ToolStripItem CreateItem(bool menu)
        {
            return menu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
        }

        internal ToolStripItem CreateToolStripItem(bool menu)
        {
            ToolStripItem tsi = CreateItem(menu);
            tsi.Tag = this;
            tsi.Click += (s, e) => OnClick(null);
            shown.Add(tsi);
            tsi.Disposed += (s, e) => shown.Remove(tsi);
            Apply(tsi);
            return tsi;
        }

        protected virtual void Apply(ToolStripItem tsi)
        {
            tsi.Name = Name;
            tsi.Text = caption;
            tsi.Enabled = enabled;
            tsi.Visible = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
            tsi.Image = CurrentImage;
            tsi.ToolTipText = SuperTip != null && SuperTip.Items.Count > 0 ? SuperTip.ToString() : Hint;
            if (Appearance.Options.UseFont)
            {
                tsi.Font = Appearance.Font;
            }
            ToolStripMenuItem mi = tsi as ToolStripMenuItem;
            if (mi != null && ItemShortcut != null && ItemShortcut.Key != Keys.None)
            {
                try
                {
                    mi.ShortcutKeys = ItemShortcut.Key;
                }
                catch (InvalidEnumArgumentException)
                {
                }
            }
        }

        public void Refresh()
        {
            foreach (ToolStripItem tsi in shown.ToArray())
            {
                Apply(tsi);
            }
        }
    }

    public partial class BarButtonItem : BarItem
    {
        public PopupMenu DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }

        protected override ToolStripItem CreateItem(bool menu)
        {
            if (DropDownControl == null || menu)
            {
                return base.CreateItem(menu);
            }
            ToolStripSplitButton b = new ToolStripSplitButton();
            b.DropDown = DropDownControl.Strip;
            return b;
        }
    }

    public partial class BarLargeButtonItem : BarButtonItem
    {
    }

    public partial class BarCheckItem : BarItem
    {
        bool isChecked;
        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                {
                    return;
                }
                isChecked = value;
                Refresh();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        protected override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }

        protected override void Apply(ToolStripItem tsi)
        {
            base.Apply(tsi);
            if (tsi is ToolStripMenuItem)
            {
                ((ToolStripMenuItem)tsi).Checked = isChecked;
            }
            else if (tsi is ToolStripButton)
            {
                ((ToolStripButton)tsi).Checked = isChecked;
            }
        }
    }

    public partial class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        readonly LinksInfo links;

        internal BarItemLinkCollection(LinksInfo links)
        {
            this.links = links;
        }

        public void Clear()
        {
            links.Clear();
        }

        public IEnumerator<BarItemLink> GetEnumerator()
        {
            return links.Where(l => l.Item != null).Select(l => new BarItemLink(l.Item, l.BeginGroup)).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public partial class BarLinkContainerItem : BarItem
    {
        public BarLinkContainerItem()
        {
            LinksPersistInfo.changed = Refresh;
        }

        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        public BarItemLinkCollection ItemLinks
        {
            get { return LinksPersistInfo.ItemLinks; }
        }

        public BarItemLink AddItem(BarItem item)
        {
            LinksPersistInfo.Add(new LinkPersistInfo(item));
            return new BarItemLink(item, false);
        }

        protected override ToolStripItem CreateItem(bool menu)
        {
            return menu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
        }

        protected override void OnClick(BarItemLink link)
        {
        }

        protected override void Apply(ToolStripItem tsi)
        {
            base.Apply(tsi);
            ToolStripDropDownItem dd = tsi as ToolStripDropDownItem;
            if (dd != null)
            {
                LinksInfo.Fill(dd.DropDownItems, LinksPersistInfo, true);
            }
        }
    }

    public partial class BarSubItem : BarLinkContainerItem
    {
    }

    public partial class BarOptions
    {
        public bool UseWholeRow { get; set; }
        /// <summary>
        /// Of these options only DrawDragBorder is read, once, when a bar's strip is first created;
        /// the others change nothing here, while the library applies them to the bar's layout and
        /// behaviour.
        /// </summary>
        public bool DisableClose { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DrawDragBorder { get; set; } = true;
        public bool DisableCustomization { get; set; }
        public bool MultiLine { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
    }

    public partial class Bar
    {
        ToolStrip strip;

        public Bar()
        {
            LinksPersistInfo.changed = Rebuild;
        }

        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarOptions OptionsBar { get; } = new BarOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarManager Manager { get; set; }
        /// <summary>
        /// Read only when the strip is rebuilt after a link change, so setting it later neither
        /// hides nor shows the bar, unlike the library, which applies it at once.
        /// </summary>
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }

        public BarItemLinkCollection ItemLinks
        {
            get { return LinksPersistInfo.ItemLinks; }
        }

        /// <summary>
        /// Name, text and grip are copied only when the strip is first created; later changes to
        /// BarName, Text or OptionsBar do not reach it, while the library's bar updates itself.
        /// </summary>
        public ToolStrip ToolStrip
        {
            get
            {
                if (strip == null)
                {
                    strip = Manager != null && Manager.MainMenu == this ? new MenuStrip() : new ToolStrip();
                    strip.Name = BarName;
                    strip.Text = Text;
                    strip.GripStyle = OptionsBar.DrawDragBorder ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden;
                    Rebuild();
                }
                return strip;
            }
        }

        public BarItemLink AddItem(BarItem item)
        {
            LinksPersistInfo.Add(new LinkPersistInfo(item));
            return new BarItemLink(item, false);
        }

        void Rebuild()
        {
            if (strip != null)
            {
                LinksInfo.Fill(strip.Items, LinksPersistInfo, strip is MenuStrip);
                strip.Visible = Visible;
            }
        }
    }

    public partial class BarDockControl : Panel
    {
        public BarDockControl()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        public BarManager Manager { get; set; }
    }

    public partial class BarItemCollection : Collection<BarItem>
    {
        readonly BarManager owner;

        public BarItemCollection(BarManager owner)
        {
            this.owner = owner;
        }

        public BarItem this[string name]
        {
            get { return this.FirstOrDefault(i => i.Name == name); }
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem i in items)
            {
                Add(i);
            }
        }

        protected override void InsertItem(int index, BarItem item)
        {
            item.Manager = owner;
            base.InsertItem(index, item);
        }
    }

    public partial class BarCollection : Collection<Bar>
    {
        readonly BarManager owner;

        public BarCollection(BarManager owner)
        {
            this.owner = owner;
        }

        public Bar this[string name]
        {
            get { return this.FirstOrDefault(b => b.BarName == name); }
        }

        public void AddRange(Bar[] bars)
        {
            foreach (Bar b in bars)
            {
                Add(b);
            }
        }

        protected override void InsertItem(int index, Bar item)
        {
            item.Manager = owner;
            base.InsertItem(index, item);
            owner.Place();
        }
    }

    public partial class BarManager : Component, ISupportInitialize
    {
        Control form;
        int inits;
        public event ItemClickEventHandler ItemClick;

        public BarManager()
        {
            Items = new BarItemCollection(this);
            Bars = new BarCollection(this);
        }

        public BarManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public BarItemCollection Items { get; private set; }
        public BarCollection Bars { get; private set; }
        public Collection<BarDockControl> DockControls { get; } = new Collection<BarDockControl>();
        public object Images { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// Only stored: there is no customization menu or dialog here, while the library lets the
        /// user rearrange bars and items when this is true.
        /// </summary>
        public bool AllowCustomization { get; set; } = true;
        public Bar MainMenu { get; set; }

        public Control Form
        {
            get { return form; }
            set { form = value; Place(); }
        }

        public void BeginInit()
        {
            inits++;
        }

        public void EndInit()
        {
            if (inits > 0 && --inits == 0)
            {
                Place();
            }
        }

        // Items the user has used since the last reset.
        readonly HashSet<BarItem> used = new HashSet<BarItem>();

        public void ResetUsageData()
        {
            used.Clear();
        }

        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            used.Add(e.Item);
            ItemClick?.Invoke(this, e);
        }

        DockStyle Dock(BarDockStyle s)
        {
            return s == BarDockStyle.Left ? DockStyle.Left : s == BarDockStyle.Right ? DockStyle.Right : s == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
        }

        // Puts each bar's tool strip into the dock control of its side (or onto the form).
        internal void Place()
        {
            if (inits > 0 || form == null)
            {
                return;
            }
            // Bars docked None or Standalone are never placed here; in the library a standalone
            // bar is shown inside its own standalone dock control.
            foreach (Bar bar in Bars.Where(b => b.DockStyle != BarDockStyle.None && b.DockStyle != BarDockStyle.Standalone).OrderByDescending(b => b.DockRow).ThenByDescending(b => b.DockCol))
            {
                ToolStrip ts = bar.ToolStrip;
                if (ts.Parent != null)
                {
                    continue;
                }
                DockStyle d = Dock(bar.DockStyle);
                BarDockControl host = DockControls.FirstOrDefault(c => c.Dock == d);
                ts.Dock = d;
                (host ?? form).Controls.Add(ts);
                if (host == null)
                {
                    ts.SendToBack();
                }
                if (bar == MainMenu && form is Form && ts is MenuStrip)
                {
                    ((Form)form).MainMenuStrip = (MenuStrip)ts;
                }
            }
        }
    }

    public partial class BarAndDockingMenuAppearance
    {
        public AppearanceObject Menu { get; } = new AppearanceObject();
        public AppearanceObject MenuBar { get; } = new AppearanceObject();
        public AppearanceObject MenuCaption { get; } = new AppearanceObject();
        public AppearanceObject SideStrip { get; } = new AppearanceObject();
    }

    public partial class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip strip;
        public void BeginInit() { }
        public void EndInit() { }
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public PopupMenu()
        {
            LinksPersistInfo.changed = () => { if (strip != null) LinksInfo.Fill(strip.Items, LinksPersistInfo, true); };
            MenuAppearance.Menu.Changed += (s, e) => { if (strip != null && MenuAppearance.Menu.Options.UseFont) strip.Font = MenuAppearance.Menu.Font; };
        }

        public PopupMenu(IContainer container) : this()
        {
            container?.Add(this);
        }

        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarAndDockingMenuAppearance MenuAppearance { get; } = new BarAndDockingMenuAppearance();
        public object Tag { get; set; }

        public BarItemLinkCollection ItemLinks
        {
            get { return LinksPersistInfo.ItemLinks; }
        }

        internal ContextMenuStrip Strip
        {
            get
            {
                if (strip == null)
                {
                    strip = new ContextMenuStrip();
                    strip.Opening += (s, e) => { LinksInfo.Fill(strip.Items, LinksPersistInfo, true); e.Cancel = strip.Items.Count == 0; if (!e.Cancel) Popup?.Invoke(this, EventArgs.Empty); };
                    strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
                    if (MenuAppearance.Menu.Options.UseFont)
                    {
                        strip.Font = MenuAppearance.Menu.Font;
                    }
                }
                return strip;
            }
        }

        public BarItemLink AddItem(BarItem item)
        {
            LinksPersistInfo.Add(new LinkPersistInfo(item));
            return new BarItemLink(item, false);
        }

        public void ShowPopup(Point screenPos)
        {
            Strip.Show(screenPos);
        }

        // A menu the program built as a ContextMenuStrip, shown as this popup menu.
        public static implicit operator PopupMenu(ContextMenuStrip menu) => menu == null ? null : new PopupMenu { strip = menu };

        public void Show(Control control, Point pos) => Strip.Show(control, pos);

        public void HidePopup() => strip?.Close();

        public void ShowPopup(BarManager manager, Point screenPos)
        {
            if (manager != null)
            {
                Manager = manager;
            }
            ShowPopup(screenPos);
        }

    }
}

namespace DevExpress.XtraBars
{
    // Bar item holding a value; on a tool strip it shows as a text box whose text is the value.
    public partial class BarEditItem : BarItem
    {
        object editValue;
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }
                editValue = value;
                Refresh();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Always a text box, whatever Edit holds, and Width is not applied; the library shows the
        /// repository item's own editor in the bar, such as a drop-down combo box.
        /// </summary>
        protected override ToolStripItem CreateItem(bool menu)
        {
            ToolStripTextBox t = new ToolStripTextBox();
            t.TextChanged += (s, e) => EditValue = t.Text;
            return t;
        }

        protected override void Apply(ToolStripItem tsi)
        {
            base.Apply(tsi);
            if (tsi is ToolStripTextBox)
            {
                tsi.Text = Convert.ToString(editValue);
            }
        }
    }
}

namespace DevExpress.XtraBars
{
    public enum BarCanDockStyle { All, Top, Bottom, Left, Right, Floating, Standalone }

    public partial class Bar
    {
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
    }

    public partial class BarManager
    {
        public bool AllowQuickCustomization { get; set; } = true;
    }
}

namespace DevExpress.XtraBars
{
    // The repository item of a bar edit item: with a combo box, a value among its items raises
    // the repository item's EditValueChanged with an editor holding that item as sender.
    public partial class BarEditItem
    {
        ComboBoxEdit editor;
        public RepositoryItem Edit { get; set; }
        public int Width { get; set; } = 120;

        public BarEditItem()
        {
            EditValueChanged += (s, e) =>
            {
                RepositoryItemComboBox ri = Edit as RepositoryItemComboBox;
                if (ri == null || ri.Items.IndexOf(EditValue) < 0) return;
                if (editor == null) editor = new ComboBoxEdit();
                editor.Properties.Items.Clear();
                foreach (object o in ri.Items) editor.Properties.Items.Add(o);
                editor.SelectedItem = EditValue;
                ri.RaiseEditValueChanged(editor);
            };
        }
    }

    public partial class BarManager
    {
        internal ViewInfo.BarSelectionInfo SelectionInfo { get; } = new ViewInfo.BarSelectionInfo();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public void ForceInitialize() { Place(); }
    }

    public partial class BarItem
    {
        public string Description { get; set; }
    }

    public partial class LinkPersistInfo
    {
        public LinkPersistInfo(BarLinkUserDefines userDefine, bool visible, BarItem item, bool beginGroup) : this(item, beginGroup) { }
        public BarItemLink Link { get { return new BarItemLink(Item, BeginGroup); } }
    }

    // A sub menu raises Popup as its drop down opens.
    public partial class BarSubItem
    {
        public event System.EventHandler Popup;

        protected override ToolStripItem CreateItem(bool menu)
        {
            ToolStripItem tsi = base.CreateItem(menu);
            ToolStripDropDownItem dd = tsi as ToolStripDropDownItem;
            if (dd != null) dd.DropDownOpening += (s, e) => Popup?.Invoke(this, System.EventArgs.Empty);
            return tsi;
        }
    }

    public partial class BarItemLink
    {
        public BarItem OwnerItem { get { return Item; } }
    }
}

namespace DevExpress.XtraBars.ViewInfo
{
    // Open popups of a bar manager; the stand-in's menus are tool strip drop downs that close
    // themselves, so closing has nothing left to do.
    public partial class BarSelectionInfo
    {
        public OpenedPopupCollection OpenedPopups { get; } = new OpenedPopupCollection();
        public void ClosePopupChildren(IPopup popup) { }
        public void ClosePopup(IPopup popup) { }
    }

    public interface IPopup { IPopup ParentPopup { get; } }

    public partial class OpenedPopupCollection
    {
        class Popup : IPopup { public IPopup ParentPopup { get { return null; } } }
        public IPopup LastPopup { get; } = new Popup();
        public IPopup RootPopup { get { return LastPopup; } }
    }
}

namespace DevExpress.XtraBars
{
    public partial class BarAndDockingController
    {
        public static BarAndDockingController Default { get; } = new BarAndDockingController();
        public BarAndDockingControllerAppearances AppearancesBar { get; } = new BarAndDockingControllerAppearances();
    }

    public partial class BarAndDockingControllerAppearances
    {
        public Font ItemsFont { get; set; }
    }

    public partial class BarManager
    {
        public void BeginUpdate() { BeginInit(); }
        public void EndUpdate() { EndInit(); }

        // Each bar with the names of its items in their order (and where a group begins).
        public void SaveLayoutToXml(string path)
        {
            new XElement("BarLayout", Bars.Select(b => new XElement("Bar", new XAttribute("Name", b.BarName ?? ""),
                b.LinksPersistInfo.Where(l => l.Item != null).Select(l => new XElement("Item", new XAttribute("Name", l.Item.Name ?? ""), new XAttribute("BeginGroup", l.BeginGroup)))))).Save(path);
        }

        public void RestoreLayoutFromXml(string path)
        {
            foreach (XElement eb in XElement.Load(path).Elements("Bar"))
            {
                Bar bar = Bars.FirstOrDefault(b => b.BarName == (string)eb.Attribute("Name"));
                if (bar == null)
                    continue;
                LinkPersistInfo[] links = eb.Elements("Item").Select(ei => new { Item = Items[(string)ei.Attribute("Name")], Group = (bool)ei.Attribute("BeginGroup") })
                    .Where(x => x.Item != null).Select(x => new LinkPersistInfo(x.Item, x.Group)).ToArray();
                bar.LinksPersistInfo.Clear();
                bar.LinksPersistInfo.AddRange(links);
            }
        }
    }

    public partial class BarLargeButtonItem
    {
        public BarLargeButtonItem()
        {
        }

        public BarLargeButtonItem(BarManager manager, string caption)
        {
            manager?.Items.Add(this);
            Caption = caption;
        }
    }

    public partial class BarSubItem
    {
        int updates;

        // The menu is built once when the update ends, not on each added link.
        public void BeginUpdate()
        {
            updates++;
            LinksPersistInfo.changed = null;
        }

        public void EndUpdate()
        {
            if (updates > 0 && --updates == 0)
            {
                LinksPersistInfo.changed = Refresh;
                Refresh();
            }
        }

        public Font Font
        {
            get { return Appearance.Options.UseFont ? Appearance.Font : BarAndDockingController.Default.AppearancesBar.ItemsFont ?? Control.DefaultFont; }
        }
    }
}
