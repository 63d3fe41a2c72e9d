// Stand-in for DevExpress.XtraTreeList (DevExpress is not served by any registry here): the image lists, view, selection and column options and node images that DbTools' table page sets, beside XtraTreeList.cs.
using System.Windows.Forms;

namespace DevExpress.XtraTreeList
{
    public partial class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public partial class TreeListOptionsSelection
    {
        public bool UseIndicatorForSelection { get; set; }
    }

    public partial class TreeList
    {
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public object ColumnsImageList { get; set; }

        public object SelectImageList
        {
            get { return view.ImageList; }
            set { view.ImageList = value as ImageList; }
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public partial class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public partial class TreeListColumn
    {
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
    }

    public partial class TreeListColumnCollection
    {
        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn c in columns)
            {
                Add(c);
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public partial class TreeListNode
    {
        int imageIndex = -1, selectImageIndex = -1;

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; if (viewNode != null) viewNode.ImageIndex = value; }
        }

        public int SelectImageIndex
        {
            get { return selectImageIndex; }
            set { selectImageIndex = value; if (viewNode != null) viewNode.SelectedImageIndex = value; }
        }
    }
}
