// Stand-in for DevExpress.XtraEditors (DevExpress is not served by any registry here): the progress bar that IxneVex's frmProgress uses, beside XtraEditors.cs.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    // Progress bar: EditValue is the position, PerformStep adds Properties.Step up to Properties.Maximum.
    public partial class ProgressBarControl : BaseEdit
    {
        readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill };
        public ProgressBarControl()
        {
            Controls.Add(bar);
            base.EditValue = 0;
        }
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemProgressBar();
        public int Position { get => Convert.ToInt32(EditValue ?? 0); set => EditValue = value; }
        public void PerformStep()
        {
            Position = Math.Min(Properties.Maximum, Position + Properties.Step);
        }
        protected override void OnEditValueChanged()
        {
            OnPropertiesChanged();
            base.OnEditValueChanged();
        }
        public override void OnPropertiesChanged()
        {
            bar.Minimum = Properties.Minimum;
            bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            bar.Step = Properties.Step;
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemProgressBar
    {
        public int Step { get; set; } = 1;
    }
}

