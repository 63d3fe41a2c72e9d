// Stand-in for DevExpress.XtraTreeList (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Xml.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraTreeList.Columns
{
    public partial class TreeListColumn
    {
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public string Name { get; set; }
        /// <summary>
        /// New columns are visible in this stub; in DevExpress a column created in code stays
        /// hidden until it is made visible.
        /// </summary>
        public bool Visible { get; set; } = true;
        /// <summary>
        /// Here VisibleIndex is independent of Visible and only orders the shown columns; in
        /// DevExpress a VisibleIndex of -1 hides the column, and setting Visible changes it.
        /// </summary>
        public int VisibleIndex { get; set; }
        public int Width { get; set; } = 100;
        public int AbsoluteIndex { get; internal set; }
        public object Tag { get; set; }
        public TreeList TreeList { get; internal set; }
    }

    public partial class TreeListColumnCollection : Collection<TreeListColumn>
    {
        readonly TreeList owner;

        public TreeListColumnCollection(TreeList owner)
        {
            this.owner = owner;
        }

        public TreeListColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName); }
        }

        public TreeListColumn Add()
        {
            TreeListColumn c = new TreeListColumn();
            Add(c);
            return c;
        }

        public TreeListColumn AddField(string fieldName)
        {
            TreeListColumn c = new TreeListColumn { FieldName = fieldName, Caption = fieldName };
            Add(c);
            return c;
        }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            item.TreeList = owner;
            base.InsertItem(index, item);
            for (int i = 0; i < Count; i++)
            {
                this[i].AbsoluteIndex = i;
            }
            owner.RefreshView();
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public partial class TreeListNode
    {
        readonly Dictionary<TreeListColumn, object> values = new Dictionary<TreeListColumn, object>();
        internal object[] pending;
        bool expanded;
        internal TreeNode viewNode;

        public TreeListNode(TreeList treeList, TreeListNode parent)
        {
            TreeList = treeList;
            ParentNode = parent;
            Nodes = new TreeListNodes(treeList, this);
        }

        public TreeList TreeList { get; private set; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; private set; }
        public object Tag { get; set; }
        public int Id { get; internal set; }
        public bool HasChildren
        {
            get { return Nodes.Count > 0; }
        }

        public int Level
        {
            get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                expanded = value;
                if (viewNode != null)
                {
                    if (value)
                    {
                        viewNode.Expand();
                    }
                    else
                    {
                        viewNode.Collapse();
                    }
                }
            }
        }

        public object GetValue(object column)
        {
            TreeListColumn c = TreeList.ResolveColumn(column, false);
            object v;
            return c != null && values.TryGetValue(c, out v) ? v : null;
        }

        public string GetDisplayText(object column)
        {
            return Convert.ToString(GetValue(column));
        }

        public void SetValue(object column, object value)
        {
            TreeListColumn c = TreeList.ResolveColumn(column, true);
            if (c != null)
            {
                values[c] = value;
                TreeList.RefreshNodeText(this);
            }
        }

        public object this[object column]
        {
            get { return GetValue(column); }
            set { SetValue(column, value); }
        }

    }

    public partial class TreeListNodes : Collection<TreeListNode>
    {
        readonly TreeList treeList;
        readonly TreeListNode parent;

        public TreeListNodes(TreeList treeList, TreeListNode parent)
        {
            this.treeList = treeList;
            this.parent = parent;
        }

        public TreeListNode ParentNode
        {
            get { return parent; }
        }

        public TreeListNode Add(object[] nodeData)
        {
            return treeList.AppendNode(nodeData, parent);
        }

        protected override void InsertItem(int index, TreeListNode item)
        {
            item.ParentNode = parent;
            base.InsertItem(index, item);
            treeList.RefreshView();
        }

        protected override void RemoveItem(int index)
        {
            if (treeList.FocusedNode == this[index])
            {
                treeList.FocusedNode = null;
            }
            base.RemoveItem(index);
            treeList.RefreshView();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            if (parent == null)
            {
                treeList.FocusedNode = null;
            }
            treeList.RefreshView();
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum FilterConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Contains, NotContains, Expression }

    public partial class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; private set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public partial class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node)
        {
            OldNode = oldNode;
        }

        public TreeListNode OldNode { get; private set; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public partial class FilterCondition
    {
        public FilterCondition()
        {
        }

        public FilterCondition(FilterConditionEnum condition)
        {
            Condition = condition;
        }

        public FilterConditionEnum Condition { get; set; }
        public TreeListColumn Column { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool Visible { get; set; } = true;

        public bool Matches(TreeListNode node)
        {
            if (!Visible || Column == null)
            {
                return false;
            }
            object v = node.GetValue(Column);
            string s = Convert.ToString(v), s1 = Convert.ToString(Value1);
            int cmp = Compare(v, Value1);
            switch (Condition)
            {
                case FilterConditionEnum.Equal: return cmp == 0;
                case FilterConditionEnum.NotEqual: return cmp != 0;
                case FilterConditionEnum.Less: return cmp < 0;
                case FilterConditionEnum.Greater: return cmp > 0;
                case FilterConditionEnum.LessOrEqual: return cmp <= 0;
                case FilterConditionEnum.GreaterOrEqual: return cmp >= 0;
                case FilterConditionEnum.Between: return cmp >= 0 && Compare(v, Value2) <= 0;
                case FilterConditionEnum.NotBetween: return cmp < 0 || Compare(v, Value2) > 0;
                case FilterConditionEnum.Contains: return s.IndexOf(s1, StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FilterConditionEnum.NotContains: return s.IndexOf(s1, StringComparison.CurrentCultureIgnoreCase) < 0;
                default: return false;
            }
        }

        static int Compare(object a, object b)
        {
            try
            {
                return a is IComparable && b != null && a.GetType() == b.GetType() ? ((IComparable)a).CompareTo(b) : Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            }
            catch (Exception)
            {
                return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
            }
        }
    }

    public partial class FilterConditionCollection : Collection<FilterCondition>
    {
        readonly TreeList owner;

        public FilterConditionCollection(TreeList owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, FilterCondition item)
        {
            base.InsertItem(index, item);
            owner.RefreshView();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.RefreshView();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.RefreshView();
        }
    }

    public partial class TreeListAppearanceCollection
    {
        /// <summary>
        /// Only the Row font reaches the view in this stub, and it applies to the whole TreeView;
        /// the other appearances are stored but never drawn, while DevExpress paints each part with
        /// its own appearance.
        /// </summary>
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedNode { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
    }

    public partial class TreeListOptionsBehavior
    {
        public bool EnableFiltering { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        /// <summary>
        /// This and AllowIncrementalSearch have no effect in this stub, which has no in-place
        /// editors and no type-to-search; in DevExpress they control cell editing and incremental
        /// search.
        /// </summary>
        public bool Editable { get; set; } = true;
    }

    public partial class TreeList : Control, System.ComponentModel.ISupportInitialize
    {
        readonly TreeView view = new TreeView();
        TreeListNode focused;
        object dataSource;
        int updates, lastId;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event NodeEventHandler AfterFocusNode;

        public TreeList()
        {
            Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            FilterConditions = new FilterConditionCollection(this);
            view.Dock = DockStyle.Fill;
            view.HideSelection = false;
            view.AfterSelect += (s, e) => FocusedNode = e.Node?.Tag as TreeListNode;
            view.AfterExpand += (s, e) => OnExpandChanged(e.Node, true);
            view.AfterCollapse += (s, e) => OnExpandChanged(e.Node, false);
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.KeyPress += (s, e) => OnKeyPress(e);
            view.MouseDown += (s, e) => OnMouseDown(e);
            view.MouseUp += (s, e) => OnMouseUp(e);
            view.Click += (s, e) => OnClick(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            Appearance.Row.Changed += (s, e) => view.Font = Appearance.Row.Options.UseFont ? Appearance.Row.Font : Font;
            Controls.Add(view);
        }

        public TreeListNodes Nodes { get; private set; }
        public TreeListColumnCollection Columns { get; private set; }
        public FilterConditionCollection FilterConditions { get; private set; }
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; LoadFromDataSource(); }
        }

        public TreeListNode FocusedNode
        {
            get { return focused; }
            set
            {
                if (focused == value)
                {
                    return;
                }
                TreeListNode old = focused;
                focused = value;
                if (value?.viewNode != null && view.SelectedNode != value.viewNode)
                {
                    view.SelectedNode = value.viewNode;
                }
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
                AfterFocusNode?.Invoke(this, new NodeEventArgs(value));
            }
        }

        public void SetFocusedNode(TreeListNode node)
        {
            FocusedNode = node;
        }

        void OnExpandChanged(TreeNode tn, bool expanded)
        {
            TreeListNode n = tn.Tag as TreeListNode;
            if (n != null)
            {
                n.Expanded = expanded;
            }
        }

        internal TreeListColumn ResolveColumn(object column, bool create)
        {
            TreeListColumn c = column as TreeListColumn;
            if (c != null)
            {
                return c;
            }
            if (column is int)
            {
                int i = (int)column;
                return i >= 0 && i < Columns.Count ? Columns[i] : null;
            }
            string name = Convert.ToString(column);
            return Columns[name] ?? (create ? Columns.AddField(name) : null);
        }

        /// <summary>
        /// Empty in this stub; the DevExpress control postpones its initialization until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void BeginUpdate()
        {
            updates++;
        }

        public void EndUpdate()
        {
            if (updates > 0 && --updates == 0)
            {
                RefreshView();
            }
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            EndUpdate();
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            return AppendNode(nodeData, parentNode, null);
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
        {
            TreeListNode node = new TreeListNode(this, parentNode);
            node.Id = lastId++;
            node.Tag = tag;
            BeginUpdate();
            object[] data = nodeData as object[];
            DataRow row = nodeData as DataRow;
            if (row != null)
            {
                data = Columns.Select(c => row.Table.Columns.Contains(c.FieldName) ? row[c.FieldName] : null).ToArray();
            }
            for (int i = 0; data != null && i < data.Length; i++)
            {
                node.SetValue(i < Columns.Count ? (object)Columns[i] : (object)("Column" + i), data[i]);
            }
            (parentNode == null ? Nodes : parentNode.Nodes).Add(node);
            EndUpdate();
            return node;
        }

        public void ExpandAll()
        {
            foreach (TreeListNode n in Nodes)
            {
                n.ExpandAll();
            }
        }

        public IEnumerable<TreeListNode> AllNodes()
        {
            Stack<TreeListNode> stack = new Stack<TreeListNode>(Nodes.Reverse());
            while (stack.Count > 0)
            {
                TreeListNode n = stack.Pop();
                yield return n;
                foreach (TreeListNode c in n.Nodes.Reverse())
                {
                    stack.Push(c);
                }
            }
        }

        public TreeListNode FindNode(Predicate<TreeListNode> match)
        {
            return AllNodes().FirstOrDefault(n => match(n));
        }

        void LoadFromDataSource()
        {
            // This stub accepts only a DataTable or DataView, and a DataView is copied with
            // ToTable. Row values are copied into the nodes, so later changes to the source do not
            // show and node edits never reach it. Any other source gives an empty tree. DevExpress
            // binds to the source and also takes lists.
            DataTable t = dataSource as DataTable ?? (dataSource as DataView)?.ToTable();
            BeginUpdate();
            Nodes.Clear();
            if (t != null)
            {
                if (Columns.Count == 0)
                {
                    foreach (DataColumn dc in t.Columns)
                    {
                        Columns.Add(new TreeListColumn { FieldName = dc.ColumnName, Caption = dc.Caption, Visible = dc.ColumnName != KeyFieldName && dc.ColumnName != ParentFieldName });
                    }
                }
                bool tree = t.Columns.Contains(KeyFieldName) && t.Columns.Contains(ParentFieldName);
                Dictionary<string, TreeListNode> byKey = new Dictionary<string, TreeListNode>();
                List<KeyValuePair<TreeListNode, string>> parents = new List<KeyValuePair<TreeListNode, string>>();
                foreach (DataRow r in t.Rows)
                {
                    TreeListNode n = new TreeListNode(this, null) { Id = lastId++, Tag = r };
                    foreach (TreeListColumn c in Columns.Where(c => t.Columns.Contains(c.FieldName)))
                    {
                        n.SetValue(c, r[c.FieldName]);
                    }
                    if (tree)
                    {
                        byKey[Convert.ToString(r[KeyFieldName])] = n;
                        parents.Add(new KeyValuePair<TreeListNode, string>(n, Convert.ToString(r[ParentFieldName])));
                    }
                    else
                    {
                        Nodes.Add(n);
                    }
                }
                foreach (KeyValuePair<TreeListNode, string> p in parents)
                {
                    TreeListNode parent;
                    (byKey.TryGetValue(p.Value, out parent) && parent != p.Key ? parent.Nodes : Nodes).Add(p.Key);
                }
            }
            EndUpdate();
        }

        string NodeText(TreeListNode n)
        {
            List<TreeListColumn> cols = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            // All visible column texts are joined into the single label of a TreeView node;
            // DevExpress shows each column in its own cell, with headers and widths.
            return string.Join("  |  ", (cols.Count > 0 ? cols : Columns.Take(1)).Select(c => n.GetDisplayText(c)));
        }

        internal void RefreshNodeText(TreeListNode n)
        {
            if (n.viewNode != null && updates == 0)
            {
                n.viewNode.Text = NodeText(n);
            }
        }

        bool Hidden(TreeListNode n)
        {
            return OptionsBehavior.EnableFiltering && FilterConditions.Any(f => f.Matches(n));
        }

        void AddView(TreeNodeCollection target, TreeListNode n)
        {
            n.viewNode = null;
            if (Hidden(n))
            {
                return;
            }
            TreeNode tn = new TreeNode(NodeText(n)) { Tag = n };
            n.viewNode = tn;
            target.Add(tn);
            foreach (TreeListNode c in n.Nodes)
            {
                AddView(tn.Nodes, c);
            }
            if (n.Expanded)
            {
                tn.Expand();
            }
        }

        internal void RefreshView()
        {
            if (updates > 0)
            {
                return;
            }
            view.BeginUpdate();
            view.Nodes.Clear();
            foreach (TreeListNode n in Nodes)
            {
                AddView(view.Nodes, n);
            }
            if (focused?.viewNode != null)
            {
                view.SelectedNode = focused.viewNode;
            }
            view.EndUpdate();
        }
    }
}

namespace DevExpress.XtraTreeList.Blending
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraTreeList.Menu
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraTreeList.Scrolling
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraTreeList
{
    public partial class TreeListOptionsView
    {
        /// <summary>
        /// Neither option has an effect in this stub, which draws no column headers and no
        /// indicator; in DevExpress they show or hide the column header panel and the node
        /// indicator.
        /// </summary>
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
        /// <summary>
        /// Stored but never used in this stub; DevExpress draws column header images from this
        /// list.
        /// </summary>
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

namespace DevExpress.XtraTreeList
{
    public partial class TreeList
    {
        List<TreeListColumn> ShownColumns { get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); } }

        List<string[]> ExportRows()
        {
            List<TreeListColumn> cols = ShownColumns;
            List<string[]> rows = new List<string[]> { cols.Select(c => string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption).ToArray() };
            foreach (TreeListNode n in AllNodes())
                rows.Add(cols.Select((c, i) => (i == 0 ? new string(' ', 2 * n.Level) : "") + n.GetDisplayText(c)).ToArray());
            return rows;
        }

        public void ExportToText(string path, TextExportOptions options) { RowExporter.Export(path, ExportRows(), options ?? new TextExportOptions()); }
        public void ExportToPdf(string path) { RowExporter.Export(path, ExportRows(), new PdfExportOptions()); }
        public void ExportToXls(string path, XlsExportOptions options) { RowExporter.Export(path, ExportRows(), options ?? new XlsExportOptions()); }
        public void ExportToXlsx(string path, XlsxExportOptions options) { RowExporter.Export(path, ExportRows(), options ?? new XlsxExportOptions()); }
        public void ShowPrintPreview() { RowPrinter.ShowPreview(ExportRows(), FindForm()?.Text ?? Name); }

        // Each node as an element holding its values, children nested.
        public void ExportToXml(string path)
        {
            List<TreeListColumn> cols = ShownColumns;
            System.Func<TreeListNode, XElement> el = null;
            el = n => new XElement("Node", cols.Select(c => new XElement(XmlConvert(c.FieldName), n.GetDisplayText(c))), n.Nodes.Select(x => el(x)));
            new XElement("TreeList", Nodes.Select(n => el(n))).Save(path);
        }

        static string XmlConvert(string s) { return System.Xml.XmlConvert.EncodeName(string.IsNullOrEmpty(s) ? "Column" : s); }

        // Every column gets the width of its widest text.
        public void BestFitColumns()
        {
            using (System.Drawing.Graphics g = CreateGraphics())
            {
                foreach (TreeListColumn c in Columns)
                {
                    float w = g.MeasureString(c.Caption ?? "", Font).Width;
                    foreach (TreeListNode n in AllNodes())
                        w = System.Math.Max(w, g.MeasureString(n.GetDisplayText(c) ?? "", Font).Width + 20 * n.Level);
                    c.Width = (int)w + 16;
                }
            }
        }

        public void ColumnsCustomization()
        {
            // This stub shows a modal list of check boxes for all columns; DevExpress instead
            // opens its non-modal customization form, which lists the hidden columns.
            using (Form f = new Form { Text = "Spaltenauswahl", Width = 240, Height = 360, StartPosition = FormStartPosition.CenterParent })
            {
                CheckedListBox l = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (TreeListColumn c in Columns)
                    l.Items.Add(string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption, c.Visible);
                l.ItemCheck += (s, e) => Columns[e.Index].Visible = e.NewValue == CheckState.Checked;
                f.Controls.Add(l);
                f.ShowDialog(FindForm());
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public partial class TreeListNode
    {
        public void ExpandAll()
        {
            Expanded = true;
            foreach (TreeListNode n in Nodes)
                n.ExpandAll();
        }
    }
}
