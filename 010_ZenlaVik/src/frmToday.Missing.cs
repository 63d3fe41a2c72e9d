using DevExpress.XtraGrid;

namespace ZenlaVik
{
    // The constructor and state of the today dashboard that its other parts use.
    public partial class frmToday
    {
        private AppSettings mclsAppSettings;
        private int hoverRowHandle = GridControl.InvalidRowHandle;

        public frmToday(AppSettings clsAppSettings)
        {
            mclsAppSettings = clsAppSettings;
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
        }
    }
}
