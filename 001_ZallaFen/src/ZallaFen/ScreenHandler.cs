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
	public class ScreenHandler
	{
        public enum GridType
        {
            SelectOnly = 1,
            Editable = 2
        }

        public static string AcceptFromComboBox(System.Windows.Forms.ComboBox cmbX)
        {
            if (cmbX.DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDownList)
            {
                if (cmbX.SelectedIndex >= 0)
                        return cmbX.SelectedValue.ToString();
                else return "";
            }
            else return cmbX.Text;
        }
		public static void AddReleaseToFormText(Form frmX)
		{
			try
			{
				System.Reflection.Assembly aSembly =
					System.Reflection.Assembly.GetExecutingAssembly();
                System.Version aVersion = aSembly.GetName().Version;

                frmX.Text += " " + aVersion.Major.ToString() + "." +
                    aVersion.Minor.ToString() + "." + aVersion.Revision.ToString();
			}
			catch
			{
			}
		}
		public static void AdjustToForm(Form frmBack, Form frmFront)
		{
			try
			{
                // berechnet Position und Groesse anhand des Hintergrunds
				frmFront.StartPosition = FormStartPosition.Manual;
				frmFront.Left = frmBack.Left;
				frmFront.Top = frmBack.Top + 40;
				frmFront.Height = frmBack.Height - frmFront.Top;
				frmFront.Width = frmBack.Width;
			}
			catch
			{
			}
		}
		public static void CheckInput(Control ctlX)
		{
            if (IsContainerControl(ctlX))
            {
                foreach (Control c in ctlX.Controls)
                    CheckInput(c);
            }
            else
            {
                switch (ctlX.GetType().Name)
                {
                    default:
                        break;
                }
            }
		}
		public static bool IsFormOpen(DevExpress.XtraEditors.XtraForm frmX)
		{
			bool bX = false;
			try
			{
				foreach (DevExpress.XtraEditors.XtraForm frmY in Application.OpenForms)
                {
                    if (frmY.Name == frmX.Name)
                    {
                        bX = true;
                        return bX;
                    }
                }

				return bX;
			}
			catch
			{
				return bX;
			}
		}
        public static bool IsFormOpen(string sFormName)
        {
            bool bX = false;
            try
            {
                foreach (DevExpress.XtraEditors.XtraForm frmX in Application.OpenForms)
                {
                    if (frmX.Name == sFormName)
                    {
                        bX = true;
                        return bX;
                    }
                }

                return bX;
            }
            catch
            {
                return bX;
            }
        }
        public static void BringOpenFormToFront(DevExpress.XtraEditors.XtraForm frmX)
        {
            try
            {
                foreach (DevExpress.XtraEditors.XtraForm frmY in Application.OpenForms)
                {
                    if (frmY.Name == frmX.Name)
                    {
                        if (frmY.WindowState ==
                            FormWindowState.Minimized)
                            frmY.WindowState = FormWindowState.Normal;
                        frmY.BringToFront();
                    }
                }
            }
            catch { }
        }
        public static void BringOpenFormToFront(string sFormName)
        {
            try
            {
                foreach (DevExpress.XtraEditors.XtraForm frmX in Application.OpenForms)
                {
                    if (frmX.Name == sFormName)
                    {
                        if (frmX.WindowState ==
                            FormWindowState.Minimized)
                            frmX.WindowState = FormWindowState.Normal;
                        frmX.BringToFront();
                    }
                }
            }
            catch { }
        }
        public static void ClearModifiedFlag(Control ctlX)
        {
            if (IsContainerControl(ctlX))
            {
                foreach (Control c in ctlX.Controls)
                    ClearModifiedFlag(c);
            }
            else
            {
                if (IsEditableControl(ctlX))
                {
                    switch (ctlX.GetType().Name)
                    {
                        case "TextEdit":
                            break;
                        case "DateEdit":
                            break;
                        default:
                            break;
                    }
                }
            }
        }
		public static bool IsEditable(Control ctlX)
		{
			if ((IsEditableControl(ctlX) == false) || (ctlX.Enabled == false))
				return false;

            bool bX = false;
            switch (ctlX.GetType().Name)
            {
                case "TextEdit":
                    break;
                case "DateEdit":
                    break;
                default:
                    break;
            }
			return bX;
		}
		public static void SetEditMode(Control ctlX, bool bAllowEdit)
		{
            if (IsContainerControl(ctlX))
            {
                foreach (Control c in ctlX.Controls)
                    SetEditMode(c, bAllowEdit);
            }
            else
            {
                if (IsEditableControl(ctlX))
                {
                    ctlX.Enabled = bAllowEdit;
                }
            }
		}
        public static void SetEditModeOfDataGrids(Control ctlX, bool bAllowEdit)
        {
            String type = ctlX.GetType().Name;
            switch (type)
            {
                case "DataGrid":
                case "SDDataGrid":
                    DataGrid gX = ctlX as DataGrid;
                    gX.ReadOnly = !bAllowEdit;
                    if (bAllowEdit)
                        gX.TableStyles[0].BackColor = Color.White;
                    else gX.TableStyles[0].BackColor = SystemColors.ControlLight;
                    gX.TableStyles[0].AlternatingBackColor = gX.TableStyles[0].BackColor;
                    break;
                default:
                    break;
            }
        }
        public static bool IsEditableControl(Control ctlX)
        {
            switch (ctlX.GetType().Name)
            {
                case "TextEdit":
                case "DateEdit":
                case "DateTimePicker":
                case "TextBox":
                case "RadioButton":
                case "ListBox":
                case "CheckedListBox":
                case "ComboBox":
                case "SDDateTimePicker":
                case "SDTextBox":
                case "SDCheckBox":
                case "SDComboBox":
                case "SDCombiBox":
                    return true;
                default: break;
            }
            return false;
        }

		public static bool IsContainerControl(Control ctlX)
		{
            if (ctlX.Controls.Count == 0)
                return false;
            switch(ctlX.GetType().Name)
            {
                case "SDCombiBox":
                case "DateEdit":
                    return false;
                default:
                    return true;
            }
		}
        public static bool IsModified(Control ctlX)
        {
        bool b = false;
            if (IsContainerControl(ctlX))
            {
                foreach (Control c in ctlX.Controls)
                {
                    b = IsModified(c);
                    if (b)
                        break;
                }
            }
            else
            {
                switch (ctlX.GetType().Name)
                {
                    case "TextEdit":
                        break;
                    case "CheckEdit":
                        break;
                    case "DateEdit":
                        break;
                    default: break;
                }
                b = false;
            }
            return b;
        }
        public static ParamString AcceptParamStringFromForm(Form frmX,
            ParamString Param)
        {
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
        public static ParamString AcceptParamStringFromForm(
            DevExpress.XtraEditors.XtraForm frmX, ParamString Param)
        {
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
        private static void AcceptParamStringFromControl(Control ctlX, ParamString Param)
        {
            if (IsContainerControl(ctlX))
            {
                foreach (Control c in ctlX.Controls)
                {
                    AcceptParamStringFromControl(c, Param);
                }
            }
            else
            {
                switch (ctlX.GetType().Name)
                {
                    default:
                        break;
                }
            }
        }
        public static DataRow AcceptDataRowFromForm(Form frmX, DataRow dr)
        {
            try
            {
                foreach (Control ctlX in frmX.Controls)
                    AcceptDataRowFromControl(ctlX, dr);
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.Controls.Localizer.Active =
                            new SDLocalizer();
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message.ToString());
            }
            return dr;
        }
        private static void AcceptDataRowFromControl(Control ctlX,
            DataRow dr)
        {
            if (IsContainerControl(ctlX))
            {
                foreach (Control c in ctlX.Controls)
                {
                    AcceptDataRowFromControl(c, dr);
                }
            }
            else
            {
                switch (ctlX.GetType().Name)
                {
                    default:
                        break;
                }
            }
        }
        public static void DisplayParamStringAtForm(Form frmX,
            ParamString Param)
        {
            try
            {
                foreach (Control ctlX in frmX.Controls)
                    DisplayParamStringAtControl(ctlX, Param);
            }
            catch
            {
            }
        }
        public static void DisplayParamStringAtControl(Control ctlX,
            ParamString Param)
        {
            if (IsContainerControl(ctlX))
            {
                foreach (Control c in ctlX.Controls)
                {
                    DisplayParamStringAtControl(c, Param);
                }
            }
            else
            {
                switch (ctlX.GetType().Name)
                {
                    default:
                        break;
                }
            }
        }
        public static void DisplayDataRowAtForm(Form frmX,
            DataRow dr)
        {
            try
            {
                foreach (Control ctlX in frmX.Controls)
                    DisplayDataRowAtControl(ctlX, dr);
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.Controls.Localizer.Active =
                            new SDLocalizer();
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message.ToString());
            }
        }
        public static void DisplayAtComboBox(ComboBox cmbX, string text)
        {
            if (cmbX.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                ComboLocate(cmbX, text);
                return;
            }
            cmbX.Text = text;
         }
        public static void DisplayDataRowAtControl(Control ctlX,
            DataRow dr)
        {
            if (IsContainerControl(ctlX))
            {
                foreach (Control c in ctlX.Controls)
                {
                    DisplayDataRowAtControl(c, dr);
                }
            }
            else
            {
                switch (ctlX.GetType().Name)
                {
                    default:
                        break;
                }
            }
        }
        public static void ComboLocate(ComboBox cmbX, object val)
        {
            try
            {
                cmbX.SelectedIndex = -1;
                for (int i = 0; i < cmbX.Items.Count; i++)
                {
                    cmbX.SelectedIndex = i;
                    if (cmbX.SelectedValue.ToString() ==
                        DataHandler.CString(val))
                        return;
                }
                cmbX.SelectedIndex = -1;
            }
            catch
            {
            }
        }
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
        public static void ListBoxLocate(ListBoxControl lstX, object val)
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
        public static void ControlClear(Control ctlX)
        {
            if (IsContainerControl(ctlX))
            {
                foreach (Control c in ctlX.Controls)
                {
                    ControlClear(c);
                }
            }
            else
            {
                switch (ctlX.GetType().Name)
                {
                    case "SDCombiBox":
                    case "SDComboBox":
                    case "SDTextBox":
                        ctlX.Text = "";
                        break;
                    case "DateEdit":
                        (ctlX as DateEdit).DateTime = DateTime.Now;
                        break;
                    case "CheckEdit":
                        (ctlX as CheckEdit).Checked = false;
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
