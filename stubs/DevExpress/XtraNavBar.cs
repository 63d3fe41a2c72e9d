// Stand-in for DevExpress.XtraNavBar (DevExpress is not served by any registry here): only the members that the project's code calls. The nav bar stacks its groups as header buttons; the active group shows its item links, and a click on a link raises the item's LinkClicked.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraNavBar.ViewInfo;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public partial class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }

    public partial class NavBarItem
    {
        public string Caption { get; set; } = "";
        public Image SmallImage { get; set; }
        public Image LargeImage { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// The disabled, hot-tracked and pressed appearances are kept but never applied in this
        /// stub, unlike the library, which paints a link with them in those states.
        /// </summary>
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHotTracked { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public event NavBarLinkEventHandler LinkClicked;
        internal void OnLinkClicked(NavBarItemLink link) { LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link)); }
    }

    public partial class NavBarItemLink
    {
        internal NavBarItemLink(NavBarGroup group, NavBarItem item) { Group = group; Item = item; }
        public NavBarGroup Group { get; }
        public NavBarItem Item { get; }
        public string Caption => Item.Caption;
    }

    public partial class NavBarItemLinkCollection : Collection<NavBarItemLink>
    {
        internal NavBarGroup Group;

        public NavBarItemLink Add(NavBarItem item)
        {
            NavBarItemLink link = new NavBarItemLink(Group, item);
            Add(link);
            Group.NavBar?.Rebuild();
            return link;
        }
    }

    public partial class NavBarGroup
    {
        internal NavBarControl NavBar;
        public NavBarGroup() { ItemLinks = new NavBarItemLinkCollection { Group = this }; }
        public string Caption { get; set; } = "";
        public Image LargeImage { get; set; }
        public Image SmallImage { get; set; }
        /// <summary>
        /// GroupStyle and the large images are stored but never used here; this stub always draws
        /// links as small-image buttons, while in the library GroupStyle chooses how the links and
        /// their icons are laid out.
        /// </summary>
        public NavBarGroupStyle GroupStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public NavBarItemLinkCollection ItemLinks { get; }
    }

    public partial class NavBarGroupCollection : Collection<NavBarGroup>
    {
        internal NavBarControl NavBar;
        protected override void InsertItem(int index, NavBarGroup item) { base.InsertItem(index, item); item.NavBar = NavBar; NavBar.Rebuild(); }
        protected override void ClearItems() { base.ClearItems(); NavBar.ActiveGroup = null; }
    }

    public partial class NavBarItemCollection : Collection<NavBarItem>
    {
    }

    public partial class NavBarControl : Panel
    {
        NavBarGroup active;
        /// <summary>
        /// The view only carries a name in this stub; Rebuild draws the same buttons whatever view
        /// is set, while the library paints the whole control in the style of the chosen view.
        /// </summary>
        BaseViewInfoRegistrator view = new SkinNavigationPaneViewInfoRegistrator();

        public NavBarControl()
        {
            Groups = new NavBarGroupCollection { NavBar = this };
            AutoScroll = true;
        }

        public NavBarGroupCollection Groups { get; }
        public NavBarItemCollection Items { get; } = new NavBarItemCollection();
        public object LargeImages { get; set; }
        public object SmallImages { get; set; }
        public BaseViewInfoRegistrator View { get { return view; } set { view = value ?? new SkinNavigationPaneViewInfoRegistrator(); } }

        public NavBarGroup ActiveGroup
        {
            get { return active; }
            set { active = value; Rebuild(); }
        }

        // Lays out the group headers top-down with the links of the active group below its header.
        internal void Rebuild()
        {
            if (active == null && Groups.Count > 0)
            {
                active = Groups[0];
            }
            SuspendLayout();
            Controls.Clear();
            foreach (NavBarGroup g in Groups)
            {
                NavBarGroup grp = g;
                Button header = new Button { Text = g.Caption, Image = g.SmallImage, ImageAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText, Dock = DockStyle.Top, Height = 28, Font = g.Appearance.Options.UseFont ? g.Appearance.Font : new Font(Font, FontStyle.Bold) };
                header.Click += (s, e) => ActiveGroup = grp;
                Controls.Add(header);
                header.BringToFront();
                if (g != active)
                {
                    continue;
                }
                foreach (NavBarItemLink l in g.ItemLinks)
                {
                    NavBarItemLink link = l;
                    Button b = new Button { Text = l.Caption, Image = l.Item.SmallImage, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText, FlatStyle = FlatStyle.Flat, Dock = DockStyle.Top, Height = 24, Font = l.Item.Appearance.Options.UseFont ? l.Item.Appearance.Font : Font };
                    b.FlatAppearance.BorderSize = 0;
                    b.Click += (s, e) => link.Item.OnLinkClicked(link);
                    Controls.Add(b);
                    b.BringToFront();
                }
            }
            ResumeLayout();
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public partial class BaseViewInfoRegistrator
    {
        public virtual string ViewName => "BaseView";
    }

    public partial class AdvExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator { public override string ViewName => "AdvExplorerBarView"; }
    public partial class NavigationPaneViewInfoRegistrator : BaseViewInfoRegistrator { public override string ViewName => "NavigationPane"; }
    public partial class SkinExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator { public override string ViewName => "SkinExplorerBarView"; }
    public partial class XPExplorerBarViewInfoRegistrator : BaseViewInfoRegistrator { public override string ViewName => "XPExplorerBarView"; }
    public partial class XP2ViewInfoRegistrator : BaseViewInfoRegistrator { public override string ViewName => "XP2View"; }
    public partial class SkinNavigationPaneViewInfoRegistrator : BaseViewInfoRegistrator { public override string ViewName => "SkinNavigationPane"; }
}
