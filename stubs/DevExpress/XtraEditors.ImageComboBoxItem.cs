// Stand-in for DevExpress.XtraEditors (not served by any registry here): an image combo item of a value and an image.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public partial class ImageComboBoxItem
    {
        public ImageComboBoxItem(object value, int imageIndex) : this(Convert.ToString(value), value, imageIndex)
        {
        }
    }
}
