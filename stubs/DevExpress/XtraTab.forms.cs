// Stand-in for DevExpress.XtraTab (DevExpress is not served by any registry here): the designer's BeginInit/EndInit of a tab control, beside XtraTab.cs.
using System.ComponentModel;

namespace DevExpress.XtraTab
{
    public partial class XtraTabControl : ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }
}
