// Stand-in for DevExpress.XtraBars (DevExpress is not served by any registry here): members the main program's start and frmMain call on its bars (the shared bar controller's item font, held-back updates, items made at run time, the bar layout in XML).
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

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
