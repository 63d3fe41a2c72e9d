/*
 * Helpers for WinForms and DevExpress editors that pick a value in an SDComboBox, sort controls by
 * their runtime type name, and switch a whole control tree between editable and locked.
 * SetEditMode walks the tree: IsContainerControl decides whether to descend into a control's
 * children, and IsEditableControl decides whether a leaf is changed at all. All matching uses
 * GetType().Name, so a subclass with a name that isn't listed falls to the default branch of each
 * switch.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ZallaFen.Controls;
using System;
using System.Windows.Forms;
using ZallaFen;
using ZallaFen.Controls.IO;

namespace TorriZa
{
    internal static class InternalHelper
    {
        internal static void ComboLocate(SDComboBox cmbX, object val)
        {
            //Sets the combobox to the Index
            try
            {
                // Clearing the selection first means that a match found nowhere, or an exception
                // thrown before the loop selects anything, leaves the combo with no selection.
                cmbX.SelectedIndex = -1;
                for (int i = 0; i < cmbX.Properties.Items.Count; i++)
                {
                    // Items of type SDComboBoxItem match when the string form of val equals either
                    // the item's Value or its Field, so the same item can be found by key or by
                    // field text.
                    if (cmbX.Properties.Items[i].GetType().Name == "SDComboBoxItem")
                    {
                        SDComboBoxItem tmpItem = (SDComboBoxItem)cmbX.Properties.Items[i];
                        // If val is null, val.ToString() throws here and the empty catch swallows
                        // it.
                        if (val.ToString() != tmpItem.Value.ToString() && val.ToString() != tmpItem.Field)
                        {
                            continue;
                        }
                        cmbX.SelectedIndex = i;
                        return ;
                    }
                    // For other item types, each item is selected in turn so that SelectedValue
                    // can be compared with the converted val. A miss leaves the combo on index i
                    // until the next pass or the reset after the loop.
                    cmbX.SelectedIndex = i;
                    if (cmbX.SelectedValue.ToString() == ZallaFen.DataHandler.CString(val))
                    {
                        return ;
                    }
                }
                // When nothing matched, the last probe selection from the loop is undone. An
                // exception thrown inside the loop skips this line and leaves the last index that
                // was set.
                cmbX.SelectedIndex = -1;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns true only for exact runtime type names in this list. SDCheckedComboBox,
        /// SDDoubleListBox, GridControl, SDSelect and PropertyGridControl count as leaves in
        /// IsContainerControl but are missing here, so SetEditMode leaves them untouched.
        /// </summary>
        internal static bool IsEditableControl(Control ctlX)
        {
            switch (ctlX.GetType().Name)
            {
                case "SDComboBox":
                case "SDCombiBox":
                case "DateEdit":
                case "SDDateTimePicker":
                case "SDTextBox":
                case "SDCalcEdit":
                case "SDListBox":
                case "SDMultiLineTextBox":
                case "ComboBox":
                case "ComboBoxEdit":
                case "SDCheckBox":
                case "CheckedListBox":
                case "TimeEdit":
                case "CheckEdit":
                case "DateTimePicker":
                case "SDTrackBar":
                case "TextEdit":
                case "CheckedListBoxControl":
                case "SDCheckedListBoxControl":
                case "ListBox":
                case "SDTreeList":
                case "RadioButton":
                case "RadioGroup":
                case "TextBox":
                    return true;
            }
            return false;
        }

        internal static bool IsContainerControl(Control ctlX)
        {
            bool bContainer = true;
            // The listed editors count as leaves even when they host child controls, so recursion
            // never enters their inner parts. BarDockControl is always a container, even with no
            // children.
            switch (ctlX.GetType().Name)
            {
                case "SDComboBox":
                case "SDCombiBox":
                case "DateEdit":
                case "SDDateTimePicker":
                case "SDTextBox":
                case "SDCalcEdit":
                case "SDListBox":
                case "SDMultiLineTextBox":
                case "ComboBoxEdit":
                case "SDCheckedComboBox":
                case "SDCheckBox":
                case "TimeEdit":
                case "CheckEdit":
                case "SDTrackBar":
                case "CheckedListBoxControl":
                case "SDCheckedListBoxControl":
                case "SDDoubleListBox":
                case "GridControl":
                case "RadioGroup":
                case "SDTreeList":
                case "SDSelect":
                case "RadioButton":
                case "PropertyGridControl":
                    bContainer = false;
                    break;
                case "BarDockControl":
                    bContainer = true;
                    break;
                default:
                    // Any other type is a container only if it has children. For example, a Panel
                    // with three child controls returns true, and an empty Panel returns false.
                    if (ctlX.Controls.Count == 0)
                    {
                        bContainer = false;
                    }
                    break;
            }
            return bContainer;
        }

        internal static void SetEditMode(Control ctlX, bool bAllowEdit)
        {
            //Sets the passed control to ReadOnly if not editable
            
            if (ctlX == null)
                return ;
            // Recursion bottoms out at leaves, since a control with no children is never a
            // container unless it is a BarDockControl. An empty BarDockControl is still a
            // container, and its loop simply runs zero times.
            if (IsContainerControl(ctlX))
            {
                foreach (Control ctl in ctlX.Controls)
                {
                    SetEditMode(ctl, bAllowEdit);
                }
            }
            else
            {
                if (IsEditableControl(ctlX))
                {
                    // Each case sets both ReadOnly and Enabled, so a disabled editor is also
                    // read-only if it is later re-enabled directly. SDComboBox sets ReadOnly on
                    // the control itself, while the DevExpress editors set it on Properties.
                    switch (ctlX.GetType().Name)
                    {
                        case "SDComboBox":
                            (ctlX as SDComboBox).ReadOnly = !bAllowEdit;
                            (ctlX as SDComboBox).Enabled = bAllowEdit;
                            break;
                        // The text box types also clear TabStop, so keyboard focus skips locked
                        // fields.
                        case "SDTextBox":
                            (ctlX as SDTextBox).Properties.ReadOnly = !bAllowEdit;
                            (ctlX as SDTextBox).Enabled = bAllowEdit;
                            (ctlX as SDTextBox).TabStop = bAllowEdit;
                            break;
                        case "TextBox":
                            (ctlX as System.Windows.Forms.TextBox).ReadOnly = !bAllowEdit;
                            (ctlX as System.Windows.Forms.TextBox).Enabled = bAllowEdit;
                            (ctlX as System.Windows.Forms.TextBox).TabStop = bAllowEdit;
                            break;
                        case "SDMultiLineTextBox":
                            (ctlX as SDMultiLineTextBox).Properties.ReadOnly = !bAllowEdit;
                            (ctlX as SDMultiLineTextBox).Enabled = bAllowEdit;
                            (ctlX as SDMultiLineTextBox).TabStop = bAllowEdit;
                            break;
                        case "SDCalcEdit":
                            (ctlX as SDCalcEdit).Properties.ReadOnly = !bAllowEdit;
                            (ctlX as SDCalcEdit).Enabled = bAllowEdit;
                            break;
                        case "DateEdit":
                            (ctlX as DateEdit).Enabled = bAllowEdit;
                            (ctlX as DateEdit).Properties.ReadOnly = !bAllowEdit;
                            break;
                        case "TimeEdit":
                            (ctlX as TimeEdit).Enabled = bAllowEdit;
                            (ctlX as TimeEdit).Properties.ReadOnly = !bAllowEdit;
                            break;
                        case "TextEdit":
                            (ctlX as TextEdit).Enabled = bAllowEdit;
                            (ctlX as TextEdit).Properties.ReadOnly = !bAllowEdit;
                            break;
                        case "ComboBoxEdit":
                            (ctlX as ComboBoxEdit).Enabled = bAllowEdit;
                            (ctlX as ComboBoxEdit).Properties.ReadOnly = !bAllowEdit;
                            break;
                        case "RadioGroup":
                            (ctlX as DevExpress.XtraEditors.RadioGroup).Enabled = bAllowEdit;
                            (ctlX as DevExpress.XtraEditors.RadioGroup).Properties.ReadOnly = !bAllowEdit;
                            break;
                        // Editable types without their own case, such as CheckEdit, ListBox or
                        // SDTreeList, only have Enabled toggled.
                        default :
                            ctlX.Enabled = bAllowEdit;
                        break;
                    }
                }
            }
        }
    }
}
