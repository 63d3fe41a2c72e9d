// Stand-in for DevExpress.XtraLayout (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils.Menu;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Customization.Controls;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public enum LayoutType { Vertical, Horizontal }

    public partial struct Padding
    {
        public Padding(int all) : this(all, all, all, all)
        {
        }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public partial class BaseLayoutItem : Component, ISupportInitialize
    {
        LayoutVisibility visibility;
        public string Name { get; set; }
        /// <summary>
        /// Text and TextVisible are only stored, and no caption is ever drawn here, unlike
        /// DevExpress, which paints the item text as a label beside the control.
        /// </summary>
        public string Text { get; set; } = "";
        public string CustomizationFormText { get; set; }
        public bool TextVisible { get; set; } = true;
        /// <summary>
        /// Location and Size are only stored and written into the saved XML, and nothing here moves
        /// or sizes a control from them, whereas DevExpress places each item's control from the
        /// item's layout.
        /// </summary>
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }
        public object Tag { get; set; }
        public LayoutControlGroup Parent { get; internal set; }
        public virtual LayoutControl Owner { get; internal set; }

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; OnVisibilityChanged(); }
        }

        public bool IsHidden
        {
            get { return visibility == LayoutVisibility.Never || visibility == LayoutVisibility.OnlyInCustomization; }
        }

        protected virtual void OnVisibilityChanged()
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public virtual void Update()
        {
        }
    }

    // Item between two neighbours that the user drags to resize them; the stand-in keeps its place in the layout.
    public partial class SplitterItem : BaseLayoutItem
    {
        public bool AllowHotTrack { get; set; }
    }

    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

    public partial class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        Size min, max;
        public int TextToControlDistance { get; set; }
        public Size TextSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }

        // Custom size limits of the item bound its control (0 leaves a side free).
        public Size MinSize
        {
            get { return min; }
            // The stub passes the limits straight to the control whatever SizeConstraintsType
            // holds, while DevExpress applies MinSize and MaxSize only when SizeConstraintsType is
            // Custom.
            set { min = value; if (control != null) control.MinimumSize = value; }
        }

        public Size MaxSize
        {
            get { return max; }
            set { max = value; if (control != null) control.MaximumSize = value; }
        }

        public Control Control
        {
            get { return control; }
            set
            {
                Control old = control;
                control = value;
                if (value == null || old == value)
                {
                    return;
                }
                if (old != null && value.Parent == null && old.Parent != null)
                {
                    value.Bounds = old.Bounds;
                    value.Dock = old.Dock;
                    value.Anchor = old.Anchor;
                    old.Parent.Controls.Add(value);
                }
                else if (value.Parent == null && Owner != null)
                {
                    Owner.Controls.Add(value);
                }
                value.Visible = !IsHidden;
                value.MinimumSize = min;
                value.MaximumSize = max;
            }
        }

        protected override void OnVisibilityChanged()
        {
            if (control != null)
            {
                control.Visible = !IsHidden;
            }
        }

        public override void Update()
        {
            control?.Invalidate();
        }
    }

    public partial class OptionsItemText
    {
        public int TextToControlDistance { get; set; }
    }

    public partial class LayoutGroupItemCollection : List<BaseLayoutItem>
    {
        readonly LayoutControlGroup group;

        public LayoutGroupItemCollection(LayoutControlGroup group)
        {
            this.group = group;
        }

        public new void Add(BaseLayoutItem item)
        {
            base.Add(item);
            group.Adopt(item);
        }

        public new void AddRange(IEnumerable<BaseLayoutItem> items)
        {
            foreach (BaseLayoutItem item in items)
            {
                Add(item);
            }
        }
    }

    public partial class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup()
        {
            Items = new LayoutGroupItemCollection(this);
        }

        public LayoutGroupItemCollection Items { get; private set; }
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public DevExpress.Utils.GroupElementLocation ExpandButtonLocation { get; set; }
        public LayoutType DefaultLayoutType { get; set; }
        /// <summary>
        /// GroupBordersVisible is only stored, and no group frame or caption is ever drawn here,
        /// while DevExpress draws a bordered group with its text when this is true.
        /// </summary>
        public bool GroupBordersVisible { get; set; } = true;
        public DevExpress.Utils.DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        public override LayoutControl Owner
        {
            get { return base.Owner; }
            internal set
            {
                base.Owner = value;
                foreach (BaseLayoutItem item in Items)
                {
                    item.Owner = value;
                }
            }
        }

        internal void Adopt(BaseLayoutItem item)
        {
            item.Parent = this;
            item.Owner = Owner;
        }

        public LayoutControlItem AddItem(string text, Control control)
        {
            LayoutControlItem item = new LayoutControlItem();
            item.Text = text;
            item.Name = control?.Name;
            Items.Add(item);
            item.Control = control;
            return item;
        }

        public IEnumerable<BaseLayoutItem> AllItems()
        {
            foreach (BaseLayoutItem item in Items)
            {
                yield return item;
                LayoutControlGroup g = item as LayoutControlGroup;
                if (g != null)
                {
                    foreach (BaseLayoutItem sub in g.AllItems())
                    {
                        yield return sub;
                    }
                }
            }
        }
    }

    public partial class OptionsCustomizationForm
    {
        /// <summary>
        /// This stub reads only ShowLayoutTreeView, ShowLoadButton and ShowSaveButton, so the undo,
        /// redo and property grid flags change nothing, unlike DevExpress, whose customization form
        /// shows or hides those parts by them.
        /// </summary>
        public bool EnableUndoManager { get; set; } = true;
        public bool ShowLayoutTreeView { get; set; } = true;
        public bool ShowLoadButton { get; set; } = true;
        public bool ShowSaveButton { get; set; } = true;
        public bool ShowPropertyGrid { get; set; }
        public bool ShowUndoButton { get; set; } = true;
        public bool ShowRedoButton { get; set; } = true;
    }

    public partial class LayoutMenuEventArgs : EventArgs
    {
        public LayoutMenuEventArgs(DXPopupMenu menu, Point point)
        {
            Menu = menu;
            Point = point;
        }

        public DXPopupMenu Menu { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; } = true;
    }

    public delegate void LayoutMenuEventHandler(object sender, LayoutMenuEventArgs e);

    public partial class LayoutControl : ContainerControl, ISupportInitialize
    {
        Type customizationFormType = typeof(CustomizationForm);
        XElement defaultLayout;
        public event LayoutMenuEventHandler ShowContextMenu;

        public LayoutControl()
        {
            Root = new LayoutControlGroup();
            Root.Name = "Root";
            Root.Owner = this;
        }

        LayoutControlGroup root;

        public LayoutControlGroup Root
        {
            get { return root; }
            set { root = value; value.Owner = this; }
        }
        public bool AllowCustomizationMenu { get; set; } = true;
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public CustomizationForm CustomizationForm { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void RegisterUserCustomizatonForm(Type formType)
        {
            customizationFormType = formType ?? typeof(CustomizationForm);
        }

        public LayoutControlItem GetItemByControl(Control control)
        {
            return Root.AllItems().OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control);
        }

        public void ShowCustomizationForm()
        {
            if (CustomizationForm != null && !CustomizationForm.IsDisposed)
            {
                CustomizationForm.Activate();
                return;
            }
            CustomizationForm = (CustomizationForm)Activator.CreateInstance(customizationFormType, true);
            CustomizationForm.OwnerControl = this;
            CustomizationForm.FormClosed += (s, e) => CustomizationForm = null;
            CustomizationForm.Show(FindForm());
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right || !AllowCustomizationMenu)
            {
                return;
            }
            DXPopupMenu menu = new DXPopupMenu();
            menu.Items.Add(new DXMenuItem("Layout anpassen", (s, a) => ShowCustomizationForm()));
            LayoutMenuEventArgs args = new LayoutMenuEventArgs(menu, e.Location);
            ShowContextMenu?.Invoke(this, args);
            if (args.Allow && menu.Items.Count > 0)
            {
                menu.ShowPopup(this, e.Location);
            }
        }

        XElement GetLayoutXml()
        {
            XElement root = new XElement("LayoutControl", new XAttribute("Name", Name ?? ""));
            foreach (BaseLayoutItem item in Root.AllItems())
            {
                XElement x = new XElement("Item", new XAttribute("Name", item.Name ?? ""), new XAttribute("Text", item.Text ?? ""), new XAttribute("Visibility", item.Visibility), new XAttribute("Location", item.Location.X + "," + item.Location.Y), new XAttribute("Size", item.Size.Width + "," + item.Size.Height));
                Control c = (item as LayoutControlItem)?.Control;
                if (c != null)
                {
                    x.Add(new XAttribute("Bounds", c.Left + "," + c.Top + "," + c.Width + "," + c.Height));
                }
                root.Add(x);
            }
            return root;
        }

        static int[] Ints(XAttribute a)
        {
            return a == null ? null : a.Value.Split(',').Select(int.Parse).ToArray();
        }

        void ApplyLayoutXml(XElement root)
        {
            SuspendLayout();
            foreach (XElement x in root.Elements("Item"))
            {
                string name = (string)x.Attribute("Name");
                BaseLayoutItem item = Root.AllItems().FirstOrDefault(i => i.Name == name);
                if (item == null)
                {
                    continue;
                }
                item.Text = (string)x.Attribute("Text") ?? item.Text;
                item.Visibility = (LayoutVisibility)Enum.Parse(typeof(LayoutVisibility), (string)x.Attribute("Visibility") ?? "Always");
                int[] l = Ints(x.Attribute("Location")), s = Ints(x.Attribute("Size")), b = Ints(x.Attribute("Bounds"));
                if (l != null && s != null)
                {
                    item.Location = new Point(l[0], l[1]);
                    item.Size = new Size(s[0], s[1]);
                }
                Control c = (item as LayoutControlItem)?.Control;
                if (c != null && b != null && c.Dock == DockStyle.None)
                {
                    c.Bounds = new Rectangle(b[0], b[1], b[2], b[3]);
                }
            }
            ResumeLayout(true);
        }

        /// <summary>
        /// The file uses the stub's own Item elements and comma-joined attributes, not the
        /// DevExpress serialization format, so a layout file saved by either one cannot be restored
        /// by the other.
        /// </summary>
        public void SaveLayoutToXml(string path)
        {
            GetLayoutXml().Save(path);
        }

        public void RestoreLayoutFromXml(string path)
        {
            ApplyLayoutXml(XElement.Load(path));
        }

        public void SetDefaultLayout()
        {
            if (defaultLayout == null)
            {
                defaultLayout = GetLayoutXml();
            }
        }

        public void RestoreDefaultLayout()
        {
            if (defaultLayout != null)
            {
                ApplyLayoutXml(defaultLayout);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SetDefaultLayout();
        }
    }
}

