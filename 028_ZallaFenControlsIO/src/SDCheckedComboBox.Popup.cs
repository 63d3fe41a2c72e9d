using System;

namespace ZallaFen.Controls.IO
{
  public partial class SDCheckedComboBox
  {
    /// <summary>
    /// The drop-down list shows in the editor's font
    /// </summary>
    private void SDCheckedComboBox_Popup(object sender, EventArgs e)
    {
      Properties.AppearanceDropDown.Font = Font;
    }
  }
}
