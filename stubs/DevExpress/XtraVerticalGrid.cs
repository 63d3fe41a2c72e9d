// Stand-in for DevExpress.XtraVerticalGrid (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms (PropertyGridControl on PropertyGrid).
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraVerticalGrid
{
    public partial class PGridAppearanceCollection : IEnumerable<AppearanceObject>
    {
        public AppearanceObject Category { get; } = new AppearanceObject();
        public AppearanceObject RowHeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject RecordValue { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject DisabledRecordValue { get; } = new AppearanceObject();

        public IEnumerator<AppearanceObject> GetEnumerator()
        {
            return ((IEnumerable<AppearanceObject>)new[] { Category, RowHeaderPanel, RecordValue, FocusedRow, DisabledRecordValue }).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public partial class PropertyGridControl : Control
    {
        readonly PropertyGrid grid = new PropertyGrid();

        public PropertyGridControl()
        {
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            grid.PropertyValueChanged += (s, e) => CellValueChanged?.Invoke(this, e);
            Appearance.RecordValue.Changed += (s, e) => { if (Appearance.RecordValue.Options.UseFont) grid.Font = Appearance.RecordValue.Font; };
            Controls.Add(grid);
        }

        public event PropertyValueChangedEventHandler CellValueChanged;
        public PGridAppearanceCollection Appearance { get; } = new PGridAppearanceCollection();

        public object SelectedObject
        {
            get { return grid.SelectedObject; }
            set { grid.SelectedObject = value; }
        }

    }
}