namespace DevExpress.XtraLayout.Customization
{
    public partial class CustomizationForm : Form
    {
        protected LayoutControl layoutControl1;
        protected ButtonsPanel buttonsPanel1;
        protected CheckedListBox itemsList;

        public CustomizationForm()
        {
            Text = "Layout anpassen";
            Size = new Size(300, 400);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            layoutControl1 = new LayoutControl();
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.AllowCustomizationMenu = false;
            Controls.Add(layoutControl1);
            itemsList = new CheckedListBox();
            itemsList.Dock = DockStyle.Fill;
            itemsList.CheckOnClick = true;
            itemsList.ItemCheck += ItemsList_ItemCheck;
            buttonsPanel1 = new ButtonsPanel();
            buttonsPanel1.Dock = DockStyle.Top;
            layoutControl1.Root.AddItem("", itemsList);
            layoutControl1.Root.AddItem("", buttonsPanel1);
        }

        public LayoutControl OwnerControl { get; internal set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            buttonsPanel1.Register();
            // Here ShowLayoutTreeView hides the whole list of items, while in DevExpress that flag
            // hides only the layout tree view and the list of hidden items stays.
            itemsList.Visible = OwnerControl == null || OwnerControl.OptionsCustomizationForm.ShowLayoutTreeView;
            if (OwnerControl != null)
            {
                foreach (LayoutControlItem item in OwnerControl.Root.AllItems().OfType<LayoutControlItem>())
                {
                    itemsList.Items.Add(new ItemEntry(item), !item.IsHidden);
                }
            }
        }

