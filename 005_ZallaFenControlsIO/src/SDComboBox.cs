/*
 * Extends the DevExpress combo box with its own data-source binding. DataSource, DisplayMember and
 * ValueMember rebuild the item list as SDComboBoxItem pairs of shown text and value. SelectedValue
 * reads and sets the selection through those values, matched by their string form.
 * SelectedIndexChanged is passed on as SelectedValueChanged, except while an update opened by
 * BeginUpdate2 is still open.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZallaFen.Controls.IO
{
  /// <summary>
  /// Combo box bound to a data field; a DataSource fills the items with SDComboBoxItem (DisplayMember text, ValueMember value)
  /// </summary>
  public partial class SDComboBox : ComboBoxEdit
  {
    // Type code names the forms assign to TypeCode.
    public static class enuTypeCode { public const int NONE = 0; }
    /// <summary>
    /// Takes its value from DataTypes.enuSDTypeCodes.TypeString.
    /// </summary>
    public static class ComboListTypes { public const int ConstantWithoutCode = (int)DataTypes.enuSDTypeCodes.TypeString; }

    private string msDataField = "";
    private SDTypeCode miTypeCode;
    private bool mbUseParentFont = true;
    private object mDataSource;
    private string msDisplayMember = "";
    private string msValueMember = "";
    private bool mbEditValueAsSelected;
    /// <summary>
    /// Counts the open BeginUpdate2 calls. SelectedValueChanged is raised only while the count is
    /// zero, so the calls must come in pairs with EndUpdate2.
    /// </summary>
    private int miUpdateCount;

    public event EventHandler SelectedValueChanged;

    public SDComboBox()
    {
      SelectedIndexChanged += SDComboBox_SelectedIndexChanged;
    }

    [Description("get/set Referenziertes Datenbankfeld")]
    public string DataField
    {
      get { return msDataField; }
      set { msDataField = value ?? ""; }
    }

    [Description("get/set TypeCode")]
    public SDTypeCode TypeCode
    {
      get { return miTypeCode; }
      set { miTypeCode = value; }
    }

    [Description("get/set Use Font From Parent - default true")]
    public bool UseParentFont
    {
      get { return mbUseParentFont; }
      set { mbUseParentFont = value; }
    }

    [Description("get/set Max. Anzahl Zeichen")]
    public int MaxLength
    {
      get { return Properties.MaxLength; }
      set { Properties.MaxLength = value; }
    }

    [Description("get/set ReadOnly Eigenschaft")]
    public bool ReadOnly
    {
      get { return Properties.ReadOnly; }
      set { Properties.ReadOnly = value; }
    }

    /// <summary>
    /// With no item selected, the typed EditValue counts as the selected value
    /// </summary>
    public bool EditValueAsSelected
    {
      get { return mbEditValueAsSelected; }
      set { mbEditValueAsSelected = value; }
    }

    [Browsable(false)]
    public object DataSource
    {
      get { return mDataSource; }
      set
      {
        mDataSource = value;
        // Each of the three binding setters rebuilds the items. SetupItems waits until both a data
        // source and a DisplayMember are present, so the order in which they are set does not
        // matter.
        SetupItems();
      }
    }

    public string DisplayMember
    {
      get { return msDisplayMember; }
      set
      {
        msDisplayMember = value ?? "";
        SetupItems();
      }
    }

    public string ValueMember
    {
      get { return msValueMember; }
      set
      {
        msValueMember = value ?? "";
        SetupItems();
      }
    }

    public ComboBoxItemCollection Items
    {
      get { return Properties.Items; }
    }

    public int ItemCount
    {
      get { return Properties.Items.Count; }
    }

    /// <summary>
    /// Value of the selected item: the ValueMember of a bound row, the Value of an SDComboBoxItem, else the item itself
    /// </summary>
    [Browsable(false)]
    public object SelectedValue
    {
      get
      {
        int index = SelectedIndex;
        if (index >= 0 && index < Properties.Items.Count)
        {
          SDComboBoxItem item = Properties.Items[index] as SDComboBoxItem;
          // A bound item returns its Value; a plain item added through Items returns itself.
          return item != null ? item.Value : Properties.Items[index];
        }
        // With nothing selected, the typed EditValue counts only when EditValueAsSelected is on;
        // otherwise the result is null.
        return mbEditValueAsSelected ? EditValue : null;
      }
      set
      {
        for (int i = 0; i < Properties.Items.Count; i++)
        {
          SDComboBoxItem item = Properties.Items[i] as SDComboBoxItem;
          object val = item != null ? item.Value : Properties.Items[i];
          // Values are compared as strings, so an int 5 selects an item whose value is the text
          // "5"; the first match wins.
          if (DataHandler.CString(val) == DataHandler.CString(value))
          {
            SelectedIndex = i;
            return;
          }
        }
        // When no item matches, the selection is cleared.
        SelectedIndex = -1;
      }
    }

    public void BeginUpdate2()
    {
      miUpdateCount++;
    }

    public void EndUpdate2()
    {
      if (miUpdateCount > 0)
      {
        // The count never drops below zero, so an extra EndUpdate2 is ignored.
        miUpdateCount--;
      }
    }

    public void ComboLocate(object val)
    {
      ScreenHandler.ComboLocate(this, val);
    }

    /// <summary>
    /// Index of the first item whose text starts with the given text, otherwise -1
    /// </summary>
    public int FindString(string text)
    {
      for (int i = 0; i < Properties.Items.Count; i++)
      {
        // A case-insensitive prefix match on each item's text. With the items Apfel and Birne,
        // "bi" returns 1. A null or empty text matches the first item, and an empty list returns
        // -1.
        if (Convert.ToString(Properties.Items[i]).StartsWith(text ?? "", StringComparison.CurrentCultureIgnoreCase))
        {
          return i;
        }
      }
      return -1;
    }

    public void ListControlFill(DataTable dt, string displayMember, string valueMember, bool useItemsAdd, string emptyItem)
    {
      ScreenHandler.ListControlFill(this, dt, displayMember, valueMember, useItemsAdd, emptyItem);
    }

    private void SetupItems()
    {
      if (mDataSource == null || msDisplayMember == "")
      {
        // Until both are present, the current items are left untouched.
        return;
      }
      IList list = ListBindingHelper.GetList(mDataSource) as IList;
      PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(mDataSource);
      PropertyDescriptor display = props.Find(msDisplayMember, true);
      // Without a ValueMember, the display column also serves as the value.
      PropertyDescriptor value = msValueMember == "" ? display : props.Find(msValueMember, true);
      Properties.Items.BeginUpdate();
      try
      {
        Properties.Items.Clear();
        if (list != null)
        {
          foreach (object row in list)
          {
            // A member name that matches no property leaves the row object itself as the text or
            // the value.
            Properties.Items.Add(new SDComboBoxItem(DataHandler.CString(display == null ? row : display.GetValue(row)), value == null ? row : value.GetValue(row)));
          }
        }
      }
      finally
      {
        Properties.Items.EndUpdate();
      }
      // Rebuilding the list does not count as a user edit.
      IsModified = false;
    }

    private void SDComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (miUpdateCount == 0 && SelectedValueChanged != null)
      {
        SelectedValueChanged(this, EventArgs.Empty);
      }
    }

    protected override void InitLayout()
    {
      base.InitLayout();
      SDParentFont.Apply(this, mbUseParentFont);
    }

    protected override void OnParentFontChanged(EventArgs e)
    {
      base.OnParentFontChanged(e);
      SDParentFont.Apply(this, mbUseParentFont);
    }
  }
}
