/*
 * Adds a two-argument Question that passes an empty string and false for the remaining parameters.
 * Also adds a SetFormValues for plain forms, which applies the high-DPI autoscale settings unless
 * the form's Tag switches them off.
 */
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik
{
    public partial class AppSettings
    {
        public DialogResult Question(string IdMsg, object vParam1)
        {
            return Question(IdMsg, vParam1, "", false);
        }

        // Plain forms: "SetAutoScaleMode" in the tag as for XtraForms.
        public void SetFormValues(Form frmX)
        {
            ParamString Param = new ParamString(DataHandler.CString(frmX.Tag));
            // An absent SetAutoScaleMode entry counts as true, so scaling is applied by default.
            // Only an entry that converts to false turns it off.
            bool boSetAutoScaleMode = !Param.Fieldnames.Contains("SetAutoScaleMode") || DataHandler.CBoolean(Param.GetValue("SetAutoScaleMode"));
            if (boSetAutoScaleMode && HighDPISettings)
            {
                // Fixed base dimensions of 6 by 13, together with the user's scale mode and the
                // global default font, define the scaling for the form.
                frmX.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                frmX.AutoScaleMode = (AutoScaleMode)UserAutoScaleMode;
                frmX.Font = GlobalSettings.WinFormsDefaultFont;
            }
            else
                frmX.AutoScaleMode = AutoScaleMode.None;
        }
    }
}
