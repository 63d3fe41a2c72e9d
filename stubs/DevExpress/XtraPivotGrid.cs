// Stand-in for DevExpress.XtraPivotGrid (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }

    public partial class PivotGridFieldOptions
    {
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool ReadOnly { get; set; }
    }

    public partial class PivotGridField
    {
        PivotArea area;
        bool visible = true;
        public string Name { get; set; }
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public object Tag { get; set; }
        public int Width { get; set; } = 100;
        public int AreaIndex { get; set; }
        public UnboundColumnType UnboundType { get; set; } = UnboundColumnType.Bound;
        public string UnboundExpression { get; set; } = "";
        public PivotGridFieldOptions Options { get; } = new PivotGridFieldOptions();
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public FormatInfo ValueFormat { get; } = new FormatInfo();
        public PivotGridControl PivotGrid { get; internal set; }

        public PivotArea Area
        {
            get { return area; }
            set { area = value; PivotGrid?.RefreshData(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; PivotGrid?.RefreshData(); }
        }

        public int Index
        {
            get { return PivotGrid == null ? -1 : PivotGrid.Fields.IndexOf(this); }
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Caption) ? FieldName : Caption;
        }
    }

    public partial class PivotGridFieldCollection : Collection<PivotGridField>
    {
        readonly PivotGridControl owner;

        public PivotGridFieldCollection(PivotGridControl owner)
        {
            this.owner = owner;
        }

        public PivotGridField this[string fieldName]
        {
            get { return this.FirstOrDefault(f => f.FieldName == fieldName || f.Name == fieldName); }
        }

        protected override void InsertItem(int index, PivotGridField item)
        {
            item.PivotGrid = owner;
            base.InsertItem(index, item);
            owner.RefreshData();
        }

        protected override void RemoveItem(int index)
        {
            this[index].PivotGrid = null;
            base.RemoveItem(index);
            owner.RefreshData();
        }

        protected override void ClearItems()
        {
            foreach (PivotGridField f in this)
            {
                f.PivotGrid = null;
            }
            base.ClearItems();
            owner.RefreshData();
        }
    }

    public partial class PivotGridStyleFormatCondition
    {
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public partial class PivotGridFormatConditionCollection : Collection<PivotGridStyleFormatCondition>
    {
    }

    public partial class PivotGridControl : Control
    {
        readonly DataGridView view = new DataGridView();
        object dataSource;
        int updates;

        public PivotGridControl()
        {
            Fields = new PivotGridFieldCollection(this);
            view.Dock = DockStyle.Fill;
            view.ReadOnly = true;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.RowHeadersVisible = false;
            Controls.Add(view);
        }

        public PivotGridFieldCollection Fields { get; private set; }
        public PivotGridFormatConditionCollection FormatConditions { get; } = new PivotGridFormatConditionCollection();
        public DataTable Result { get; private set; }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; RefreshData(); }
        }

        public void BeginUpdate()
        {
            updates++;
        }

        public void EndUpdate()
        {
            if (updates > 0 && --updates == 0)
            {
                RefreshData();
            }
        }

        DataTable SourceTable()
        {
            DataTable t = dataSource as DataTable ?? (dataSource as DataView)?.ToTable() ?? (dataSource as DataSet)?.Tables.Cast<DataTable>().FirstOrDefault();
            if (t == null)
            {
                return null;
            }
            t = t.Copy();
            foreach (PivotGridField f in Fields.Where(x => x.UnboundType != UnboundColumnType.Bound && !t.Columns.Contains(x.FieldName)))
            {
                try
                {
                    t.Columns.Add(f.FieldName, f.UnboundType == UnboundColumnType.String ? typeof(string) : f.UnboundType == UnboundColumnType.DateTime ? typeof(DateTime) : f.UnboundType == UnboundColumnType.Boolean ? typeof(bool) : typeof(decimal), f.UnboundExpression ?? "");
                }
                catch (Exception)
                {
                    t.Columns.Add(f.FieldName, typeof(object));
                }
            }
            return t;
        }

        static decimal Num(object v)
        {
            decimal d;
            return v is IConvertible && !(v is DBNull) && decimal.TryParse(Convert.ToString(v), out d) ? d : 0m;
        }

        string Key(DataRow r, IEnumerable<PivotGridField> fields)
        {
            return string.Join(" | ", fields.Select(f => f.ValueFormat.GetDisplayText(r[f.FieldName])));
        }

        public void RefreshData()
        {
            if (updates > 0)
            {
                return;
            }
            DataTable src = SourceTable();
            DataTable res = new DataTable("Pivot");
            if (src != null)
            {
                Func<PivotArea, List<PivotGridField>> inArea = a => Fields.Where(f => f.Visible && f.Area == a && src.Columns.Contains(f.FieldName)).OrderBy(f => f.AreaIndex).ToList();
                List<PivotGridField> rows = inArea(PivotArea.RowArea), cols = inArea(PivotArea.ColumnArea), data = inArea(PivotArea.DataArea);
                res.Columns.Add(string.Join(" | ", rows.Select(f => f.ToString())), typeof(string));
                List<string> colKeys = src.Rows.Cast<DataRow>().Select(r => Key(r, cols)).Distinct().OrderBy(k => k).ToList();
                foreach (string ck in colKeys)
                {
                    foreach (PivotGridField d in data)
                    {
                        res.Columns.Add((ck.Length > 0 ? ck + " - " : "") + d, typeof(decimal));
                    }
                }
                foreach (IGrouping<string, DataRow> g in src.Rows.Cast<DataRow>().GroupBy(r => Key(r, rows)).OrderBy(x => x.Key))
                {
                    DataRow nr = res.NewRow();
                    nr[0] = g.Key;
                    int c = 1;
                    foreach (string ck in colKeys)
                    {
                        foreach (PivotGridField d in data)
                        {
                            nr[c++] = g.Where(r => Key(r, cols) == ck).Sum(r => Num(r[d.FieldName]));
                        }
                    }
                    res.Rows.Add(nr);
                }
            }
            Result = res;
            view.DataSource = res;
        }
    }
}

namespace DevExpress.XtraPivotGrid.Data
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}
