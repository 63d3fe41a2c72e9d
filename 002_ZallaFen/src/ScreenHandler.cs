/*
 * Static helpers that handle WinForms and DevExpress controls by their runtime type name. Most
 * methods walk a control tree recursively: IsContainerControl decides whether to go into a
 * control's children or to treat the control as a leaf, and each leaf is then handled by a switch
 * on its exact type name. Data moves both ways through these walks. DisplayDataRowAtControl and
 * DisplayParamStringAtControl fill input controls from a DataRow or ParamString and reset their
 * modified flags, while AcceptDataRowFromControl and AcceptParamStringFromControl copy values back
 * under each control's DataField. Other walks set fonts, edit mode, empty or repaint controls and
 * check input. Further helpers find, raise and place open forms, save window positions to an ini
 * handler, give buttons and menu items images by name, search lists through an input box and scale
 * forms to the display DPI.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;

namespace ZallaFen
{
  /// <summary>
  /// Helper functions for forms and their controls.
  /// </summary>
  public partial class ScreenHandler
  {
    /// <summary>
    /// Window message number that sets the cue banner (grey placeholder text) of a native edit
    /// control; SetPlaceHolder sends it.
    /// </summary>
    private const int EM_SETCUEBANNER = 0x1501;

    /// <summary>
    /// Imports SendMessage with the string lParam marshalled as a pointer to a UTF-16 string, so
    /// the placeholder text reaches the control without manual buffer handling; the int result is
    /// not used by the caller.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
    private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);


    #region Combo boxes

    /// <summary>
    /// Returns the selected value of a combo box as string
    /// </summary>
    public static string AcceptFromComboBox(SDComboBox cmbX)
    {
      // A value is looked up in this order: the bound SelectedValue, then the text of the selected
      // list item, then the free EditValue when nothing is selected. Every miss ends in an empty
      // string, never null. Example: an unbound combo with items A, B, C and index 1 selected
      // returns "B"; with index -1 and typed text "X" it returns "X".
      if (cmbX.SelectedIndex >= 0)
      {
        if (cmbX.SelectedValue != null)
        {
          return cmbX.SelectedValue.ToString();
        }
        // Unbound combos have no SelectedValue, so the item at the selected index supplies the
        // text; for an SDComboBoxItem that is whatever its ToString returns.
        if (cmbX.Properties.Items.Count > 0)
        {
          return cmbX.Properties.Items[cmbX.SelectedIndex].ToString();
        }
        return "";
      }
      // With no selection, a value that was typed in or set directly as EditValue is still
      // returned, so combos that take free input can pass values that are not in their list.
      if (cmbX.EditValue != null)
      {
        return cmbX.EditValue.ToString();
      }
      return "";
    }


    /// <summary>
    /// Selects the entry of a combo box that matches the given value
    /// </summary>
    public static void ComboLocate(SDComboBox cmbX, object val)
    {
      try
      {
        // The selection is cleared first, so a value that matches nothing leaves the combo empty
        // instead of on its previous entry.
        cmbX.SelectedIndex = -1;
        // Items are tried in order and the first match wins, so when two items hold the same value
        // the lower index is selected.
        for (int i = 0; i < cmbX.Properties.Items.Count; i++)
        {
          // The test is on the exact runtime type name, so a class derived from SDComboBoxItem
          // under another name goes through the else branch below.
          if (cmbX.Properties.Items[i].GetType().Name == "SDComboBoxItem")
          {
            SDComboBoxItem item = (SDComboBoxItem)cmbX.Properties.Items[i];
            // An SDComboBoxItem matches when the string of val equals the string of the item's
            // Value or equals its Field. A null val or a null item Value throws here, and the
            // empty catch ends the search.
            if (val.ToString() == item.Value.ToString() || val.ToString() == item.Field)
            {
              cmbX.SelectedIndex = i;
              return;
            }
          }
          else
          {
            // For other items the index is selected first, because SelectedValue only reports the
            // value of the current selection; the combo therefore passes through each earlier item
            // before the match is reached.
            cmbX.SelectedIndex = i;
            // Both sides are converted by DataHandler.CString before the comparison, so the match
            // is on the converted text and not on object identity.
            if (DataHandler.CString(cmbX.SelectedValue) == DataHandler.CString(val))
            {
              return;
            }
          }
        }
        // Reached only when no item matched; it clears the index that the loop left on the last
        // item tried.
        cmbX.SelectedIndex = -1;
      }
      catch
      {
      }
    }


    /// <summary>
    /// Translates the column captions of all combi boxes
    /// </summary>
    public static void TranslateSDCombiBox(Control ctlX, ResourceManager Dictionary)
    {
      // The walk uses IsContainerControl to go down the tree. SDCombiBox counts as a leaf there,
      // so it reaches the branch below and its inner controls are not visited. Each recursive call
      // has its own try, so a failure in one combi box only stops the remaining columns of that
      // box.
      try
      {
        if (IsContainerControl(ctlX))
        {
          foreach (Control child in ctlX.Controls)
          {
            TranslateSDCombiBox(child, Dictionary);
          }
        }
        else if (ctlX.GetType().Name == "SDCombiBox")
        {
          SDCombiBox combiBox = (SDCombiBox)ctlX;
          for (int i = 0; i < combiBox.Columns.Count; i++)
          {
            // Column captions are looked up by field name. A few field names are upper-cased first
            // and the upper-case form becomes the resource key: "Zip" becomes "ZIP" and
            // "CellPhone" becomes "CELLPHONE".
            string fieldName = combiBox.Columns[i].FieldName;
            string caption = "";
            // string.Compare with ignoreCase false is an exact, case-sensitive test, so "zip"
            // stays as it is.
            if (string.Compare(fieldName, "Zip", false) == 0)
            {
              fieldName = fieldName.ToUpper();
            }
            if (fieldName == "Cellphone" || fieldName == "CellPhone")
            {
              fieldName = fieldName.ToUpper();
            }
            if (fieldName == "true" || fieldName == "True")
            {
              fieldName = fieldName.ToUpper();
            }
            if (fieldName == "false" || fieldName == "False")
            {
              fieldName = fieldName.ToUpper();
            }
            // Without a ResourceManager the caption stays empty and falls back to the field name
            // below.
            if (Dictionary != null)
            {
              caption = Dictionary.GetString(fieldName);
            }
            // ResourceManager.GetString returns null for an unknown key. Null or empty leaves the
            // field name, possibly upper-cased, as the caption: a column "True" with no entry is
            // captioned "TRUE".
            if (string.IsNullOrEmpty(caption))
            {
              caption = fieldName;
            }
            combiBox.Columns[i].Caption = caption;
          }
        }
      }
      catch
      {
      }
    }

    #endregion


    #region Forms

    /// <summary>
    /// Appends the release number to the form caption
    /// </summary>
    public static void AddReleaseToFormText(Form frmX)
    {
      try
      {
        Version version = Assembly.GetExecutingAssembly().GetName().Version;
        // The text is appended, not replaced: calling this twice on the same form shows the number
        // twice.
        frmX.Text = frmX.Text + " " + version.Major.ToString() + "." + version.Minor.ToString() + "." + version.Build.ToString();
      }
      catch
      {
      }
    }


    /// <summary>
    /// Places a form over another form
    /// </summary>
    public static void AdjustToForm(Form frmBack, Form frmFront)
    {
      try
      {
        // Manual start position is needed so that the coordinates set below are kept when the form
        // is shown; with the other start positions WinForms works out its own location.
        frmFront.StartPosition = FormStartPosition.Manual;
        frmFront.Left = frmBack.Left;
        // The front form starts 40 pixels below the back form's top edge. Its height is the back
        // form's height minus those 40 pixels.
        frmFront.Top = frmBack.Top + 40;
        frmFront.Height = frmBack.Height - 40;
        frmFront.Width = frmBack.Width;
      }
      catch
      {
      }
    }


    /// <summary>
    /// Checks whether a form with the same name and tag is open
    /// </summary>
    public static bool IsFormOpen(XtraForm frmX)
    {
      // Forms match on Name and on the CString form of Tag, so two instances of one form class can
      // be told apart by their tags. Any exception during the loop gives false.
      bool isOpen = false;
      try
      {
        foreach (Form openForm in Application.OpenForms)
        {
          if (openForm.Name == frmX.Name && DataHandler.CString(openForm.Tag) == DataHandler.CString(frmX.Tag))
          {
            isOpen = true;
            break;
          }
        }
      }
      catch
      {
      }
      return isOpen;
    }


    /// <summary>
    /// Checks whether a form with the given name (and tag) is open
    /// </summary>
    public static bool IsFormOpen(string sFormName, string sFormTag = "")
    {
      bool isOpen = false;
      try
      {
        foreach (Form openForm in Application.OpenForms)
        {
          // An empty tag argument means a match by name only; a non-empty tag must equal the
          // form's Tag as converted by DataHandler.CString.
          if (string.IsNullOrEmpty(sFormTag))
          {
            if (openForm.Name == sFormName)
            {
              isOpen = true;
              break;
            }
          }
          else if (openForm.Name == sFormName && DataHandler.CString(openForm.Tag) == sFormTag)
          {
            isOpen = true;
            break;
          }
        }
      }
      catch
      {
      }
      return isOpen;
    }


    /// <summary>
    /// Returns the open form with the given name (and tag)
    /// </summary>
    public static XtraForm GetOpenForm(string sFormName, string sFormTag = "")
    {
      XtraForm found = null;
      // Unlike IsFormOpen there is no try here: if the matching open form is not an XtraForm, the
      // cast throws InvalidCastException to the caller. The first match in Application.OpenForms
      // order is returned, or null.
      foreach (Form openForm in Application.OpenForms)
      {
        if (string.IsNullOrEmpty(sFormTag))
        {
          if (openForm.Name == sFormName)
          {
            found = (XtraForm)openForm;
            break;
          }
        }
        else if (openForm.Name == sFormName && DataHandler.CString(openForm.Tag) == sFormTag)
        {
          found = (XtraForm)openForm;
          break;
        }
      }
      return found;
    }


    /// <summary>
    /// Returns the open form with the same name and tag
    /// </summary>
    public static XtraForm GetOpenForm(XtraForm frmY)
    {
      XtraForm found = null;
      // Same match as IsFormOpen(XtraForm), but the open instance itself is returned, or null; the
      // cast can throw as in the overload above.
      foreach (Form openForm in Application.OpenForms)
      {
        if (openForm.Name == frmY.Name && DataHandler.CString(openForm.Tag) == DataHandler.CString(frmY.Tag))
        {
          found = (XtraForm)openForm;
          break;
        }
      }
      return found;
    }


    /// <summary>
    /// Brings the form (or its open instance) to the front
    /// </summary>
    public static void BringOpenFormToFront(XtraForm frmX)
    {
      // When no open instance with the same name and tag exists, the passed form itself is raised,
      // which also makes it visible if it was hidden or never shown.
      XtraForm openForm = GetOpenForm(frmX);
      if (openForm == null)
      {
        BringOpenFormToFrontInternal(frmX);
        return;
      }
      BringOpenFormToFrontInternal(openForm);
    }


    /// <summary>
    /// Brings the open form with the given name to the front
    /// </summary>
    public static void BringOpenFormToFront(string sFormName)
    {
      // A null tag selects the name-only match in the overload below, while IsFormOpen and
      // GetOpenForm use an empty string for that.
      BringOpenFormToFront(sFormName, null);
    }


    /// <summary>
    /// Brings the open form with the given name and tag to the front
    /// </summary>
    public static void BringOpenFormToFront(string sFormName, object tag)
    {
      try
      {
        XtraForm found = null;
        foreach (Form openForm in Application.OpenForms)
        {
          // The loop stops at the first matching open form. A failed cast or any other exception
          // is swallowed and no form is raised.
          if (tag == null)
          {
            if (openForm.Name == sFormName)
            {
              found = (XtraForm)openForm;
            }
          }
          else if (openForm.Name == sFormName && DataHandler.CString(openForm.Tag) == DataHandler.CString(tag))
          {
            found = (XtraForm)openForm;
          }
          if (found != null)
          {
            BringOpenFormToFrontInternal(found);
            break;
          }
        }
      }
      catch
      {
      }
    }


    /// <summary>
    /// Raises a form in several steps, each taken only if the form's state still needs it. A null
    /// or disposed form is ignored and every failure is swallowed.
    /// </summary>
    private static void BringOpenFormToFrontInternal(XtraForm frmA)
    {
      try
      {
        if (frmA == null || frmA.IsDisposed)
        {
          return;
        }
        // Visibility and window state are set first, because a hidden or minimized window cannot
        // become the active foreground window.
        if (!frmA.Visible)
        {
          frmA.Visible = true;
        }
        if (frmA.WindowState == FormWindowState.Minimized)
        {
          frmA.WindowState = FormWindowState.Normal;
        }
        // The Alt key press is simulated before any activation attempt. The RoutinesWin32 wrapper
        // then activates the window by its handle unless the window is already topmost.
        RoutinesWin32.Window.SimulateAltKeyPress();
        RoutinesWin32.Window window = new RoutinesWin32.Window(frmA.Handle);
        if (!window.IsTopMostWindow)
        {
          window.Activate();
        }
        // Only if the window is still not in the foreground are the managed Activate and
        // BringToFront used, as the last step.
        if (!RoutinesWin32.Window.IsForegroundWindow(frmA.Handle))
        {
          frmA.Activate();
          frmA.BringToFront();
        }
      }
      catch (Exception)
      {
      }
    }


    /// <summary>
    /// Restores the saved size and position of a form
    /// </summary>
    public static void RestoreFormMeasures(XtraForm frmX, IniFileHandler clsIniHandler, IniFileHandler clsScreenHandler, string UserShortcut)
    {
      try
      {
        // Taskbar and opacity settings are applied to every form, whether or not position saving
        // is on. Opacity is read as a double, default 1, which is fully opaque.
        frmX.ShowInTaskbar = DataHandler.CBoolean(clsIniHandler.GetValue("ShowFormsInTaskbar", true));
        frmX.Opacity = DataHandler.CDouble(clsIniHandler.GetValue("ShowFormsTransparancy", 1));
        // The key joins the form name and the user shortcut as
        // "<FormName>_Position_<UserShortcut>", so each user keeps separate positions per form.
        // SetIniFormValues writes the same key.
        string position = clsScreenHandler.GetValue(frmX.Name + "_Position_" + UserShortcut, "").ToString();
        // An empty entry, or position saving switched off, centres the form on the screen instead.
        if (!string.IsNullOrEmpty(position) && DataHandler.CBoolean(clsIniHandler.GetValue("SaveWindowPositions", true)))
        {
          // Three formats are read: "Maximized" (single screen), "Maximized_<screen index>", and
          // "top:left:width:height". These are the formats SetIniFormValues writes.
          if (position == "Maximized")
          {
            frmX.WindowState = FormWindowState.Maximized;
          }
          else if (position.StartsWith("Maximized"))
          {
            // The part after the underscore indexes Screen.AllScreens, and the form is moved to
            // that screen's working area before it is maximized there. If that screen no longer
            // exists, the indexer throws and the catch leaves the form unmaximized.
            int screenIndex = DataHandler.CInt(position.Split('_')[1]);
            frmX.Location = Screen.AllScreens[screenIndex].WorkingArea.Location;
            frmX.WindowState = FormWindowState.Maximized;
          }
          else
          {
            // Manual start position keeps the restored coordinates from being replaced when the
            // form is shown.
            frmX.StartPosition = FormStartPosition.Manual;
            // The fields are top, left, width and height in that order: "120:40:800:600" puts the
            // top edge at 120 and the left edge at 40, with a size of 800 by 600. A field that
            // CInt turns into zero or less keeps the form's current value. Fewer than four fields
            // throw, and the catch skips the rest.
            string[] measures = position.Split(':');
            if (DataHandler.CInt(measures[0]) > 0)
            {
              frmX.Top = DataHandler.CInt(measures[0]);
            }
            if (DataHandler.CInt(measures[1]) > 0)
            {
              frmX.Left = DataHandler.CInt(measures[1]);
            }
            if (DataHandler.CInt(measures[2]) > 0)
            {
              frmX.Width = DataHandler.CInt(measures[2]);
            }
            if (DataHandler.CInt(measures[3]) > 0)
            {
              frmX.Height = DataHandler.CInt(measures[3]);
            }
          }
        }
        else
        {
          // With no saved position, or with saving switched off, the form opens centred.
          frmX.StartPosition = FormStartPosition.CenterScreen;
        }
      }
      catch
      {
      }
    }


    /// <summary>
    /// Saves size and position of a form
    /// </summary>
    public static void SetIniFormValues(XtraForm frmX, IniFileHandler clsIniHandler, IniFileHandler clsScreenHandler, string UserShortcut)
    {
      try
      {
        // Nothing is saved for a minimized form, so the last normal or maximized position stays in
        // the ini file.
        if (DataHandler.CBoolean(clsIniHandler.GetValue("SaveWindowPositions", true)) && frmX.WindowState != FormWindowState.Minimized)
        {
          if (frmX.WindowState == FormWindowState.Maximized)
          {
            // With one screen the plain "Maximized" marker is enough. With several screens the
            // index from FormIsOnScreen is appended, e.g. "Maximized_1" for the second entry of
            // Screen.AllScreens.
            if (ScreensCount() == 1)
            {
              clsScreenHandler.SetValue(frmX.Name + "_Position_" + UserShortcut, "Maximized");
            }
            else
            {
              clsScreenHandler.SetValue(frmX.Name + "_Position_" + UserShortcut, "Maximized_" + FormIsOnScreen(frmX).ToString());
            }
          }
          else
          {
            // The normal state stores "top:left:width:height" in the order RestoreFormMeasures
            // reads it back.
            clsScreenHandler.SetValue(frmX.Name + "_Position_" + UserShortcut, frmX.Top.ToString() + ":" + frmX.Left.ToString() + ":" + frmX.Width.ToString() + ":" + frmX.Height.ToString());
          }
        }
      }
      catch
      {
      }
    }


    /// <summary>
    /// Shows a placeholder text in an empty text field
    /// </summary>
    public static void SetPlaceHolder(Control ctlX, string PlaceHolder)
    {
      // wParam 0 lets the cue text disappear while the control has focus. Reading Handle creates
      // the window handle if it does not exist yet, so the message has a window to go to.
      SendMessage(ctlX.Handle, EM_SETCUEBANNER, 0, PlaceHolder);
    }

    #endregion


    #region Fonts

    /// <summary>
    /// Assigns the font to the control
    /// </summary>
    public static void AssignFontToControl(Control ctlX, string FontName)
    {
      // Defaults to the non-recursive form: for a container only its own caption or tab fonts
      // change, not those of its children.
      AssignFontToControl(ctlX, FontName, false);
    }


    /// <summary>
    /// Assigns the font to the control and, if wanted, to its children
    /// </summary>
    public static void AssignFontToControl(Control ctlX, string FontName, bool recursive)
    {
      try
      {
        // Containers only get their caption or tab header fonts here; their children are handled
        // one by one, and only when recursive is set.
        if (IsContainerControl(ctlX))
        {
          // Types are matched by exact runtime type name, so subclasses under other names are not
          // recognised here and keep their fonts.
          switch (ctlX.GetType().Name)
          {
            case "GroupControl":
              GroupControl groupControl = ctlX as GroupControl;
              // FontHelper.GetFontFromFont builds the new font from the current one and the
              // requested name. UseFont is set so the appearance font takes precedence over the
              // skin default.
              groupControl.AppearanceCaption.Font = FontHelper.GetFontFromFont(groupControl.AppearanceCaption.Font, FontName);
              groupControl.AppearanceCaption.Options.UseFont = true;
              break;
            case "XtraTabControl":
              DevExpress.XtraTab.XtraTabControl tabControl = ctlX as DevExpress.XtraTab.XtraTabControl;
              // The tab font is derived from the control's Font, and the page headers reuse that
              // same Font instance.
              tabControl.Appearance.Font = FontHelper.GetFontFromFont(tabControl.Font, FontName);
              tabControl.Appearance.Options.UseFont = true;
              tabControl.AppearancePage.Header.Font = tabControl.Appearance.Font;
              tabControl.AppearancePage.Header.Options.UseFont = true;
              break;
          }
          // Children are visited only when recursive is true. Each child call has its own try, so
          // one failing child does not stop its siblings.
          if (recursive)
          {
            foreach (Control child in ctlX.Controls)
            {
              AssignFontToControl(child, FontName, recursive);
            }
          }
        }
        else
        {
          // For leaves the Font is replaced. DevExpress editors also get the new font in the
          // matching appearance objects and, where present, their SuperTip. Types not listed keep
          // their fonts.
          switch (ctlX.GetType().Name)
          {
            case "Label":
              (ctlX as Label).Font = FontHelper.GetFontFromFont((ctlX as Label).Font, FontName);
              break;
            case "LinkLabel":
              (ctlX as LinkLabel).Font = FontHelper.GetFontFromFont((ctlX as LinkLabel).Font, FontName);
              break;
            case "LabelControl":
              (ctlX as LabelControl).Font = FontHelper.GetFontFromFont((ctlX as LabelControl).Font, FontName);
              // SuperTipHelper.AssignFont receives the font name rather than the control's new
              // Font, so the tooltip font is derived on its own.
              SuperTipHelper.AssignFont((ctlX as LabelControl).SuperTip, FontName);
              break;
            case "RadioButton":
              (ctlX as RadioButton).Font = FontHelper.GetFontFromFont((ctlX as RadioButton).Font, FontName);
              break;
            case "SDDoubleListBox":
              (ctlX as SDDoubleListBox).SetFont(FontHelper.GetFontFromFont((ctlX as SDDoubleListBox).Font, FontName));
              break;
            case "RichTextBox":
              (ctlX as RichTextBox).Font = FontHelper.GetFontFromFont((ctlX as RichTextBox).Font, FontName);
              break;
            case "TimeEdit":
              TimeEdit timeEdit = ctlX as TimeEdit;
              timeEdit.Font = FontHelper.GetFontFromFont(timeEdit.Font, FontName);
              // TimeEdit has separate appearances for the normal, disabled, focused and read-only
              // states. All four get the new Font, so a change of state does not change the face.
              timeEdit.Properties.Appearance.Font = timeEdit.Font;
              timeEdit.Properties.AppearanceDisabled.Font = timeEdit.Font;
              timeEdit.Properties.AppearanceFocused.Font = timeEdit.Font;
              timeEdit.Properties.AppearanceReadOnly.Font = timeEdit.Font;
              SuperTipHelper.AssignFont(timeEdit.SuperTip, FontName);
              break;
            case "CheckBox":
              (ctlX as CheckBox).Font = FontHelper.GetFontFromFont((ctlX as CheckBox).Font, FontName);
              break;
            case "SDCheckBox":
              (ctlX as SDCheckBox).Font = FontHelper.GetFontFromFont((ctlX as SDCheckBox).Font, FontName);
              SuperTipHelper.AssignFont((ctlX as SDCheckBox).SuperTip, FontName);
              break;
            case "CheckEdit":
              (ctlX as CheckEdit).Font = FontHelper.GetFontFromFont((ctlX as CheckEdit).Font, FontName);
              SuperTipHelper.AssignFont((ctlX as CheckEdit).SuperTip, FontName);
              break;
            case "RadioGroup":
              RadioGroup radioGroup = ctlX as RadioGroup;
              radioGroup.Font = FontHelper.GetFontFromFont(radioGroup.Font, FontName);
              radioGroup.Properties.Appearance.Font = radioGroup.Font;
              SuperTipHelper.AssignFont(radioGroup.SuperTip, FontName);
              break;
            // SDTreeList shares this branch through the TreeList cast; rows, header panel and
            // group footers all use the tree's new Font.
            case "SDTreeList":
            case "TreeList":
              DevExpress.XtraTreeList.TreeList treeList = ctlX as DevExpress.XtraTreeList.TreeList;
              treeList.Font = FontHelper.GetFontFromFont(treeList.Font, FontName);
              treeList.Appearance.Row.Font = treeList.Font;
              treeList.Appearance.HeaderPanel.Font = treeList.Font;
              treeList.Appearance.GroupFooter.Font = treeList.Font;
              break;
            case "SDListBox":
              SDListBox listBox = ctlX as SDListBox;
              listBox.Font = FontHelper.GetFontFromFont(listBox.Font, FontName);
              listBox.Appearance.Font = listBox.Font;
              SuperTipHelper.AssignFont(listBox.SuperTip, FontName);
              break;
            case "SimpleButton":
              (ctlX as SimpleButton).Font = FontHelper.GetFontFromFont((ctlX as SimpleButton).Font, FontName);
              SuperTipHelper.AssignFont((ctlX as SimpleButton).SuperTip, FontName);
              break;
            case "DropDownButton":
              DropDownButton dropDownButton = ctlX as DropDownButton;
              dropDownButton.Font = FontHelper.GetFontFromFont(dropDownButton.Font, FontName);
              SuperTipHelper.AssignFont(dropDownButton.SuperTip, FontName);
              // A PopupMenu attached as drop-down gets the button's font for menu and menu bar. If
              // the menu belongs to a BarManager, all of that manager's items get the font too,
              // through AssignFontToBar.
              if (dropDownButton.DropDownControl != null && dropDownButton.DropDownControl.GetType().Name == "PopupMenu")
              {
                DevExpress.XtraBars.PopupMenu popupMenu = dropDownButton.DropDownControl as DevExpress.XtraBars.PopupMenu;
                popupMenu.MenuAppearance.Menu.Font = dropDownButton.Font;
                popupMenu.MenuAppearance.Menu.Options.UseFont = true;
                popupMenu.MenuAppearance.MenuBar.Font = dropDownButton.Font;
                popupMenu.MenuAppearance.MenuBar.Options.UseFont = true;
                if (popupMenu.Manager != null)
                {
                  AssignFontToBar(popupMenu.Manager, dropDownButton.Font);
                }
              }
              break;
            case "DateEdit":
            case "SDDateTimePicker":
              // Both type names are handled through DateEdit. The drop-down header reuses the
              // calendar drop-down font computed on the line before.
              DateEdit dateEdit = ctlX as DateEdit;
              dateEdit.Font = FontHelper.GetFontFromFont(dateEdit.Font, FontName);
              dateEdit.Properties.AppearanceDropDown.Font = FontHelper.GetFontFromFont(dateEdit.Properties.AppearanceDropDown.Font, FontName);
              dateEdit.Properties.AppearanceDropDownHeader.Font = dateEdit.Properties.AppearanceDropDown.Font;
              SuperTipHelper.AssignFont(dateEdit.SuperTip, FontName);
              break;
            case "SDTextBox":
              (ctlX as SDTextBox).Font = FontHelper.GetFontFromFont((ctlX as SDTextBox).Font, FontName);
              SuperTipHelper.AssignFont((ctlX as SDTextBox).SuperTip, FontName);
              break;
            case "TextBox":
              (ctlX as TextBox).Font = FontHelper.GetFontFromFont((ctlX as TextBox).Font, FontName);
              break;
            case "SDCalcEdit":
              SDCalcEdit calcEdit = ctlX as SDCalcEdit;
              calcEdit.Font = FontHelper.GetFontFromFont(calcEdit.Font, FontName);
              calcEdit.Properties.AppearanceDropDown.Font = FontHelper.GetFontFromFont(calcEdit.Properties.AppearanceDropDown.Font, FontName);
              SuperTipHelper.AssignFont(calcEdit.SuperTip, FontName);
              break;
            case "SDMultiLineTextBox":
              (ctlX as SDMultiLineTextBox).Font = FontHelper.GetFontFromFont((ctlX as SDMultiLineTextBox).Font, FontName);
              SuperTipHelper.AssignFont((ctlX as SDMultiLineTextBox).SuperTip, FontName);
              break;
            case "SDComboBox":
              SDComboBox comboBox = ctlX as SDComboBox;
              comboBox.Font = FontHelper.GetFontFromFont(comboBox.Font, FontName);
              comboBox.Properties.AppearanceDropDown.Font = FontHelper.GetFontFromFont(comboBox.Properties.AppearanceDropDown.Font, FontName);
              SuperTipHelper.AssignFont(comboBox.SuperTip, FontName);
              break;
            case "SDCheckedComboBox":
              SDCheckedComboBox checkedComboBox = ctlX as SDCheckedComboBox;
              checkedComboBox.Font = FontHelper.GetFontFromFont(checkedComboBox.Font, FontName);
              checkedComboBox.Properties.AppearanceDropDown.Font = FontHelper.GetFontFromFont(checkedComboBox.Properties.AppearanceDropDown.Font, FontName);
              SuperTipHelper.AssignFont(checkedComboBox.SuperTip, FontName);
              break;
            // SDSelect receives only the name and applies the font to its own parts.
            case "SDSelect":
              (ctlX as SDSelect).SetFont(FontName);
              break;
            case "SDCombiBox":
              SDCombiBox combiBox = ctlX as SDCombiBox;
              // A combi box is a look-up editor plus a text box. The text box font is derived from
              // the look-up font updated just above, so both show the same face.
              combiBox.LookUpEdit.Font = FontHelper.GetFontFromFont(combiBox.LookUpEdit.Font, FontName);
              combiBox.LookUpEdit.Properties.AppearanceDropDown.Font = FontHelper.GetFontFromFont(combiBox.LookUpEdit.Properties.AppearanceDropDown.Font, FontName);
              combiBox.LookUpEdit.Properties.AppearanceDropDownHeader.Font = FontHelper.GetFontFromFont(combiBox.LookUpEdit.Properties.AppearanceDropDownHeader.Font, FontName);
              combiBox.TextBox.Font = FontHelper.GetFontFromFont(combiBox.LookUpEdit.Font, FontName);
              break;
            case "CheckedListBoxControl":
            case "SDCheckedListBoxControl":
              CheckedListBoxControl checkedListBox = ctlX as CheckedListBoxControl;
              // Checked list boxes carry the font in Appearance rather than in Font, with UseFont
              // set so that it takes effect.
              checkedListBox.Appearance.Font = FontHelper.GetFontFromFont(checkedListBox.Appearance.Font, FontName);
              checkedListBox.Appearance.Options.UseFont = true;
              SuperTipHelper.AssignFont(checkedListBox.SuperTip, FontName);
              break;
            case "PropertyGridControl":
              DevExpress.XtraVerticalGrid.PropertyGridControl propertyGrid = ctlX as DevExpress.XtraVerticalGrid.PropertyGridControl;
              propertyGrid.Font = FontHelper.GetFontFromFont(propertyGrid.Font, FontName);
              // Every appearance object of the property grid is rebuilt from its own current font,
              // not from the grid's Font.
              foreach (DevExpress.Utils.AppearanceObject appearance in propertyGrid.Appearance)
              {
                appearance.Font = FontHelper.GetFontFromFont(appearance.Font, FontName);
              }
              break;
          }
        }
      }
      catch
      {
      }
    }

    #endregion


    #region Setup

    /// <summary>
    /// Sets up the control with the settings of the ini file
    /// </summary>
    public static void SetupControl(Control ctlX, IniFileHandler clsIniFileHandler, ImageList ImageList16, ImageList ImageList32)
    {
      // Passes false for accessibility; the overload below reads the ini values.
      SetupControl(ctlX, clsIniFileHandler, ImageList16, ImageList32, false);
    }


    /// <summary>
    /// Sets up the control with the settings of the ini file
    /// </summary>
    public static void SetupControl(Control ctlX, IniFileHandler clsIniFileHandler, ImageList ImageList16, ImageList ImageList32, bool mbUseAccessibility)
    {
      // Reads two currency symbols (empty by default) and the black-disabled-font switch (false by
      // default) from the ini handler. It hands them, with an empty string, both image lists and
      // the accessibility flag, to the eight-argument SetupControl overload.
      SetupControl(ctlX, clsIniFileHandler.GetValue("CurrencySymbol1", "").ToString(), clsIniFileHandler.GetValue("CurrencySymbol2", "").ToString(),
                   DataHandler.CBoolean(clsIniFileHandler.GetValue("UseBlackColorAsDefaultDisabledFont", false)), "", ImageList16, ImageList32, mbUseAccessibility);
    }

    #endregion


    #region Control state

    /// <summary>
    /// Clears the input controls
    /// </summary>
    public static void ControlClear(Control ctlX)
    {
      // Leaves are cleared by exact type name; other leaf types, such as labels and buttons, are
      // untouched. Modified flags are not reset here; ClearModifiedFlag does that.
      if (IsContainerControl(ctlX))
      {
        foreach (Control child in ctlX.Controls)
        {
          ControlClear(child);
        }
        return;
      }

      switch (ctlX.GetType().Name)
      {
        case "SDComboBox":
        case "SDCombiBox":
        case "SDTextBox":
        case "SDCalcEdit":
        case "SDMultiLineTextBox":
          ctlX.Text = "";
          break;
        case "SDCheckBox":
          (ctlX as SDCheckBox).Checked = false;
          break;
        case "SDDateTimePicker":
          SDDateTimePicker dateTimePicker = ctlX as SDDateTimePicker;
          // A picker that does not allow null cannot be empty, so it gets the current date and
          // time. DefaultBoolean.True and DefaultBoolean.Default both take the null branch.
          if (dateTimePicker.Properties.AllowNullInput == DevExpress.Utils.DefaultBoolean.False)
          {
            dateTimePicker.DateTime = DateTime.Now;
          }
          else
          {
            dateTimePicker.EditValue = null;
          }
          break;
        case "DateEdit":
          DateEdit dateEdit = ctlX as DateEdit;
          if (dateEdit.Properties.AllowNullInput == DevExpress.Utils.DefaultBoolean.False)
          {
            dateEdit.DateTime = DateTime.Now;
          }
          else
          {
            dateEdit.EditValue = null;
          }
          break;
        case "SDTrackBar":
          (ctlX as SDTrackBar).TrackBar.EditValue = 0;
          break;
      }
    }


    /// <summary>
    /// Refreshes the input controls
    /// </summary>
    public static void ControlRefresh(Control ctlX)
    {
      // Repaints the input controls of a tree. The track bar is a composite, so its inner track
      // bar and its label are refreshed one by one.
      if (IsContainerControl(ctlX))
      {
        foreach (Control child in ctlX.Controls)
        {
          ControlRefresh(child);
        }
        return;
      }

      switch (ctlX.GetType().Name)
      {
        case "SDComboBox":
        case "SDCombiBox":
        case "SDTextBox":
        case "SDMultiLineTextBox":
        case "SDCalcEdit":
        case "SDCheckBox":
        case "SDDateTimePicker":
        case "DateEdit":
          ctlX.Refresh();
          break;
        case "SDTrackBar":
          SDTrackBar trackBar = ctlX as SDTrackBar;
          trackBar.TrackBar.Refresh();
          trackBar.Label.Refresh();
          break;
      }
    }


    /// <summary>
    /// Searches a control by name
    /// </summary>
    public static void SearchControl(Control container, string ctlName, ref Control ctlFound)
    {
      // Depth-first search that reports its result through the ref parameter. A call that starts
      // with ctlFound already set returns at once, which stops further descent once a nested call
      // has found the control. Only leaves are compared by name, so a panel or other container
      // with that name is never returned.
      try
      {
        if (ctlFound == null)
        {
          foreach (Control child in container.Controls)
          {
            if (IsContainerControl(child))
            {
              SearchControl(child, ctlName, ref ctlFound);
            }
            else if (child.Name == ctlName)
            {
              ctlFound = child;
              return;
            }
          }
        }
      }
      catch (Exception)
      {
      }
    }


    /// <summary>
    /// Returns the text of the label belonging to the control, otherwise its data field or name
    /// </summary>
    public static string GetControlDescription(Control ctlX)
    {
      // The control name is the fallback when neither a label nor a DataField is found, or when
      // anything throws.
      string description = ctlX.Name;
      try
      {
        string labelName;
        // The label name is "lbl" plus the control name after a three-letter prefix, or after a
        // four-letter one for "ptxt" and "pcmb": "txtCity" and "ptxtCity" both look for "lblCity".
        // A name shorter than the prefix makes Substring throw, and the name is returned.
        if (ctlX.Name.StartsWith("ptxt") || ctlX.Name.StartsWith("pcmb"))
        {
          labelName = "lbl" + ctlX.Name.Substring(4);
        }
        else
        {
          labelName = "lbl" + ctlX.Name.Substring(3);
        }

        Control label = null;
        // The search starts at the top-level form, so a label in another panel or tab page is
        // found. A control not yet placed on a form has no TopLevelControl, and the search then
        // finds nothing.
        SearchControl(ctlX.TopLevelControl, labelName, ref label);
        if (label != null)
        {
          return label.Text;
        }

        // Without a label, combo boxes and text boxes report their DataField; every other type
        // keeps its Name.
        switch (ctlX.GetType().Name)
        {
          case "SDComboBox":
            return (ctlX as SDComboBox).DataField;
          case "SDTextBox":
            description = (ctlX as SDTextBox).DataField;
            break;
        }
      }
      catch (Exception)
      {
      }
      return description;
    }


    /// <summary>
    /// Checks whether the control is an input control
    /// </summary>
    public static bool IsEditableControl(Control ctlX)
    {
      // A fixed list of exact type names counts as input controls. Anything else, including types
      // derived from these under another name, is not editable for FindFirstControl, IsEditable,
      // SetEditMode and ClearModifiedFlag.
      switch (ctlX.GetType().Name)
      {
        case "SDComboBox":
        case "SDCombiBox":
        case "SDCheckBox":
        case "SDTextBox":
        case "SDCalcEdit":
        case "SDDateTimePicker":
        case "ComboBox":
        case "ComboBoxEdit":
        case "CheckedListBox":
        case "CheckedListBoxControl":
        case "SDCheckedListBoxControl":
        case "ListBox":
        case "SDListBox":
        case "SDTreeList":
        case "RadioButton":
        case "TextBox":
        case "TimeEdit":
        case "CheckEdit":
        case "DateTimePicker":
        case "DateEdit":
        case "SDTrackBar":
        case "TextEdit":
        case "RadioGroup":
        case "SDMultiLineTextBox":
          return true;
        default:
          return false;
      }
    }


    /// <summary>
    /// Checks whether the control holds further controls
    /// </summary>
    public static bool IsContainerControl(Control ctlX)
    {
      // Decides for every recursive walk in this class whether to go into Controls or to handle
      // the control as a leaf.
      bool isContainer = true;
      switch (ctlX.GetType().Name)
      {
        // These composite editors are always leaves, even though several of them host child
        // controls. The walks therefore handle each editor as one input and never reach its inner
        // controls.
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
          isContainer = false;
          break;
        // A BarDockControl is always gone into, even when it has no children.
        case "BarDockControl":
          isContainer = true;
          break;
        default:
          // Any other type is a container only while it has children. An empty Panel is handled as
          // a leaf, and since no type case matches it, the walks skip it.
          if (ctlX.Controls.Count == 0)
          {
            isContainer = false;
          }
          break;
      }
      return isContainer;
    }


    /// <summary>
    /// Checks whether an input control was modified
    /// </summary>
    public static bool IsModified(Control ctlX)
    {
      // Stops at the first modified descendant, so the result is true as soon as any SD input
      // control reports a change; other control types never count as modified.
      bool modified = false;
      if (IsContainerControl(ctlX))
      {
        foreach (Control child in ctlX.Controls)
        {
          modified = IsModified(child);
          if (modified)
          {
            break;
          }
        }
      }
      else
      {
        switch (ctlX.GetType().Name)
        {
          case "SDCheckBox":
            modified = (ctlX as SDCheckBox).IsModified;
            break;
          case "SDCombiBox":
            modified = (ctlX as SDCombiBox).Modified;
            break;
          case "SDComboBox":
            modified = (ctlX as SDComboBox).IsModified;
            break;
          case "SDTextBox":
            modified = (ctlX as SDTextBox).IsModified;
            break;
          case "SDCalcEdit":
            modified = (ctlX as SDCalcEdit).IsModified;
            break;
          case "SDMultiLineTextBox":
            modified = (ctlX as SDMultiLineTextBox).IsModified;
            break;
          case "SDDateTimePicker":
            modified = (ctlX as SDDateTimePicker).Modified;
            break;
          default:
            modified = false;
            break;
        }
      }
      return modified;
    }


    /// <summary>
    /// Returns the descendant with the smallest positive TabIndex that can be typed into and has
    /// TabStop set, or null. TabIndex values are compared across different parents. Example: two
    /// children with TabIndex 3 and 1, plus a panel holding one with TabIndex 2, give the child
    /// with 1. On a tie the control visited first stays.
    /// </summary>
    private static Control FindFirstControl(Control ctlX)
    {
      Control firstControl = null;
      Control candidate = null;
      int tabIndex = 0;

      if (IsContainerControl(ctlX))
      {
        foreach (Control child in ctlX.Controls)
        {
          candidate = FindFirstControl(child);
          // Candidates with TabIndex 0 are ignored. Containers themselves are never returned; only
          // the leaf found inside them competes.
          if (candidate != null && candidate.TabIndex > 0)
          {
            if (firstControl == null)
            {
              firstControl = candidate;
            }
            else if (firstControl.TabIndex > candidate.TabIndex)
            {
              firstControl = candidate;
            }
          }
        }
      }
      else
      {
        // A leaf qualifies only if IsEditable confirms it is enabled and not read only, and its
        // type-specific TabStop is true.
        if (IsEditableControl(ctlX) && IsEditable(ctlX))
        {
          bool tabStop = false;
          switch (ctlX.GetType().Name)
          {
            case "SDCheckBox":
              tabStop = (ctlX as SDCheckBox).TabStop;
              break;
            case "SDCombiBox":
              tabStop = (ctlX as SDCombiBox).TabStop;
              break;
            case "SDComboBox":
              tabStop = (ctlX as SDComboBox).TabStop;
              break;
            case "SDTextBox":
              tabStop = (ctlX as SDTextBox).TabStop;
              break;
            case "SDCalcEdit":
              tabStop = (ctlX as SDCalcEdit).TabStop;
              break;
            case "SDMultiLineTextBox":
              tabStop = (ctlX as SDMultiLineTextBox).TabStop;
              break;
            case "SDDateTimePicker":
              tabStop = (ctlX as SDDateTimePicker).TabStop;
              break;
          }
          if (tabStop)
          {
            tabIndex = ctlX.TabIndex;
          }
        }
        // tabIndex stays 0 for a leaf that does not qualify, so such a leaf is not returned.
        if (tabIndex > 0)
        {
          firstControl = ctlX;
        }
      }
      return firstControl;
    }


    /// <summary>
    /// Shows the value of the control as currency
    /// </summary>
    public static void SetCurrencyDisplayFormat(Control ctlX)
    {
      // C2 is the .NET standard currency format with two decimals, using the current culture's
      // symbol and separators. Only the display format changes; the edit value and edit format
      // stay as they are. Other types are ignored.
      string format = "C2";
      if (ctlX == null)
      {
        return;
      }

      switch (ctlX.GetType().Name)
      {
        case "SDCalcEdit":
          SDCalcEdit sdCalcEdit = ctlX as SDCalcEdit;
          sdCalcEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
          sdCalcEdit.Properties.DisplayFormat.FormatString = format;
          break;
        case "CalcEdit":
          CalcEdit calcEdit = ctlX as CalcEdit;
          calcEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
          calcEdit.Properties.DisplayFormat.FormatString = format;
          break;
        case "SDTextBox":
          SDTextBox textBox = ctlX as SDTextBox;
          textBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
          textBox.Properties.DisplayFormat.FormatString = format;
          break;
        case "SDMultiLineTextBox":
          SDMultiLineTextBox multiLineTextBox = ctlX as SDMultiLineTextBox;
          multiLineTextBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
          multiLineTextBox.Properties.DisplayFormat.FormatString = format;
          break;
      }
    }


    /// <summary>
    /// Enables or disables editing in the controls
    /// </summary>
    public static void SetEditMode(Control ctlX, bool bAllowEdit)
    {
      // Uses the disabling mode: editable leaves become disabled and read only when bAllowEdit is
      // false.
      if (ctlX != null)
      {
        SetEditModeDisabling(ctlX, bAllowEdit);
      }
    }


    /// <summary>
    /// Enables or disables editing in the controls; with bUseCopyInDisabled the controls stay enabled and read only
    /// </summary>
    public static void SetEditMode(Control ctlX, bool bAllowEdit, bool bUseCopyInDisabled)
    {
      // bUseCopyInDisabled keeps the controls enabled, so their text can still be selected and
      // copied while they are read only.
      if (ctlX == null)
      {
        return;
      }
      if (bUseCopyInDisabled)
      {
        SetEditModeCopyInDisabled(ctlX, bAllowEdit);
        return;
      }
      SetEditModeDisabling(ctlX, bAllowEdit);
    }


    /// <summary>
    /// Walks the tree and switches editable leaves; leaves that are not input controls, such as
    /// labels and buttons, are not touched.
    /// </summary>
    private static void SetEditModeDisabling(Control ctlX, bool bAllowEdit)
    {
      if (ctlX == null)
      {
        return;
      }

      if (IsContainerControl(ctlX))
      {
        foreach (Control child in ctlX.Controls)
        {
          // Children are routed through the public SetEditMode, which goes back into SetEditModeDisabling,
          // so the non-copy mode is always used for nested controls.
          SetEditMode(child, bAllowEdit);
        }
      }
      else if (IsEditableControl(ctlX))
      {
        // Editing starts with the stored values: what was typed before (say, before the last save) is no change now.
        if (bAllowEdit) ClearModifiedFlag(ctlX);
        switch (ctlX.GetType().Name)
        {
          // In this mode a control is both read only and disabled when editing is not allowed, so
          // its text cannot be selected or copied. SetEditModeCopyInDisabled keeps controls enabled for that.
          case "SDCombiBox":
            (ctlX as SDCombiBox).ReadOnly = !bAllowEdit;
            (ctlX as SDCombiBox).Enabled = bAllowEdit;
            return;
          case "SDComboBox":
            (ctlX as SDComboBox).ReadOnly = !bAllowEdit;
            ctlX.Enabled = bAllowEdit;
            return;
          // Text boxes also leave the tab order when locked, so Tab skips read-only fields.
          case "SDTextBox":
            (ctlX as SDTextBox).Properties.ReadOnly = !bAllowEdit;
            ctlX.Enabled = bAllowEdit;
            (ctlX as SDTextBox).TabStop = bAllowEdit;
            return;
          case "TextBox":
            (ctlX as TextBox).ReadOnly = !bAllowEdit;
            ctlX.Enabled = bAllowEdit;
            ctlX.TabStop = bAllowEdit;
            return;
          case "SDMultiLineTextBox":
            (ctlX as SDMultiLineTextBox).Properties.ReadOnly = !bAllowEdit;
            ctlX.Enabled = bAllowEdit;
            (ctlX as SDMultiLineTextBox).TabStop = bAllowEdit;
            return;
          case "SDCalcEdit":
            (ctlX as SDCalcEdit).Properties.ReadOnly = !bAllowEdit;
            ctlX.Enabled = bAllowEdit;
            return;
          case "SDDateTimePicker":
            ctlX.Enabled = bAllowEdit;
            (ctlX as SDDateTimePicker).Properties.ReadOnly = !bAllowEdit;
            return;
          case "DateEdit":
            ctlX.Enabled = bAllowEdit;
            (ctlX as DateEdit).Properties.ReadOnly = !bAllowEdit;
            return;
          case "TimeEdit":
            ctlX.Enabled = bAllowEdit;
            (ctlX as TimeEdit).Properties.ReadOnly = !bAllowEdit;
            return;
          case "TextEdit":
            ctlX.Enabled = bAllowEdit;
            (ctlX as TextEdit).Properties.ReadOnly = !bAllowEdit;
            return;
          case "ComboBoxEdit":
            ctlX.Enabled = bAllowEdit;
            (ctlX as ComboBoxEdit).Properties.ReadOnly = !bAllowEdit;
            return;
          case "RadioGroup":
            ctlX.Enabled = bAllowEdit;
            (ctlX as RadioGroup).Properties.ReadOnly = !bAllowEdit;
            return;
        }
        // Editable types without their own case, such as SDCheckBox, CheckEdit, SDTrackBar or
        // ListBox, are only enabled or disabled.
        ctlX.Enabled = bAllowEdit;
      }
    }


    /// <summary>
    /// Selects the whole text of a text control
    /// </summary>
    public static void SelectEntireText(Control ctlX)
    {
      // Empty text needs no selection. SDTextBox and SDMultiLineTextBox are handled through
      // TextEdit, the WinForms TextBox separately, and other types are ignored.
      if (string.IsNullOrEmpty(ctlX.Text))
      {
        return;
      }

      switch (ctlX.GetType().Name)
      {
        case "SDTextBox":
        case "TextEdit":
        case "SDMultiLineTextBox":
          (ctlX as TextEdit).SelectionStart = 0;
          (ctlX as TextEdit).SelectionLength = ctlX.Text.Length;
          break;
        case "TextBox":
          (ctlX as TextBox).SelectionStart = 0;
          (ctlX as TextBox).SelectionLength = ctlX.Text.Length;
          break;
      }
    }


    /// <summary>
    /// Removes the text selection of a text control
    /// </summary>
    public static void UnSelectText(Control ctlX)
    {
      if (string.IsNullOrEmpty(ctlX.Text))
      {
        return;
      }

      // The selection becomes a caret at position 0, for the same types as SelectEntireText.
      switch (ctlX.GetType().Name)
      {
        case "SDTextBox":
        case "TextEdit":
        case "SDMultiLineTextBox":
          (ctlX as TextEdit).SelectionStart = 0;
          (ctlX as TextEdit).SelectionLength = 0;
          break;
        case "TextBox":
          (ctlX as TextBox).SelectionStart = 0;
          (ctlX as TextBox).SelectionLength = 0;
          break;
      }
    }


    /// <summary>
    /// Copy mode: the walk stays in this method for nested controls and only toggles ReadOnly, so
    /// controls stay enabled and their text stays selectable.
    /// </summary>
    private static void SetEditModeCopyInDisabled(Control ctlX, bool bAllowEdit)
    {
      if (IsContainerControl(ctlX))
      {
        foreach (Control child in ctlX.Controls)
        {
          SetEditModeCopyInDisabled(child, bAllowEdit);
        }
      }
      else if (IsEditableControl(ctlX))
      {
        // Modified flags are cleared when editing starts, as in the disabling mode.
        if (bAllowEdit) ClearModifiedFlag(ctlX);
        switch (ctlX.GetType().Name)
        {
          case "SDCombiBox":
            (ctlX as SDCombiBox).ReadOnly = !bAllowEdit;
            return;
          case "SDComboBox":
            (ctlX as SDComboBox).ReadOnly = !bAllowEdit;
            return;
          case "SDCalcEdit":
            (ctlX as SDCalcEdit).Properties.ReadOnly = !bAllowEdit;
            return;
          // Read-only text boxes are also taken out of the tab order.
          case "SDTextBox":
            (ctlX as SDTextBox).Properties.ReadOnly = !bAllowEdit;
            (ctlX as SDTextBox).TabStop = bAllowEdit;
            return;
          case "TextBox":
            (ctlX as TextBox).ReadOnly = !bAllowEdit;
            ctlX.TabStop = bAllowEdit;
            return;
          case "SDMultiLineTextBox":
            (ctlX as SDMultiLineTextBox).Properties.ReadOnly = !bAllowEdit;
            (ctlX as SDMultiLineTextBox).TabStop = bAllowEdit;
            return;
          case "SDDateTimePicker":
            (ctlX as SDDateTimePicker).Properties.ReadOnly = !bAllowEdit;
            return;
          case "DateEdit":
            (ctlX as DateEdit).Properties.ReadOnly = !bAllowEdit;
            return;
          case "TimeEdit":
            (ctlX as TimeEdit).Properties.ReadOnly = !bAllowEdit;
            return;
          case "ComboBoxEdit":
            (ctlX as ComboBoxEdit).Properties.ReadOnly = !bAllowEdit;
            return;
          case "TextEdit":
            (ctlX as TextEdit).Properties.ReadOnly = !bAllowEdit;
            return;
          case "RadioGroup":
            (ctlX as RadioGroup).Properties.ReadOnly = !bAllowEdit;
            return;
        }
        // Editable types with no ReadOnly case here, such as SDCheckBox, CheckEdit, SDTrackBar or
        // list boxes, are disabled as in the other mode.
        ctlX.Enabled = bAllowEdit;
      }
    }


    /// <summary>
    /// Checks the input of the controls against their data type
    /// </summary>
    public static void CheckInput(Control ctlX)
    {
      // Walks the tree and runs DataHandler.CheckValue on each SD input control whose TypeCode is
      // not 0; TypeCode 0 skips the check. The method returns nothing; it passes the ShowMessage
      // handling mode and the control's DataField to CheckValue.
      if (IsContainerControl(ctlX))
      {
        foreach (Control child in ctlX.Controls)
        {
          CheckInput(child);
        }
        return;
      }

      switch (ctlX.GetType().Name)
      {
        case "SDComboBox":
          SDComboBox comboBox = ctlX as SDComboBox;
          if (comboBox.TypeCode != 0)
          {
            // For combo boxes the bound SelectedValue is checked, not the shown text; the other
            // types check Text.
            DataHandler.CheckValue(comboBox.SelectedValue, DataHandler.CInt2SDType(comboBox.TypeCode), "", "", ExHandler.enuExHandling.ShowMessage, comboBox.DataField);
          }
          break;
        case "SDTextBox":
          SDTextBox textBox = ctlX as SDTextBox;
          if (textBox.TypeCode != 0)
          {
            DataHandler.CheckValue(ctlX.Text, DataHandler.CInt2SDType(textBox.TypeCode), "", "", ExHandler.enuExHandling.ShowMessage, textBox.DataField);
          }
          break;
        case "SDCalcEdit":
          SDCalcEdit calcEdit = ctlX as SDCalcEdit;
          if (calcEdit.TypeCode != 0)
          {
            DataHandler.CheckValue(calcEdit.Text, DataHandler.CInt2SDType(calcEdit.TypeCode), "", "", ExHandler.enuExHandling.ShowMessage, calcEdit.DataField);
          }
          break;
        case "SDMultiLineTextBox":
          SDMultiLineTextBox multiLineTextBox = ctlX as SDMultiLineTextBox;
          if (multiLineTextBox.TypeCode != 0)
          {
            DataHandler.CheckValue(ctlX.Text, DataHandler.CInt2SDType(multiLineTextBox.TypeCode), "", "", ExHandler.enuExHandling.ShowMessage, multiLineTextBox.DataField);
          }
          break;
      }
    }


    /// <summary>
    /// Resets the modified flag of the input controls
    /// </summary>
    public static void ClearModifiedFlag(Control ctlX)
    {
      // Resets the modified flags that IsModified reads; types without such a flag are skipped.
      // SetEditMode calls it when editing is allowed.
      if (IsContainerControl(ctlX))
      {
        foreach (Control child in ctlX.Controls)
        {
          ClearModifiedFlag(child);
        }
      }
      else if (IsEditableControl(ctlX))
      {
        switch (ctlX.GetType().Name)
        {
          case "SDCheckBox":
            (ctlX as SDCheckBox).IsModified = false;
            break;
          case "SDCombiBox":
            (ctlX as SDCombiBox).Modified = false;
            break;
          case "SDComboBox":
            (ctlX as SDComboBox).IsModified = false;
            break;
          case "SDTextBox":
            (ctlX as SDTextBox).IsModified = false;
            break;
          case "SDCalcEdit":
            (ctlX as SDCalcEdit).IsModified = false;
            break;
          case "SDMultiLineTextBox":
            (ctlX as SDMultiLineTextBox).IsModified = false;
            break;
          case "SDDateTimePicker":
            (ctlX as SDDateTimePicker).Modified = false;
            break;
        }
      }
    }


    /// <summary>
    /// Checks whether the control can be edited at the moment
    /// </summary>
    public static bool IsEditable(Control ctlX)
    {
      // A control counts as editable only if it is in the IsEditableControl list, is enabled, and
      // is one of the types below that has ReadOnly, with ReadOnly false. Every other type returns
      // false, even when enabled.
      if (!IsEditableControl(ctlX) || !ctlX.Enabled)
      {
        return false;
      }

      bool editable = false;
      switch (ctlX.GetType().Name)
      {
        case "SDCombiBox":
          editable = !(ctlX as SDCombiBox).ReadOnly;
          break;
        case "SDComboBox":
          editable = !(ctlX as SDComboBox).ReadOnly;
          break;
        case "SDTextBox":
          editable = !(ctlX as SDTextBox).Properties.ReadOnly;
          break;
        case "TextBox":
          editable = !(ctlX as TextBox).ReadOnly;
          break;
        case "SDCalcEdit":
          editable = !(ctlX as SDCalcEdit).Properties.ReadOnly;
          break;
        case "SDMultiLineTextBox":
          editable = !(ctlX as SDMultiLineTextBox).Properties.ReadOnly;
          break;
      }
      return editable;
    }

    #endregion


    #region Lists

    /// <summary>
    /// Enables or disables a checked list box
    /// </summary>
    public static void SetEditModeCheckedListBox(CheckedListBoxControl ctlX, bool bAllowEdit)
    {
      // The back colour follows the state: white when editable, ControlLight when not.
      ctlX.Enabled = bAllowEdit;
      if (bAllowEdit)
      {
        ctlX.BackColor = Color.White;
      }
      else
      {
        ctlX.BackColor = SystemColors.ControlLight;
      }
      if (ctlX is SDCheckedListBoxControl)
      {
        // SD lists also recolour their items.
        SetForeColors(ctlX as SDCheckedListBoxControl, bAllowEdit);
      }
    }


    /// <summary>
    /// Sets the fore colors of the list items
    /// </summary>
    public static void SetForeColors(SDCheckedListBoxControl ctlX, bool bAllowEdit)
    {
      // Items with a non-empty Tag are always dark blue, whatever the edit state. Items without a
      // Tag are grey when not editable and black otherwise. Items that are not
      // SDCheckedListBoxItem keep their colour.
      for (int i = 0; i < ctlX.Items.Count; i++)
      {
        if (ctlX.Items[i] is SDCheckedListBoxItem)
        {
          SDCheckedListBoxItem item = ctlX.Items[i] as SDCheckedListBoxItem;
          Color foreColor = Color.Black;
          if (DataHandler.CString(item.Tag) != "")
          {
            foreColor = Color.DarkBlue;
          }
          else if (!bAllowEdit)
          {
            foreColor = Color.Gray;
          }
          item.ForeColor = foreColor;
        }
      }
    }


    /// <summary>
    /// Asks for a search phrase and selects the next matching entry
    /// </summary>
    public static void SearchList(CheckedListBoxControl ctlX, string sDefault = "")
    {
      // Wrapper that discards the found index and the phrase.
      int indexFound = -1;
      string usedPhrase = "";
      SearchList(ctlX, out indexFound, out usedPhrase, sDefault);
    }


    /// <summary>
    /// Asks for a search phrase and selects the next matching entry
    /// </summary>
    public static void SearchList(CheckedListBoxControl ctlX, out int IndexFound, out string UsedPhrase, string sDefault = "")
    {
      IndexFound = -1;
      UsedPhrase = "";
      if (ctlX == null)
      {
        return;
      }

      // Cancelling the input box leaves IndexFound at -1 and UsedPhrase empty, and changes
      // nothing.
      InputBoxResult result = frmInputBox.Show("Suchbegriff:", "Liste durchsuchen...", sDefault, null);
      if (result.OK)
      {
        UsedPhrase = result.Text;
        // The search starts after the current selection. With 5 items and index 2 selected it
        // begins at 3; with index 4, the last, it begins at 4 itself; with no selection (-1) it
        // begins at 0.
        int startIndex = ctlX.SelectedIndex;
        if (ctlX.ItemCount > startIndex + 1)
        {
          startIndex++;
        }
        // FindItem looks for the item starting at startIndex. string.Contains is ordinal and
        // case-sensitive, so "abc" does not match "ABC", and an empty phrase matches the start
        // item.
        int foundIndex = ctlX.FindItem(startIndex, true, new ListBoxFindItemDelegate(args => { args.IsFound = args.DisplayText.Contains(result.Text); }));
        if (foundIndex >= 0)
        {
          ctlX.SelectedIndex = foundIndex;
          IndexFound = foundIndex;
          return;
        }
        // With no hit from startIndex the search is repeated from index 0, so it wraps round to
        // the items before the selection.
        foundIndex = ctlX.FindItem(0, true, new ListBoxFindItemDelegate(args => { args.IsFound = args.DisplayText.Contains(result.Text); }));
        if (foundIndex >= 0)
        {
          ctlX.SelectedIndex = foundIndex;
          IndexFound = foundIndex;
        }
      }
    }


    /// <summary>
    /// Asks for a search phrase and selects the next matching entry
    /// </summary>
    public static void SearchList(SDCheckedListBoxControl ctlX, string sDefault = "")
    {
      int indexFound = -1;
      string usedPhrase = "";
      SearchList(ctlX, out indexFound, out usedPhrase, sDefault);
    }


    /// <summary>
    /// Asks for a search phrase and selects the next matching entry
    /// </summary>
    public static void SearchList(SDCheckedListBoxControl ctlX, out int IndexFound, out string UsedPhrase, string sDefault = "")
    {
      // The cast to CheckedListBoxControl is needed; without it, overload resolution would pick
      // this method again and it would call itself without end.
      SearchList((CheckedListBoxControl)ctlX, out IndexFound, out UsedPhrase, sDefault);
    }


    /// <summary>
    /// Selects the entry of a list box that matches the given value
    /// </summary>
    public static void ListBoxLocate(ListBoxControl lstX, object val)
    {
      try
      {
        // The selection is cleared so that a value that matches nothing leaves no item selected.
        lstX.SelectedIndex = -1;
        // With unbound Items, each index is selected in turn, because SelectedValue only reports
        // the current selection. A null SelectedValue throws, and the catch ends the search.
        if (lstX.Items.Count > 0)
        {
          for (int i = 0; i < lstX.Items.Count; i++)
          {
            lstX.SelectedIndex = i;
            if (lstX.SelectedValue.ToString() == DataHandler.CString(val))
            {
              return;
            }
          }
        }
        else
        {
          // With an empty Items collection the list is treated as data-bound. ItemCount and
          // GetItemValue read from the data source, and the selection only moves once a match is
          // found.
          for (int i = 0; i < lstX.ItemCount; i++)
          {
            if (DataHandler.CString(lstX.GetItemValue(i)) == DataHandler.CString(val))
            {
              lstX.SelectedIndex = i;
              return;
            }
          }
        }
        // No match: resets the index that the unbound loop left behind.
        lstX.SelectedIndex = -1;
      }
      catch
      {
      }
    }


    /// <summary>
    /// Searches in the focused list of a double list box
    /// </summary>
    public static void SearchList(SDDoubleListBox ctlX, out int IndexFound, out string UsedPhrase, string sDefault = "")
    {
      // The phrase goes to whichever of the two lists reports focus, with the first list as the
      // default.
      if (ctlX.ListBox2Focused)
      {
        SearchList(ctlX.ListBox2, out IndexFound, out UsedPhrase, sDefault);
        return;
      }
      SearchList(ctlX.ListBox1, out IndexFound, out UsedPhrase, sDefault);
    }


    /// <summary>
    /// Searches in the focused list of a double list box
    /// </summary>
    public static void SearchList(SDDoubleListBox ctlX, string sDefault = "")
    {
      int indexFound = -1;
      string usedPhrase = "";
      SearchList(ctlX, out indexFound, out usedPhrase, sDefault);
    }


    /// <summary>
    /// Asks for a search phrase and selects the next matching entry
    /// </summary>
    public static void SearchList(ListBoxControl ctlX, string sDefault = "")
    {
      int indexFound = -1;
      string usedPhrase = "";
      SearchList(ctlX, out indexFound, out usedPhrase, sDefault);
    }


    /// <summary>
    /// Asks for a search phrase and selects the next matching entry
    /// </summary>
    public static void SearchList(ListBoxControl ctlX, out int IndexFound, out string UsedPhrase, string sDefault = "")
    {
      IndexFound = -1;
      UsedPhrase = "";
      if (ctlX == null)
      {
        return;
      }

      InputBoxResult result = frmInputBox.Show("Suchbegriff:", "Liste durchsuchen...", sDefault, null);
      if (result.OK)
      {
        UsedPhrase = result.Text;
        int startIndex = ctlX.SelectedIndex;
        if (ctlX.ItemCount > startIndex + 1)
        {
          startIndex++;
        }
        int foundIndex = ctlX.FindItem(startIndex, true, new ListBoxFindItemDelegate(args => { args.IsFound = args.DisplayText.Contains(result.Text); }));
        if (foundIndex >= 0)
        {
          ctlX.SelectedIndex = foundIndex;
          IndexFound = foundIndex;
          return;
        }
        foundIndex = ctlX.FindItem(0, true, new ListBoxFindItemDelegate(args => { args.IsFound = args.DisplayText.Contains(result.Text); }));
        if (foundIndex >= 0)
        {
          ctlX.SelectedIndex = foundIndex;
          IndexFound = foundIndex;
        }
      }
    }


    /// <summary>
    /// Asks for a search phrase and selects the next matching entry
    /// </summary>
    public static void SearchList(SDListBox ctlX, string sDefault = "")
    {
      int indexFound = -1;
      string usedPhrase = "";
      SearchList(ctlX, out indexFound, out usedPhrase, sDefault);
    }


    /// <summary>
    /// Asks for a search phrase and selects the next matching entry
    /// </summary>
    public static void SearchList(SDListBox ctlX, out int IndexFound, out string UsedPhrase, string sDefault = "")
    {
      // The cast to ListBoxControl is needed; otherwise this overload would call itself.
      SearchList((ListBoxControl)ctlX, out IndexFound, out UsedPhrase, sDefault);
    }


    /// <summary>
    /// Asks for a search phrase and selects the first matching node
    /// </summary>
    public static void SearchList(SDTreeList ctlX, out string UsedPhrase, string sDefault = "")
    {
      UsedPhrase = "";
      if (ctlX == null)
      {
        return;
      }

      InputBoxResult result = frmInputBox.Show("Suchbegriff:", "Liste durchsuchen...", sDefault, null);
      if (result.OK)
      {
        UsedPhrase = result.Text;
        // FindNode returns the first node whose DisplayColumnFieldName value, as a string,
        // contains the phrase (case-sensitive). There is no start position as in the list
        // searches, so repeating the search finds the same node.
        DevExpress.XtraTreeList.Nodes.TreeListNode foundNode = ctlX.FindNode(new Predicate<DevExpress.XtraTreeList.Nodes.TreeListNode>(node =>
          DataHandler.CString(node[ctlX.DisplayColumnFieldName]).Contains(result.Text)));
        if (foundNode != null)
        {
          // The node is both selected and focused; with no match the current selection stays.
          ctlX.SelectedNode = foundNode;
          ctlX.SetFocusedNode(foundNode);
        }
      }
    }


    /// <summary>
    /// Asks for a search phrase and selects the first matching node
    /// </summary>
    public static void SearchList(SDTreeList ctlX, string sDefault = "")
    {
      string usedPhrase = "";
      SearchList(ctlX, out usedPhrase, sDefault);
    }


    /// <summary>
    /// Shows only the nodes whose display text contains the filter
    /// </summary>
    public static void FilterList(SDTreeList ctlX, string sFilter)
    {
      // Adds one condition of kind NotContains on the display column, with sFilter as its value.
      // Conditions add up across calls until ClearFilter removes them all.
      DevExpress.XtraTreeList.FilterCondition condition = new DevExpress.XtraTreeList.FilterCondition(DevExpress.XtraTreeList.FilterConditionEnum.NotContains);
      condition.Column = ctlX.Columns[ctlX.DisplayColumnFieldName];
      condition.Value1 = sFilter;
      ctlX.FilterConditions.Add(condition);
    }


    /// <summary>
    /// Removes all filters of the tree list
    /// </summary>
    public static void ClearFilter(SDTreeList ctlX)
    {
      ctlX.FilterConditions.Clear();
    }


    /// <summary>
    /// Focuses the first editable control of the selected tab page
    /// </summary>
    public static void SelectFirstControl(DevExpress.XtraTab.XtraTabControl ctlX)
    {
      try
      {
        // Picks the control with the smallest positive TabIndex on the selected page. A missing
        // page or control leaves the focus unchanged.
        Control firstControl = FindFirstControl(ctlX.SelectedTabPage);
        if (firstControl != null)
        {
          firstControl.Focus();
        }
      }
      catch
      {
      }
    }

    #endregion


    #region Date edits

    /// <summary>
    /// Sets up the formats of a date edit
    /// </summary>
    public static void SetupDateEdit(DateEdit datX, bool boVistaMode)
    {
      // There are two setups. Without vista mode, display format, edit format and mask all use
      // "dd.MM.yyyy": two-digit day and month and a four-digit year, separated by dots. With vista
      // mode they use "dd.MM.yyyy HH:mm", which adds a 24-hour time. The mask culture is taken
      // from the current thread.
      string format = "";
      if (!boVistaMode)
      {
        format = "dd.MM.yyyy";
        // BeginUpdate and EndUpdate batch the property changes, so the editor updates once at the
        // end.
        datX.Properties.BeginUpdate();
        datX.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        datX.Properties.DisplayFormat.FormatString = format;
        datX.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        datX.Properties.EditFormat.FormatString = format;
        datX.Properties.EditMask = format;
        datX.Properties.Mask.Culture = Thread.CurrentThread.CurrentCulture;
        datX.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
        datX.Properties.Mask.EditMask = format;
        datX.Properties.Mask.UseMaskAsDisplayFormat = true;
        datX.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
        datX.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
        datX.Properties.EndUpdate();
      }
      else
      {
        format = "dd.MM.yyyy HH:mm";
        datX.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        datX.Properties.DisplayFormat.FormatString = format;
        datX.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        datX.Properties.EditFormat.FormatString = format;
        datX.Properties.EditMask = format;
        datX.Properties.Mask.Culture = Thread.CurrentThread.CurrentCulture;
        datX.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
        // MaskType is first set to DateTime and then to DateTimeAdvancingCaret; the later value is
        // the one that stays.
        datX.Properties.Mask.ShowPlaceHolders = true;
        datX.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
        datX.Properties.Mask.EditMask = format;
        datX.Properties.Mask.UseMaskAsDisplayFormat = true;
        datX.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
        datX.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.True;
      }
      // These calendar options apply in both modes.
      datX.Properties.ShowWeekNumbers = true;
      datX.Properties.ShowToday = true;
      datX.Properties.ShowClear = true;
      datX.Properties.HighlightHolidays = true;
    }


    /// <summary>
    /// Resets a date edit to the date format
    /// </summary>
    public static void ClearDateEdit(DateEdit datX)
    {
      // Returns a date edit, for example one set up in vista mode, to date-only display and edit
      // formats. The formats are reset before being set, so no earlier settings stay. Unlike
      // SetupDateEdit, the mask is not used as the display format, and the vista flags are left as
      // they are.
      string format = "dd.MM.yyyy";
      datX.Properties.BeginUpdate();
      datX.Properties.DisplayFormat.Reset();
      datX.Properties.EditFormat.Reset();
      datX.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      datX.Properties.DisplayFormat.FormatString = format;
      datX.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      datX.Properties.EditFormat.FormatString = format;
      datX.Properties.Mask.BeginUpdate();
      datX.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
      datX.Properties.Mask.EditMask = format;
      datX.Properties.Mask.UseMaskAsDisplayFormat = false;
      datX.Properties.Mask.EndUpdate();
      datX.Properties.EndUpdate();
    }

    #endregion


    #region Menus, buttons and bars

    /// <summary>
    /// Assigns the font to all items of a context menu
    /// </summary>
    public static void AssignFontToContextMenuStrip(ContextMenuStrip mnuStrip, Font font)
    {
      // All items share the one Font instance passed in.
      try
      {
        for (int i = 0; i < mnuStrip.Items.Count; i++)
        {
          mnuStrip.Items[i].Font = font;
        }
      }
      catch (Exception ex)
      {
        // Errors go to ExHandlerFunctions in Ignore mode, under the class name.
        ExHandlerFunctions.HandleException(ex, "ScreenHandler", ExHandler.enuExHandling.Ignore);
      }
    }


    /// <summary>
    /// Assigns the font to all items of a context menu
    /// </summary>
    public static void AssignFontToContextMenuStrip(ContextMenuStrip mnuStrip, string fontName, float fontSize = -1f)
    {
      try
      {
        Font font = null;
        for (int i = 0; i < mnuStrip.Items.Count; i++)
        {
          if (font == null)
          {
            // The font is built once from the first item's font and reused for every item. A size
            // of -1 selects the two-argument GetFontFromFont; any other size is passed on. An
            // empty strip does nothing.
            font = fontSize == -1f
              ? FontHelper.GetFontFromFont(mnuStrip.Items[i].Font, fontName)
              : FontHelper.GetFontFromFont(mnuStrip.Items[i].Font, fontName, fontSize);
          }
          mnuStrip.Items[i].Font = font;
        }
      }
      catch (Exception ex)
      {
        ExHandlerFunctions.HandleException(ex, "ScreenHandler", ExHandler.enuExHandling.Ignore);
      }
    }


    /// <summary>
    /// Assigns images to the items of a context menu by their names
    /// </summary>
    public static void AssignImageToContextMenuStrip(ContextMenuStrip mnuStrip, ImageList ImageList16)
    {
      try
      {
        // Images are chosen by item name, and the first matching rule wins. Substring rules need
        // the fragment at position 2 or later (IndexOf > 1): "cmnuDoc_Save" has "_Save" at 7 and
        // matches, while a name that starts with "_Save" does not.
        for (int i = 0; i < mnuStrip.Items.Count; i++)
        {
          ToolStripItem item = mnuStrip.Items[i];
          string name = item.Name;

          if (name.IndexOf("_Save") > 1)
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 49);
          }
          else if (string.Compare(name, "mnuAttachment_Add", false) == 0)
          {
            // string.Compare with ignoreCase false is an exact, case-sensitive match of the whole
            // name.
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 23);
          }
          else if (name.IndexOf("_Remove") > 1 || name.IndexOf("_DeleteLine") > 1)
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 92);
          }
          else if (name == "cmnuDocEdit" || name.IndexOf("_Edit") > 1)
          {
            // The exact name "cmnuDocEdit" has no underscore, so it is listed beside the "_Edit"
            // rule and gets the same image.
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 22);
          }
          else if (name.IndexOf("Decrease") > 1)
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 66);
          }
          else if (name.IndexOf("Increase") > 1)
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 67);
          }
          else if (name.IndexOf("_Article") > 1)
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 94);
          }
          else if (name.IndexOf("_Assembly") > 1)
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 68);
          }
          else if (name.IndexOf("_Calculation") > 1)
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 7);
          }
          else if (name.IndexOf("_Object") > 1)
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 65);
          }
          else if (name.IndexOf("Character") > 1 || name.IndexOf("Charakter") > 1)
          {
            // Both spellings of the fragment are accepted.
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 87);
          }
          else if (name == "cmnuView_Change")
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 96);
          }
          else if (name.IndexOf("_Cut") > 1)
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 85);
          }
          else if (name.IndexOf("_Paste") > 1)
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 86);
          }
          else if (name.IndexOf("_Copy") > 1)
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 18);
          }
          else if (name == "Export")
          {
            // From here on, most rules compare whole names, not fragments.
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 25);
          }
          else if (name == "Print")
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 45);
          }
          else if (name == "SaveLayout")
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 35);
          }
          else if (name == "RestoreLayout")
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 30);
          }
          else if (name == "DeleteLayout")
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 56);
          }
          else if (name == "DMSFileAttachment")
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 128);
          }
          else if (name == "DMSFreeFile")
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 36);
          }
          else if (name == "DMSEditFile")
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 22);
          }
          else if (name == "RefreshTree")
          {
            item.Image = SDImages.ImageLoader.GetImageFromList(ImageList16, 46);
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure, including one from the image loader, is wrapped in ItemNotNotFoundException
        // naming this method and reported in Ignore mode; items after the failing one get no
        // image.
        ExHandlerFunctions.HandleException(new ItemNotNotFoundException("AssignImageToContextMenuStrip - GetImageFromList", ex), "ScreenHandler", ExHandler.enuExHandling.Ignore);
      }
    }


    /// <summary>
    /// Uses ImageList16 when either side of the button is 39 pixels or less, and ImageList32
    /// otherwise: a 40 by 40 button gets the ImageList32 image, an 80 by 30 one the ImageList16
    /// image.
    /// </summary>
    private static Image GetCorrectImage(SimpleButton button, int imageIndex, ImageList ImageList16, ImageList ImageList32)
    {
      Image image = null;
      if (button.Width <= 39 || button.Height <= 39)
      {
        image = SDImages.ImageLoader.GetImageFromList(ImageList16, imageIndex);
      }
      else
      {
        image = SDImages.ImageLoader.GetImageFromList(ImageList32, imageIndex);
      }
      return image;
    }


    /// <summary>
    /// Assigns an image to a button without text by its name
    /// </summary>
    public static void AssignImageToButton(SimpleButton btnX, ImageList ImageList16, ImageList ImageList32)
    {
      // Only buttons without text get an image. It is chosen by exact button name, and
      // GetCorrectImage picks the list from the button's size.
      try
      {
        if (!string.IsNullOrEmpty(btnX.Text))
        {
          return;
        }

        switch (btnX.Name)
        {
          case "btnNew1":
          case "btnNew2":
          case "btnNew3":
          case "btnNew4":
          case "btnNew":
          case "btnNewObject":
            btnX.Image = GetCorrectImage(btnX, 38, ImageList16, ImageList32);
            break;
          case "btnArticleDeeplink":
            btnX.Image = GetCorrectImage(btnX, 61, ImageList16, ImageList32);
            break;
          case "btnAssembly":
            btnX.Image = GetCorrectImage(btnX, 78, ImageList16, ImageList32);
            break;
          case "btnPrintDocs":
            btnX.Image = GetCorrectImage(btnX, 105, ImageList16, ImageList32);
            break;
          case "btnSDMap":
            btnX.Image = GetCorrectImage(btnX, 132, ImageList16, ImageList32);
            break;
          case "btnEdit1":
          case "btnEdit2":
          case "btnEdit3":
          case "btnEdit4":
          case "btnEdit":
            btnX.Image = GetCorrectImage(btnX, 22, ImageList16, ImageList32);
            break;
          case "btnDelete1":
          case "btnDelete2":
          case "btnDelete3":
          case "btnDelete4":
          case "btnDelete":
            btnX.Image = GetCorrectImage(btnX, 56, ImageList16, ImageList32);
            break;
          case "btnCopy":
          case "btnCopy1":
          case "btnCopy2":
          case "btnCopy3":
          case "btnCopy4":
            btnX.Image = GetCorrectImage(btnX, 18, ImageList16, ImageList32);
            break;
          case "btnCheck":
          case "btnCheck1":
          case "btnCheck2":
          case "btnOk":
            btnX.Image = GetCorrectImage(btnX, 40, ImageList16, ImageList32);
            break;
          case "btnOkAndNew":
            btnX.Image = GetCorrectImage(btnX, 105, ImageList16, ImageList32);
            break;
          case "btnAdd":
          case "btnAdd1":
            btnX.Image = GetCorrectImage(btnX, 101, ImageList16, ImageList32);
            break;
          case "btnCancel":
            btnX.Image = GetCorrectImage(btnX, 15, ImageList16, ImageList32);
            break;
          case "btnDocConvertTo":
            btnX.Image = GetCorrectImage(btnX, 107, ImageList16, ImageList32);
            break;
          case "btnContacts":
            btnX.Image = GetCorrectImage(btnX, 59, ImageList16, ImageList32);
            break;
          case "btnRefresh":
            btnX.Image = GetCorrectImage(btnX, 46, ImageList16, ImageList32);
            break;
          case "btnSearch":
          case "btnFind":
          case "btnFilter":
            btnX.Image = GetCorrectImage(btnX, 50, ImageList16, ImageList32);
            break;
          case "btnInfo":
            btnX.Image = GetCorrectImage(btnX, 31, ImageList16, ImageList32);
            break;
          case "btnNext":
            btnX.Image = GetCorrectImage(btnX, 27, ImageList16, ImageList32);
            break;
          case "btnPrevious":
            btnX.Image = GetCorrectImage(btnX, 3, ImageList16, ImageList32);
            break;
          case "btnPrint":
          case "btnPrint2":
          case "btnPrint3":
          case "btnFinishCashSale":
            btnX.Image = GetCorrectImage(btnX, 45, ImageList16, ImageList32);
            break;
          case "btnDocumentHistory":
            btnX.Image = GetCorrectImage(btnX, 28, ImageList16, ImageList32);
            break;
          case "btnStandardSupplier":
            btnX.Image = GetCorrectImage(btnX, 1, ImageList16, ImageList32);
            break;
          case "btnAnalyse":
            btnX.Image = GetCorrectImage(btnX, 14, ImageList16, ImageList32);
            break;
          case "btnArrowLeft":
            btnX.Image = GetCorrectImage(btnX, 66, ImageList16, ImageList32);
            break;
          case "btnArrowRight":
            btnX.Image = GetCorrectImage(btnX, 67, ImageList16, ImageList32);
            break;
          case "btnEuro":
            btnX.Image = GetCorrectImage(btnX, 16, ImageList16, ImageList32);
            break;
          case "btnAppointment":
          case "btnCalendar":
            btnX.Image = GetCorrectImage(btnX, 2, ImageList16, ImageList32);
            break;
          case "btnSend":
            btnX.Image = GetCorrectImage(btnX, 52, ImageList16, ImageList32);
            break;
          case "btnCollectDeliveryNotes":
            btnX.Image = GetCorrectImage(btnX, 105, ImageList16, ImageList32);
            break;
          case "btnPreview":
          case "btnShowDoc":
          case "btnShowDoc1":
          case "btnShowDoc2":
          case "btnShowDoc3":
            btnX.Image = GetCorrectImage(btnX, 76, ImageList16, ImageList32);
            break;
          case "btnPocketPC":
            btnX.Image = GetCorrectImage(btnX, 42, ImageList16, ImageList32);
            break;
          case "btnRecieve":
            btnX.Image = GetCorrectImage(btnX, 80, ImageList16, ImageList32);
            break;
          case "btnChangeSum":
            btnX.Image = GetCorrectImage(btnX, 7, ImageList16, ImageList32);
            break;
          case "btnCouldbe":
            btnX.Image = GetCorrectImage(btnX, 83, ImageList16, ImageList32);
            break;
          case "btnCharts":
            btnX.Image = GetCorrectImage(btnX, 29, ImageList16, ImageList32);
            break;
          case "btnToday":
            btnX.Image = GetCorrectImage(btnX, 8, ImageList16, ImageList32);
            break;
          case "btnWorkWeek":
            btnX.Image = GetCorrectImage(btnX, 11, ImageList16, ImageList32);
            break;
          case "btnWholeWeek":
            btnX.Image = GetCorrectImage(btnX, 10, ImageList16, ImageList32);
            break;
          case "btnScheduler":
            btnX.Image = GetCorrectImage(btnX, 32, ImageList16, ImageList32);
            break;
          case "btnMonth":
            btnX.Image = GetCorrectImage(btnX, 9, ImageList16, ImageList32);
            break;
          case "btnAddLine":
            btnX.Image = GetCorrectImage(btnX, 101, ImageList16, ImageList32);
            break;
          case "btnCreateDataSheet":
          case "btnCreateStatusSheet":
            btnX.Image = GetCorrectImage(btnX, 60, ImageList16, ImageList32);
            break;
          case "btnOpenFile":
            btnX.Image = GetCorrectImage(btnX, 41, ImageList16, ImageList32);
            break;
          case "btnNullAll":
            btnX.Image = GetCorrectImage(btnX, 103, ImageList16, ImageList32);
            break;
          case "btnCheckFile":
            btnX.Image = GetCorrectImage(btnX, 88, ImageList16, ImageList32);
            break;
          case "btnXMLExport":
            btnX.Image = GetCorrectImage(btnX, 25, ImageList16, ImageList32);
            break;
          case "btnXMLImport":
            btnX.Image = GetCorrectImage(btnX, 30, ImageList16, ImageList32);
            break;
          case "btnShowArticle":
            btnX.Image = GetCorrectImage(btnX, 64, ImageList16, ImageList32);
            break;
          case "btnShowAdress":
          case "btnShowAdressAlternate":
          case "btnShowAlternateAdress":
          case "btnShowAdressTransmitted":
            btnX.Image = GetCorrectImage(btnX, 17, ImageList16, ImageList32);
            break;
          case "btnShowSpecification":
            btnX.Image = GetCorrectImage(btnX, 116, ImageList16, ImageList32);
            break;
          case "btnDocumentOptions":
          case "btnOptions":
          case "btnRecurrenceDetails":
            btnX.Image = GetCorrectImage(btnX, 74, ImageList16, ImageList32);
            break;
          case "btnAdditionalFunctions":
            btnX.Image = GetCorrectImage(btnX, 73, ImageList16, ImageList32);
            break;
          case "btnGenerateServiceOrder":
            btnX.Image = GetCorrectImage(btnX, 33, ImageList16, ImageList32);
            break;
          case "btnSelectUnselect":
            btnX.Image = GetCorrectImage(btnX, 96, ImageList16, ImageList32);
            break;
          case "btnShowObject":
          case "btnObjectDetails":
            btnX.Image = GetCorrectImage(btnX, 65, ImageList16, ImageList32);
            break;
          case "btnExport":
            btnX.Image = GetCorrectImage(btnX, 94, ImageList16, ImageList32);
            break;
          case "btnScanner":
            btnX.Image = GetCorrectImage(btnX, 127, ImageList16, ImageList32);
            break;
          case "btnPivotGrid":
            btnX.Image = GetCorrectImage(btnX, 113, ImageList16, ImageList32);
            break;
          case "btnArticleList":
            btnX.Image = GetCorrectImage(btnX, 68, ImageList16, ImageList32);
            break;
          case "btnActivity":
            btnX.Image = GetCorrectImage(btnX, 115, ImageList16, ImageList32);
            break;
          case "btnGenerateAES":
            btnX.Image = GetCorrectImage(btnX, 34, ImageList16, ImageList32);
            break;
          case "btnGetCertificate":
            btnX.Image = GetCorrectImage(btnX, 75, ImageList16, ImageList32);
            break;
          case "btnLabelsPrint":
            btnX.Image = GetCorrectImage(btnX, 71, ImageList16, ImageList32);
            break;
          case "btnSHKConnect":
            btnX.Image = GetCorrectImage(btnX, 126, ImageList16, ImageList32);
            break;
          case "btnShowDirectory":
            btnX.Image = GetCorrectImage(btnX, 41, ImageList16, ImageList32);
            break;
          default:
            // Names not listed get an image only if they contain "btnFont", e.g. "btnFontBold";
            // all other buttons keep their image.
            if (btnX.Name.Contains("btnFont"))
            {
              btnX.Image = GetCorrectImage(btnX, 97, ImageList16, ImageList32);
            }
            break;
        }
      }
      catch (Exception ex)
      {
        // Errors are wrapped in ItemNotNotFoundException naming this method and reported in Ignore
        // mode.
        ExHandlerFunctions.HandleException(new ItemNotNotFoundException("AssignImageToButton - GetCorrectImage", ex), "ScreenHandler", ExHandler.enuExHandling.Ignore);
      }
    }


    /// <summary>
    /// Assigns the font to all items of a bar manager
    /// </summary>
    public static void AssignFontToBar(DevExpress.XtraBars.BarManager bMX, Font font)
    {
      try
      {
        // Every bar item gets the same Font for its normal and its disabled appearance, so the
        // face does not change when an item is disabled.
        for (int i = 0; i < bMX.Items.Count; i++)
        {
          bMX.Items[i].Appearance.Font = font;
          bMX.Items[i].AppearanceDisabled.Font = font;
        }
      }
      catch (Exception ex)
      {
        ExHandlerFunctions.HandleException(ex, "ScreenHandler", ExHandler.enuExHandling.Ignore);
      }
    }


    /// <summary>
    /// Assigns the default font to all items of a bar manager
    /// </summary>
    public static void AssignFontToBar(DevExpress.XtraBars.BarManager bMX)
    {
      try
      {
        Font font = null;
        for (int i = 0; i < bMX.Items.Count; i++)
        {
          if (font == null)
          {
            // The default face and size come from GlobalSettings. They are applied to a font
            // derived from the first item's font, built once and shared by all items.
            font = FontHelper.GetFontFromFont(bMX.Items[i].Appearance.Font, GlobalSettings.WinFormsDefaultFontName, GlobalSettings.WinFormsDefaultFontSize);
          }
          bMX.Items[i].Appearance.Font = font;
          bMX.Items[i].AppearanceDisabled.Font = font;
        }
      }
      catch (Exception ex)
      {
        ExHandlerFunctions.HandleException(ex, "ScreenHandler", ExHandler.enuExHandling.Ignore);
      }
    }


    /// <summary>
    /// Assigns images to the items of a bar manager by their names
    /// </summary>
    public static void AssignImageToBar(DevExpress.XtraBars.BarManager bMX, ImageList ImageList16)
    {
      try
      {
        // Without an image list no image is assigned.
        if (ImageList16 == null)
        {
          return;
        }

        for (int i = 0; i < bMX.Items.Count; i++)
        {
          DevExpress.XtraBars.BarItem item = bMX.Items[i];
          string name = item.Name;

          // Names are matched by fragments at position 2 or later. In this first chain the first
          // match ends the item.
          if (name.IndexOf("_New") > 1)
          {
            // ImageIndex is set from GetImageIndexFromList with the given number and the list.
            item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 69);
          }
          else if (name.IndexOf("_Search") > 1)
          {
            item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 50);
          }
          else if (name.IndexOf("_Edit") > 1)
          {
            item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 22);
          }
          else if (name.IndexOf("_Copy") > 1)
          {
            item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 18);
          }
          else if (name == "mnuDoc_Delete" || name == "mnuTable_Delete" || name == "mnuEdit_DeleteLine" || name == "mnu_SpecificationBooks_Delete")
          {
            // Only these four exact names get this image; other delete items go on to the later
            // rules.
            item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 92);
          }
          else if (name == "mnuDoc_XmlInvoice")
          {
            item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 117);
          }
          else if (name.IndexOf("_Save") > 1)
          {
            item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 49);
          }
          else
          {
            // From here two separate checks apply: "_Export" sets an image first, and the chain
            // below can overwrite it. Example: "mnuFile_ExportEDI" first gets the "_Export" image
            // and then the "_ExportEDI" one further down.
            if (name.IndexOf("_Export") > 1)
            {
              item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 48);
            }

            // Within this chain the first matching fragment wins, so the order of the rules
            // decides for names that hold several fragments.
            if (name.IndexOf("_Preview") > 1)
            {
              item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 76);
            }
            else if (name.IndexOf("_Object") > 1)
            {
              item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 65);
            }
            else if (name.IndexOf("_Background") > 1)
            {
              item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 98);
            }
            else if (name.IndexOf("_Print") > 1)
            {
              item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 45);
            }
            else if (name.IndexOf("_PrintLabels") > 1)
            {
              item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 71);
            }
            else if (name.IndexOf("_Close") > 1)
            {
              item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 15);
            }
            else if (name.IndexOf("_InfoWin") > 1)
            {
              item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 31);
            }
            else
            {
              // Same pattern again: "_Article" sets an image that a later match, such as
              // "_ArticleDispo", replaces.
              if (name.IndexOf("_Article") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 94);
              }

              if (name.IndexOf("_ArticleDispo") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 119);
              }
              else if (name.IndexOf("_Assembly") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 68);
              }
              else if (name.IndexOf("_Calculation") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 7);
              }
              else if (name.IndexOf("_Appointment") > 1 || name.IndexOf("_Calendar") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 2);
              }
              else if (name.IndexOf("_Activity") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 115);
              }
              else if (name.IndexOf("_OrderDetails") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 7);
              }
              else if (name == "mnuView_Zoom")
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 84);
              }
              else if (name == "mnuOptions_DocHistory")
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 28);
              }
              else if (name.IndexOf("_Cut") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 85);
              }
              else if (name.IndexOf("_Paste") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 86);
              }
              else if (name.IndexOf("_Character") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 87);
              }
              else if (name.IndexOf("_Attachment") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 23);
              }
              else if (name.IndexOf("_Table") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 32);
              }
              else if (name.IndexOf("_Delete_Rows") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 90);
              }
              else if (name.IndexOf("_Insert_Row") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 89);
              }
              else if (name.IndexOf("_PageSetup") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 35);
              }
              else if (name.IndexOf("_Properties") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 73);
              }
              else if (name.IndexOf("_Image") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 91);
              }
              else if (name.IndexOf("_IndentIncrease") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 67);
              }
              else if (name.IndexOf("_IndentDecrease") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 66);
              }
              else if (name.IndexOf("_BookOut") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 95);
              }
              else if (name.IndexOf("_SaveGridLayout") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 35);
              }
              else if (name.IndexOf("_RestoreGridLayout") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 30);
              }
              else if (name.IndexOf("_ExportEDI") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 121);
              }
              else if (name.IndexOf("File_UGL") > 1 || name.IndexOf("ExportUGL") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 122);
              }
              else if (name.IndexOf("File_GAEB") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 123);
              }
              else if (name.IndexOf("File_Oenorm") > 1 || name.IndexOf("ImportOenorm") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 125);
              }
              else if (name.IndexOf("IDSInterface") > 1)
              {
                item.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(ImageList16, 126);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Errors are wrapped in ItemNotNotFoundException naming this method and reported in Ignore
        // mode.
        ExHandlerFunctions.HandleException(new ItemNotNotFoundException("AssignImageToBar - GetImageIndexFromList", ex), "ScreenHandler", ExHandler.enuExHandling.Ignore);
      }
    }

    #endregion


    #region Data exchange

    /// <summary>
    /// Writes the values of the input controls of a form into the parameter string
    /// </summary>
    public static ParamString AcceptParamStringFromForm(XtraForm frmX, ParamString Param)
    {
      // Fills the given ParamString in place and returns the same instance. An exception stops the
      // walk and is swallowed, leaving the values written up to that point.
      try
      {
        foreach (Control child in frmX.Controls)
        {
          AcceptParamStringFromControl(child, Param);
        }
      }
      catch
      {
      }
      return Param;
    }


    /// <summary>
    /// Writes one entry for each SD input control with a non-empty DataField, keyed by that field;
    /// controls without a DataField are skipped.
    /// </summary>
    public static void AcceptParamStringFromControl(Control ctlX, ParamString Param)
    {
      if (IsContainerControl(ctlX))
      {
        foreach (Control child in ctlX.Controls)
        {
          AcceptParamStringFromControl(child, Param);
        }
        return;
      }

      switch (ctlX.GetType().Name)
      {
        case "SDCheckBox":
          SDCheckBox checkBox = ctlX as SDCheckBox;
          if (checkBox.DataField.Length > 0)
          {
            // Check boxes write bool.ToString, that is "True" or "False".
            Param.SetValue(checkBox.DataField, checkBox.Checked.ToString());
          }
          break;
        case "SDCombiBox":
          SDCombiBox combiBox = ctlX as SDCombiBox;
          if (combiBox.DataField.Length > 0)
          {
            Param.SetValue(combiBox.DataField, combiBox.Text);
          }
          break;
        case "SDComboBox":
          SDComboBox comboBox = ctlX as SDComboBox;
          if (comboBox.DataField.Length > 0)
          {
            // Combo boxes write through AcceptFromComboBox, so a bound value is stored rather than
            // the shown text where one exists.
            Param.SetValue(comboBox.DataField, AcceptFromComboBox(comboBox));
          }
          break;
        case "SDTextBox":
          SDTextBox textBox = ctlX as SDTextBox;
          if (textBox.DataField.Length > 0)
          {
            Param.SetValue(textBox.DataField, textBox.Text);
          }
          break;
        case "SDCalcEdit":
          SDCalcEdit calcEdit = ctlX as SDCalcEdit;
          if (calcEdit.DataField.Length > 0)
          {
            Param.SetValue(calcEdit.DataField, calcEdit.Text);
          }
          break;
        case "SDMultiLineTextBox":
          SDMultiLineTextBox multiLineTextBox = ctlX as SDMultiLineTextBox;
          if (multiLineTextBox.DataField.Length > 0)
          {
            Param.SetValue(multiLineTextBox.DataField, multiLineTextBox.Text);
          }
          break;
        case "SDDateTimePicker":
          SDDateTimePicker dateTimePicker = ctlX as SDDateTimePicker;
          if (dateTimePicker.DataField.Length > 0)
          {
            // The date picker's EditValue goes in as an object, possibly null, not as formatted
            // text.
            Param.SetValue(dateTimePicker.DataField, dateTimePicker.EditValue);
          }
          break;
      }
    }


    /// <summary>
    /// Writes the values of the input controls of a form into the data row
    /// </summary>
    public static DataRow AcceptDataRowFromForm(Form frmX, DataRow dr)
    {
      // Writes into the given row in place and returns it. An error, such as a DataField with no
      // column of that name, is shown in a message box, and the controls after it are not written.
      try
      {
        foreach (Control child in frmX.Controls)
        {
          AcceptDataRowFromControl(child, dr);
        }
      }
      catch (Exception ex)
      {
        SDMessageBox.Show(ex.Message.ToString());
      }
      return dr;
    }


    /// <summary>
    /// Writes each SD input control with a non-empty DataField into the row's column of that name.
    /// </summary>
    private static void AcceptDataRowFromControl(Control ctlX, DataRow dr)
    {
      if (IsContainerControl(ctlX))
      {
        foreach (Control child in ctlX.Controls)
        {
          AcceptDataRowFromControl(child, dr);
        }
        return;
      }

      switch (ctlX.GetType().Name)
      {
        case "SDCheckBox":
          SDCheckBox checkBox = ctlX as SDCheckBox;
          if (checkBox.DataField.Length > 0)
          {
            // Check box, combo and calc edit values are converted to the column's data type. Other
            // text-based controls assign their Text directly and rely on the DataRow to convert it.
            dr[checkBox.DataField] = DataHandler.CVal(checkBox.Checked, DataHandler.CSystem2SDType(dr.Table.Columns[checkBox.DataField].DataType));
          }
          break;
        case "SDCombiBox":
          SDCombiBox combiBox = ctlX as SDCombiBox;
          if (combiBox.DataField.Length > 0)
          {
            dr[combiBox.DataField] = combiBox.Text;
          }
          break;
        case "SDComboBox":
          SDComboBox comboBox = ctlX as SDComboBox;
          if (comboBox.DataField.Length > 0)
          {
            dr[comboBox.DataField] = DataHandler.CVal(AcceptFromComboBox(comboBox), DataHandler.CSystem2SDType(dr.Table.Columns[comboBox.DataField].DataType));
          }
          break;
        case "SDTextBox":
          SDTextBox textBox = ctlX as SDTextBox;
          if (textBox.DataField.Length > 0)
          {
            dr[textBox.DataField] = textBox.Text;
          }
          break;
        case "SDCalcEdit":
          SDCalcEdit calcEdit = ctlX as SDCalcEdit;
          if (calcEdit.DataField.Length > 0)
          {
            dr[calcEdit.DataField] = DataHandler.CVal(calcEdit.EditValue, DataHandler.CSystem2SDType(dr.Table.Columns[calcEdit.DataField].DataType));
          }
          break;
        case "SDMultiLineTextBox":
          SDMultiLineTextBox multiLineTextBox = ctlX as SDMultiLineTextBox;
          if (multiLineTextBox.DataField.Length > 0)
          {
            dr[multiLineTextBox.DataField] = multiLineTextBox.Text;
          }
          break;
        case "SDDateTimePicker":
          SDDateTimePicker dateTimePicker = ctlX as SDDateTimePicker;
          if (dateTimePicker.DataField.Length > 0)
          {
            // A null EditValue is stored as DBNull.Value, which is how a DataRow holds a missing
            // value.
            dr[dateTimePicker.DataField] = dateTimePicker.EditValue ?? DBNull.Value;
          }
          break;
      }
    }


    /// <summary>
    /// Shows the values of the parameter string in the input controls of a form
    /// </summary>
    public static void DisplayParamStringAtForm(Form frmX, ParamString Param)
    {
      // Any exception ends the walk silently; the controls after it keep their old values.
      try
      {
        foreach (Control child in frmX.Controls)
        {
          DisplayParamStringAtControl(child, Param);
        }
      }
      catch
      {
      }
    }


    /// <summary>
    /// Shows the values of the parameter string in the input controls
    /// </summary>
    public static void DisplayParamStringAtControl(Control ctlX, ParamString Param)
    {
      // Each SD input control with a DataField shows the ParamString value of that field and has
      // its modified flag reset, so loaded values do not count as user changes for IsModified.
      if (IsContainerControl(ctlX))
      {
        foreach (Control child in ctlX.Controls)
        {
          DisplayParamStringAtControl(child, Param);
        }
        return;
      }

      switch (ctlX.GetType().Name)
      {
        case "SDCheckBox":
          SDCheckBox checkBox = ctlX as SDCheckBox;
          if (checkBox.DataField.Length > 0)
          {
            checkBox.Checked = DataHandler.CBoolean(Param.GetValue(checkBox.DataField));
            checkBox.IsModified = false;
          }
          break;
        case "SDCombiBox":
          SDCombiBox combiBox = ctlX as SDCombiBox;
          if (combiBox.DataField.Length > 0)
          {
            combiBox.Text = DataHandler.CString(Param.GetValue(combiBox.DataField));
            combiBox.Modified = false;
          }
          break;
        case "SDComboBox":
          SDComboBox comboBox = ctlX as SDComboBox;
          if (comboBox.DataField.Length > 0)
          {
            // Combo values go through DisplayAtComboBox, which selects the matching item or shows
            // the text as it is.
            DisplayAtComboBox(comboBox, DataHandler.CString(Param.GetValue(comboBox.DataField)));
            comboBox.IsModified = false;
          }
          break;
        case "SDTextBox":
          SDTextBox textBox = ctlX as SDTextBox;
          if (textBox.DataField.Length > 0)
          {
            textBox.Text = DataHandler.CString(Param.GetValue(textBox.DataField));
            textBox.IsModified = false;
          }
          break;
        case "SDCalcEdit":
          SDCalcEdit calcEdit = ctlX as SDCalcEdit;
          if (calcEdit.DataField.Length > 0)
          {
            string value = DataHandler.CString(Param.GetValue(calcEdit.DataField));
            // Numeric text is set as a double EditValue, so the calc edit holds a number; anything
            // else is shown as plain text.
            if (DataHandler.IsNumeric(value))
            {
              calcEdit.EditValue = DataHandler.CDouble(value);
            }
            else
            {
              calcEdit.Text = value;
            }
            calcEdit.IsModified = false;
          }
          break;
        case "SDMultiLineTextBox":
          SDMultiLineTextBox multiLineTextBox = ctlX as SDMultiLineTextBox;
          if (multiLineTextBox.DataField.Length > 0)
          {
            multiLineTextBox.Text = DataHandler.CString(Param.GetValue(multiLineTextBox.DataField));
            multiLineTextBox.IsModified = false;
          }
          break;
        case "SDDateTimePicker":
          SDDateTimePicker dateTimePicker = ctlX as SDDateTimePicker;
          if (dateTimePicker.DataField.Length > 0)
          {
            string value = DataHandler.CString(Param.GetValue(dateTimePicker.DataField));
            // An empty value clears the picker unless it disallows null. Otherwise the picker keeps
            // its previous date, and its modified flag is left unchanged in both cases.
            if (!string.IsNullOrEmpty(value))
            {
              dateTimePicker.EditValue = DataHandler.CDate(value);
              if (dateTimePicker.Properties.AllowNullInput == DevExpress.Utils.DefaultBoolean.False)
              {
                dateTimePicker.DateTime = DataHandler.CDate(value);
              }
              dateTimePicker.Modified = false;
            }
            else if (dateTimePicker.Properties.AllowNullInput != DevExpress.Utils.DefaultBoolean.False)
            {
              dateTimePicker.EditValue = null;
            }
          }
          break;
      }
    }


    /// <summary>
    /// Shows the values of the data row in the input controls of a form
    /// </summary>
    public static void DisplayDataRowAtForm(Form frmX, DataRow dr)
    {
      // Errors are shown in a message box; the controls after the failing one are not filled.
      try
      {
        foreach (Control child in frmX.Controls)
        {
          DisplayDataRowAtControl(child, dr);
        }
      }
      catch (Exception ex)
      {
        SDMessageBox.Show(ex.Message.ToString());
      }
    }


    /// <summary>
    /// Selects the given text in the combo box
    /// </summary>
    public static void DisplayAtComboBox(SDComboBox cmbX, string text)
    {
      // ComboLocate first tries to select a matching list entry.
      ComboLocate(cmbX, text);
      // A combo that takes its edit value as the selection, or one the user types into, shows a value that is not in its list as it is.
      if (cmbX.SelectedIndex < 0 && (cmbX.EditValueAsSelected || cmbX.Properties.TextEditStyle == DevExpress.XtraEditors.Controls.TextEditStyles.Standard)) cmbX.EditValue = text;
    }


    /// <summary>
    /// Shows the values of the data row in the input controls
    /// </summary>
    public static void DisplayDataRowAtControl(Control ctlX, DataRow dr)
    {
      // Works like DisplayParamStringAtControl, with the row's column for each DataField as the
      // source. A DataField with no column of that name throws to DisplayDataRowAtForm.
      if (IsContainerControl(ctlX))
      {
        foreach (Control child in ctlX.Controls)
        {
          DisplayDataRowAtControl(child, dr);
        }
        return;
      }

      switch (ctlX.GetType().Name)
      {
        case "SDCheckBox":
          SDCheckBox checkBox = ctlX as SDCheckBox;
          if (checkBox.DataField.Length > 0)
          {
            checkBox.Checked = DataHandler.CBoolean(dr[checkBox.DataField]);
            checkBox.IsModified = false;
          }
          break;
        case "SDCombiBox":
          SDCombiBox combiBox = ctlX as SDCombiBox;
          if (combiBox.DataField.Length > 0)
          {
            combiBox.Text = DataHandler.CString(dr[combiBox.DataField]);
            combiBox.Modified = false;
          }
          break;
        case "SDComboBox":
          SDComboBox comboBox = ctlX as SDComboBox;
          if (comboBox.DataField.Length > 0)
          {
            DisplayAtComboBox(comboBox, DataHandler.CString(dr[comboBox.DataField]));
            comboBox.IsModified = false;
          }
          break;
        case "SDTextBox":
          SDTextBox textBox = ctlX as SDTextBox;
          if (textBox.DataField.Length > 0)
          {
            textBox.Text = DataHandler.CString(dr[textBox.DataField]);
            textBox.IsModified = false;
          }
          break;
        case "SDCalcEdit":
          SDCalcEdit calcEdit = ctlX as SDCalcEdit;
          if (calcEdit.DataField.Length > 0)
          {
            string value = DataHandler.CString(dr[calcEdit.DataField]);
            if (DataHandler.IsNumeric(value))
            {
              calcEdit.EditValue = DataHandler.CDouble(value);
            }
            else
            {
              calcEdit.Text = value;
            }
            calcEdit.IsModified = false;
          }
          break;
        case "SDMultiLineTextBox":
          SDMultiLineTextBox multiLineTextBox = ctlX as SDMultiLineTextBox;
          if (multiLineTextBox.DataField.Length > 0)
          {
            multiLineTextBox.Text = DataHandler.CString(dr[multiLineTextBox.DataField]);
            multiLineTextBox.IsModified = false;
          }
          break;
        case "SDDateTimePicker":
          SDDateTimePicker dateTimePicker = ctlX as SDDateTimePicker;
          if (dateTimePicker.DataField.Length > 0)
          {
            string value = DataHandler.CString(dr[dateTimePicker.DataField]);
            if (!string.IsNullOrEmpty(value))
            {
              dateTimePicker.EditValue = DataHandler.CDate(value);
              if (dateTimePicker.Properties.AllowNullInput == DevExpress.Utils.DefaultBoolean.False)
              {
                dateTimePicker.DateTime = DataHandler.CDate(value);
              }
              dateTimePicker.Modified = false;
            }
            else if (dateTimePicker.Properties.AllowNullInput != DevExpress.Utils.DefaultBoolean.False)
            {
              dateTimePicker.EditValue = null;
            }
          }
          break;
      }
    }


    /// <summary>
    /// Fills a list control with the rows of a table
    /// </summary>
    public static void ListControlFill(Control ctlX, DataTable dt, string displayMember, string valueMember)
    {
      // Binds through the data source, with no empty first entry.
      ListControlFill(ctlX, dt, displayMember, valueMember, false, null);
    }


    /// <summary>
    /// Same as the six-argument overload without an empty first entry; useItemsAdd picks adding
    /// items over binding.
    /// </summary>
    public static void ListControlFill(Control ctlX, DataTable dt, string displayMember, string valueMember, bool useItemsAdd)
    {
      ListControlFill(ctlX, dt, displayMember, valueMember, useItemsAdd, null);
    }

    /// <summary>
    /// Fills a list control with the rows of a table, optionally with an empty first entry
    /// </summary>
    public static void ListControlFill(Control ctlX, DataTable dt, string displayMember, string valueMember, bool useItemsAdd, string emptyItem)
    {
      try
      {
        // A non-null emptyItem, even "", inserts a new row at position 0 of the caller's own
        // table, with DBNull as its value and emptyItem as its text. Each call inserts one more
        // such row.
        if (emptyItem != null)
        {
          DataRow emptyRow = dt.NewRow();
          emptyRow[valueMember] = Convert.DBNull;
          emptyRow[displayMember] = emptyItem;
          dt.Rows.InsertAt(emptyRow, 0);
        }

        switch (ctlX.GetType().Name)
        {
          case "ComboBox":
            ComboBox comboBox = ctlX as ComboBox;
            // With useItemsAdd, only display texts are added after any existing items; otherwise
            // the table is bound with display and value members.
            if (useItemsAdd)
            {
              foreach (DataRow row in dt.Rows)
              {
                comboBox.Items.Add(row[displayMember].ToString());
              }
            }
            else
            {
              comboBox.DisplayMember = displayMember;
              comboBox.ValueMember = valueMember;
              comboBox.DataSource = dt;
            }
            break;
          case "SDComboBox":
            SDComboBox sdComboBox = ctlX as SDComboBox;
            if (useItemsAdd)
            {
              foreach (DataRow row in dt.Rows)
              {
                // SDComboBoxItem keeps both text and value, so ComboLocate can later match on the
                // value.
                SDComboBoxItem item = new SDComboBoxItem(row[displayMember].ToString(), row[valueMember]);
                sdComboBox.Properties.Items.Add(item);
              }
            }
            else
            {
              sdComboBox.DisplayMember = displayMember;
              sdComboBox.ValueMember = valueMember;
              sdComboBox.DataSource = dt;
            }
            break;
          case "ComboBoxEdit":
            ComboBoxEdit comboBoxEdit = ctlX as ComboBoxEdit;
            // ComboBoxEdit always receives display texts, whatever useItemsAdd says; its value
            // column is not used.
            foreach (DataRow row in dt.Rows)
            {
              comboBoxEdit.Properties.Items.Add(row[displayMember].ToString());
            }
            break;
          case "ListBox":
          case "CheckedListBox":
            (ctlX as ListBox).DisplayMember = displayMember;
            (ctlX as ListBox).ValueMember = valueMember;
            (ctlX as ListBox).DataSource = dt;
            break;
          case "SDCombiBox":
            SDCombiBox combiBox = ctlX as SDCombiBox;
            // Look-up columns are cleared before binding, so columns from an earlier data source
            // do not stay.
            combiBox.LookUpEdit.Properties.Columns.Clear();
            combiBox.DisplayMember = displayMember;
            combiBox.ValueMember = valueMember;
            combiBox.DataSource = dt;
            break;
          case "ListBoxControl":
          case "SDListBox":
            (ctlX as ListBoxControl).DisplayMember = displayMember;
            (ctlX as ListBoxControl).ValueMember = valueMember;
            (ctlX as ListBoxControl).DataSource = dt;
            break;
          case "CheckedListBoxControl":
            (ctlX as CheckedListBoxControl).DisplayMember = displayMember;
            (ctlX as CheckedListBoxControl).ValueMember = valueMember;
            (ctlX as CheckedListBoxControl).DataSource = dt;
            break;
        }
      }
      catch (Exception ex)
      {
        // Errors, such as an unknown column name, are shown in a message box.
        SDMessageBox.Show(ex.Message.ToString());
      }
    }

    #endregion


    #region Screens and scaling

    /// <summary>
    /// Returns the number of screens
    /// </summary>
    public static int ScreensCount()
    {
      return Screen.AllScreens.Length;
    }


    /// <summary>
    /// Returns the index of the screen that shows the form
    /// </summary>
    public static int FormIsOnScreen(XtraForm frmX)
    {
      // Returns the index in Screen.AllScreens of the screen that Screen.FromControl picks for the
      // form, matched by bounds; 0 if none matches. SetIniFormValues stores it as
      // "Maximized_<index>".
      int screenIndex = 0;
      Screen formScreen = Screen.FromControl(frmX);
      Screen[] screens = Screen.AllScreens;
      for (int i = 0; i < screens.Length; i++)
      {
        if (formScreen.Bounds == screens[i].Bounds)
        {
          screenIndex = i;
          break;
        }
      }
      return screenIndex;
    }


    /// <summary>
    /// Scales the form to the screen resolution
    /// </summary>
    public static void ScaleForm(XtraForm frmX)
    {
      // The cast selects the Form overload; without it this method would call itself.
      ScaleForm((Form)frmX);
    }


    /// <summary>
    /// Scales the form to the screen resolution
    /// </summary>
    public static void ScaleForm(Form frmX)
    {
      // The factor is the horizontal DPI divided by 96 when it is above 96, otherwise 1: 144 DPI
      // gives 1.5 and 120 DPI gives 1.25.
      float factor = 1f;
      using (Graphics graphics = frmX.CreateGraphics())
      {
        if (graphics.DpiX > 96f)
        {
          factor = graphics.DpiX / 96f;
        }
        // Scaling is applied only when the current auto-scale dimensions equal the design ones,
        // that is when WinForms auto-scaling has not already resized the form, so the form is not
        // scaled twice.
        if (frmX.AutoScaleDimensions == frmX.CurrentAutoScaleDimensions)
        {
          ScaleForm(frmX, factor);
        }
      }
    }


    /// <summary>
    /// Scales the form by the given factor
    /// </summary>
    public static void ScaleForm(XtraForm frmX, float fFactor)
    {
      // The cast selects the Form overload; without it this method would call itself.
      ScaleForm((Form)frmX, fFactor);
    }


    /// <summary>
    /// Scales the form by the given factor
    /// </summary>
    public static void ScaleForm(Form frmX, float fFactor)
    {
      // Control.Scale scales location, size and all child controls by the same factor in both
      // directions.
      frmX.Scale(new SizeF(fFactor, fFactor));
    }


    /// <summary>
    /// Sets the auto scale mode of the form
    /// </summary>
    public static void FormSetAutoScaleMode(XtraForm frmX, AutoScaleMode mode)
    {
      // The cast selects the Form overload; without it this method would call itself.
      FormSetAutoScaleMode((Form)frmX, mode);
    }


    /// <summary>
    /// Sets the auto scale mode of the form
    /// </summary>
    public static void FormSetAutoScaleMode(Form frmX, AutoScaleMode mode)
    {
      // Layout is suspended while the baseline, font and mode change, and resumed without an
      // immediate layout; PerformAutoScale then applies the scaling once.
      frmX.SuspendLayout();
      // 6 by 13 becomes the design-time baseline that PerformAutoScale compares with the current
      // dimensions.
      frmX.AutoScaleDimensions = new SizeF(6f, 13f);
      if (frmX.Font != null)
      {
        // The font is rebuilt from its name and size through FontHelper before the mode is set.
        frmX.Font = FontHelper.GetFontByName(frmX.Font.Name, frmX.Font.Size);
      }
      frmX.AutoScaleMode = mode;
      frmX.ResumeLayout(false);
      frmX.PerformAutoScale();
    }

    #endregion
  }
}
