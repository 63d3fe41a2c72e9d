// Stand-in for DevExpress.XtraEditors (DevExpress is not served by any registry here): the track bar the BelmeTo chat dialog uses, on a System.Windows.Forms TrackBar.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public partial class TrackBarControl : BaseEdit
    {
        readonly TrackBar bar = new TrackBar { Dock = DockStyle.Fill, Minimum = 0, Maximum = 10, TickStyle = TickStyle.None };
        bool sync;
        public TrackBarControl()
        {
            Controls.Add(bar);
            bar.ValueChanged += (s, e) =>
            {
                if (!sync)
                {
                    EditValue = bar.Value;
                }
            };
        }
        public new Repository.RepositoryItemTrackBar Properties => (Repository.RepositoryItemTrackBar)base.Properties;
        protected override Repository.RepositoryItem CreateProperties() => new Repository.RepositoryItemTrackBar(this);
        public int Value
        {
            get => bar.Value;
            set => EditValue = value;
        }
        public override object EditValue
        {
            get => base.EditValue;
            set
            {
                int v = IsNull(value) ? bar.Minimum : Math.Max(bar.Minimum, Math.Min(bar.Maximum, Convert.ToInt32(value)));
                sync = true;
                bar.Value = v;
                sync = false;
                base.EditValue = v;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemTrackBar : RepositoryItem
    {
        public RepositoryItemTrackBar(BaseEdit owner) : base(owner)
        {
        }
        public bool AutoSize { get; set; } = true;
    }
}
