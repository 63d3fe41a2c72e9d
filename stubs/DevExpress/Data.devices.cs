// Stand-in for DevExpress.Data (DevExpress is not served by any registry here): the threading check switch the IDS shop connection turns off.
namespace DevExpress.Data
{
    public partial class CurrencyDataController
    {
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}
