/*
 * Static WinForms helpers that read and write combo box values, prepare a form's control tree, and
 * switch data grids between editable and read-only. They also collect a ParamString from a form's
 * controls. A combo box in DropDownList style is always read and written by its bound
 * SelectedValue, matched as a string. Other combo styles use the free Text instead. The locate
 * helpers select each item in turn until one matches.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;


namespace ZallaFen
{
	/// <summary>
	/// Zusammenfassung für ScreenHandler.
	/// </summary>
	public partial class ScreenHandler
	{
        public enum GridType
        {
            SelectOnly = 1,
            Editable = 2
        }

        public static string AcceptFromComboBox(System.Windows.Forms.ComboBox cmbX)
        {
            // A DropDownList cannot hold free text, so the bound value of the selected item is
            // returned. With no selection the result is "".
            if (cmbX.DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDownList)
            {
                if (cmbX.SelectedIndex >= 0)
                        return cmbX.SelectedValue.ToString();
                else return "";
            }
            else return cmbX.Text;
        }
        // Prepares a form's controls: the program font, images on buttons without text and, where the
        // black disabled font is asked for, black text on disabled controls. The currency symbols
        // are shown by the controls' display format; accessibility keeps the system font size.
        public static void SetupControl(Control ctlX, string CurrencySymbol1, string CurrencySymbol2, bool UseBlackColorAsDefaultDisabledFont, string FontName, ImageList ImageList16, ImageList ImageList32, bool mbUseAccessibility)
        {
            // Ends the recursion safely for a null control.
            if (ctlX == null)
                return;
            // The font is applied only when a name is given and accessibility is off, so
            // accessibility keeps the system font.
            if (!string.IsNullOrEmpty(FontName) && !mbUseAccessibility)
                AssignFontToControl(ctlX, FontName, false);
            if (ctlX is SimpleButton)
                AssignImageToButton((SimpleButton)ctlX, ImageList16, ImageList32);
            if (UseBlackColorAsDefaultDisabledFont && !ctlX.Enabled)
                ctlX.ForeColor = Color.Black;
            // Recurses depth-first, so nested panels and group boxes get the same setup as the
            // top-level control.
            foreach (Control c in ctlX.Controls)
                SetupControl(c, CurrencySymbol1, CurrencySymbol2, UseBlackColorAsDefaultDisabledFont, FontName, ImageList16, ImageList32, mbUseAccessibility);
        }

        public static void SetEditModeOfDataGrids(Control ctlX, bool bAllowEdit)
        {
            // Matches the runtime type's simple name. Any other type, even another DataGrid
            // subclass, is left unchanged.
            String type = ctlX.GetType().Name;
            switch (type)
            {
                case "DataGrid":
                case "SDDataGrid":
                    DataGrid gX = ctlX as DataGrid;
                    gX.ReadOnly = !bAllowEdit;
                    // Only the first table style is recolored, so the grid needs at least one.
                    if (bAllowEdit)
                        gX.TableStyles[0].BackColor = Color.White;
                    else gX.TableStyles[0].BackColor = SystemColors.ControlLight;
                    // Sets alternating rows to the same colour, giving a uniform white grid when
                    // editable and ControlLight when read-only.
                    gX.TableStyles[0].AlternatingBackColor = gX.TableStyles[0].BackColor;
                    break;
                default:
                    break;
            }
        }

        public static ParamString AcceptParamStringFromForm(Form frmX,
            ParamString Param)
        {
            // Only top-level form controls are passed in. Any exception is swallowed, and the same
            // Param object is returned as it stood when the loop stopped.
            try
            {
                foreach (Control ctlX in frmX.Controls)
                    AcceptParamStringFromControl(ctlX, Param);
            }
            catch
            {
            }
            return Param;
        }
        public static void DisplayAtComboBox(ComboBox cmbX, string text)
        {
            if (cmbX.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                // A DropDownList cannot display unlisted text, so the matching item is selected by
                // value instead.
                ComboLocate(cmbX, text);
                return;
            }
            cmbX.Text = text;
         }
        public static void ComboLocate(ComboBox cmbX, object val)
        {
            try
            {
                // Each index in turn is selected and its value compared. Each step raises
                // SelectedIndexChanged. For values "A", "B", "C" and val "B", index 0 is tried,
                // index 1 matches, and the method returns with index 1 selected.
                cmbX.SelectedIndex = -1;
                for (int i = 0; i < cmbX.Items.Count; i++)
                {
                    cmbX.SelectedIndex = i;
                    if (cmbX.SelectedValue.ToString() ==
                        DataHandler.CString(val))
                        return;
                }
                // No item matched, so nothing stays selected. An exception instead leaves the
                // selection wherever the loop stopped.
                cmbX.SelectedIndex = -1;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Works the same way as ComboLocate, but for a ListBox.
        /// </summary>
        public static void ListBoxLocate(ListBox lstX, object val)
        {
            try
            {
                lstX.SelectedIndex = -1;
                for (int i = 0; i < lstX.Items.Count; i++)
                {
                    lstX.SelectedIndex = i;
                    if (lstX.SelectedValue.ToString() ==
                        DataHandler.CString(val))
                        return;
                }
                lstX.SelectedIndex = -1;
            }
            catch
            {
            }
        }
    }
}
