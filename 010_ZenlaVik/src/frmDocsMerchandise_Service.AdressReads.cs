using ZallaFen;

namespace ZenlaVik
{
    public partial class frmDocsMerchandise_Service
    {
        // The address reads of the wizard pages show their errors.
        private bool AdressReadAndDisplay()
        {
            return AdressReadAndDisplay(ExHandler.enuExHandling.Handle);
        }

        private bool DeliveryAdressReadAndDisplay()
        {
            return DeliveryAdressReadAndDisplay(ExHandler.enuExHandling.Handle);
        }
    }
}