        void ItemsList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ((ItemEntry)itemsList.Items[e.Index]).Item.Visibility = e.NewValue == CheckState.Checked ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        class ItemEntry
        {
            public ItemEntry(BaseLayoutItem item)
            {
                Item = item;
            }

            public BaseLayoutItem Item { get; private set; }

            public override string ToString()
            {
                return string.IsNullOrEmpty(Item.CustomizationFormText) ? (string.IsNullOrEmpty(Item.Text) ? Item.Name : Item.Text) : Item.CustomizationFormText;
            }
        }
    }
}

namespace DevExpress.XtraLayout.Customization.Controls
{
    public partial class ButtonsPanel : FlowLayoutPanel
    {
        readonly Button btnLoad = new Button(), btnSave = new Button();

        public ButtonsPanel()
        {
            Height = 32;
            btnLoad.Text = "Laden";
            btnSave.Text = "Speichern";
            btnLoad.Click += (s, e) => OnLoadLayoutButtonClick(s, e);
            btnSave.Click += (s, e) => OnSaveLayoutButtonClick(s, e);
            Controls.Add(btnLoad);
            Controls.Add(btnSave);
        }

        public LayoutControl OwnerControl { get; private set; }

        public void Register()
        {
            CustomizationForm form = FindForm() as CustomizationForm;
            if (form != null && form.OwnerControl != null)
            {
                OwnerControl = form.OwnerControl;
                btnLoad.Visible = OwnerControl.OptionsCustomizationForm.ShowLoadButton;
                btnSave.Visible = OwnerControl.OptionsCustomizationForm.ShowSaveButton;
            }
        }

        protected virtual void OnSaveLayoutButtonClick(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "XML|*.xml" })
            {
                if (OwnerControl != null && dlg.ShowDialog(this) == DialogResult.OK)
                {
                    OwnerControl.SaveLayoutToXml(dlg.FileName);
                }
            }
        }

        protected virtual void OnLoadLayoutButtonClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "XML|*.xml" })
            {
                if (OwnerControl != null && dlg.ShowDialog(this) == DialogResult.OK)
                {
                    OwnerControl.RestoreLayoutFromXml(dlg.FileName);
                }
            }
        }
    }
}

namespace DevExpress.XtraLayout.Helpers
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}
