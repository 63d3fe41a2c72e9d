// Stand-in for DevExpress.XtraTab (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms.
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using System.ComponentModel;

namespace DevExpress.XtraTab
{
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public partial class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
    }

    public partial class XtraTabPage : TabPage
    {
        public XtraTabPage()
        {
        }
        public XtraTabPage(string text) : base(text)
        {
        }
        public PageAppearance Appearance { get; } = new PageAppearance();
        /// <summary>
        /// Hiding removes the page from its control's TabPages, and showing puts it back at the
        /// remembered index, clamped to the current count; DevExpress keeps a hidden page in
        /// TabPages and only hides its header, so the page counts and indexes that callers see
        /// differ in this stub.
        /// </summary>
        public bool PageVisible
        {
            get => hiddenFrom == null;
            set
            {
                if (value && hiddenFrom != null)
                {
                    XtraTabControl c = hiddenFrom;
                    hiddenFrom = null;
                    c.TabPages.Insert(Math.Min(hiddenIndex, c.TabPages.Count), this);
                }
                else if (!value && Parent is XtraTabControl c)
                {
                    hiddenIndex = c.TabPages.IndexOf(this);
                    hiddenFrom = c;
                    c.TabPages.Remove(this);
                }
            }
        }
        XtraTabControl hiddenFrom;
        int hiddenIndex;
    }

    public partial class XtraTabControl : TabControl
    {
        TabPage previous;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }
        public int SelectedTabPageIndex { get => SelectedIndex; set => SelectedIndex = value; }
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            TabPageChangingEventArgs ce = new TabPageChangingEventArgs(SelectedTab as XtraTabPage, e.TabPage as XtraTabPage);
            SelectedPageChanging?.Invoke(this, ce);
            e.Cancel = ce.Cancel;
            base.OnSelecting(e);
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous as XtraTabPage, SelectedTab as XtraTabPage));
            previous = SelectedTab;
        }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (previous == null)
            {
                previous = SelectedTab;
            }
        }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
    public class TabPageChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
}

namespace DevExpress.XtraTab
{
    public partial class XtraTabControl : ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }
}
