// Stand-in for DevExpress.XtraBars (DevExpress is not served by any registry here): the edit item
// (a combo box in the bar) and the popup selection info the template designer uses, beside XtraBars.cs.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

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
