/*
 * Pairs a key text box with a lookup editor. Typing a key selects the lookup row whose ValueMember
 * matches it, and choosing a row writes that key back into the text box. Both directions share the
 * mbSyncing flag, so a change made by one side does not bounce back from the other. SizeCombo
 * splits the width between the two editors, and the split is applied again on every resize.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZallaFen.Controls.IO
{
  /// <summary>
  /// Key text box with a lookup beside it: typing a key selects the lookup row, choosing a row writes its value into the text box
  /// </summary>
  public partial class SDCombiBox : XtraUserControl
  {
    private readonly TextEdit mTextBox = new TextEdit();
    private readonly LookUpEdit mLookUpEdit = new LookUpEdit();
    private string msDataField = "";
    private bool mbReadOnly;
    private bool mbUseParentFont = true;
    private ushort miSizeCombo = 80;
    /// <summary>
    /// True while one editor is being written from the other; both sync paths return early while it
    /// is set.
    /// </summary>
    private bool mbSyncing;

    [Description("Text geändert")]
    public event EventHandler Text_Changed;

    public SDCombiBox()
    {
      mTextBox.Dock = DockStyle.Left;
      mLookUpEdit.Dock = DockStyle.Fill;
      mLookUpEdit.Properties.NullText = "";
      Controls.Add(mLookUpEdit);
      // WinForms docks from the last-added control backwards. The text box therefore takes its
      // Left strip first, and the lookup, added earlier, fills what is left.
      Controls.Add(mTextBox);
      Size = new System.Drawing.Size(200, 24);
      mTextBox.TextChanged += TextBox_TextChanged;
      mLookUpEdit.EditValueChanged += LookUpEdit_EditValueChanged;
      LayoutParts();
    }

    public AppearanceObject Appearance { get; } = new AppearanceObject();

    [Browsable(false)]
    public TextEdit TextBox
    {
      get { return mTextBox; }
    }

    [Browsable(false)]
    public LookUpEdit LookUpEdit
    {
      get { return mLookUpEdit; }
    }

    [Description("get/set Referenziertes Datenbankfeld")]
    public string DataField
    {
      get { return msDataField; }
      set { msDataField = value ?? ""; }
    }

    public bool Modified
    {
      get { return mTextBox.IsModified || mLookUpEdit.IsModified; }
      // Sets both editors' flags at once; the getter reports a change if either editor was edited.
      set { mTextBox.IsModified = mLookUpEdit.IsModified = value; }
    }

    public bool ReadOnly
    {
      get { return mbReadOnly; }
      set
      {
        mbReadOnly = value;
        mTextBox.Properties.ReadOnly = value;
        mLookUpEdit.Properties.ReadOnly = value;
      }
    }

    [Description("get/set Use Font From Parent - default true")]
    public bool UseParentFont
    {
      get { return mbUseParentFont; }
      set { mbUseParentFont = value; }
    }

    /// <summary>
    /// Share of the width (in percent) that the lookup takes; the key text box gets the rest
    /// </summary>
    public ushort SizeCombo
    {
      get { return miSizeCombo; }
      set
      {
        // Values above 100 are clamped to 100, so the text box share computed in LayoutParts never
        // goes negative.
        miSizeCombo = Math.Min(value, (ushort)100);
        LayoutParts();
      }
    }

    [Browsable(false)]
    public object DataSource
    {
      get { return mLookUpEdit.Properties.DataSource; }
      set
      {
        mLookUpEdit.Properties.DataSource = value;
        // A new data source selects the row again for the key already in the text box.
        SyncLookUp();
      }
    }

    public string DisplayMember
    {
      get { return mLookUpEdit.Properties.DisplayMember; }
      set { mLookUpEdit.Properties.DisplayMember = value; }
    }

    public string ValueMember
    {
      get { return mLookUpEdit.Properties.ValueMember; }
      set { mLookUpEdit.Properties.ValueMember = value; }
    }

    [Browsable(false)]
    public LookUpColumnInfoCollection Columns
    {
      get { return mLookUpEdit.Properties.Columns; }
    }

    /// <summary>
    /// Shown text of the selected lookup row
    /// </summary>
    [Browsable(false)]
    public string DisplayText
    {
      get { return mLookUpEdit.Text; }
    }

    [Browsable(true)]
    public override string Text
    {
      get { return mTextBox.Text; }
      set { mTextBox.Text = value ?? ""; }
    }

    public bool TextBox_Focused
    {
      get { return mTextBox.Focused; }
    }

    public bool ComboBox_Focused
    {
      get { return mLookUpEdit.Focused || mLookUpEdit.EditorContainsFocus; }
    }

    /// <summary>
    /// Selects the first row of the lookup
    /// </summary>
    public void SelectFirstItem()
    {
      System.Collections.IList list = ListBindingHelper.GetList(mLookUpEdit.Properties.DataSource) as System.Collections.IList;
      if (list != null && list.Count > 0 && !string.IsNullOrEmpty(ValueMember))
      {
        PropertyDescriptor value = ListBindingHelper.GetListItemProperties(mLookUpEdit.Properties.DataSource).Find(ValueMember, true);
        if (value != null)
        {
          // Setting EditValue raises EditValueChanged, which copies the key into the text box.
          // Nothing happens when the list is empty, ValueMember is unset, or ValueMember names no
          // column.
          mLookUpEdit.EditValue = value.GetValue(list[0]);
        }
      }
    }

    private void LayoutParts()
    {
      // The text box gets the remaining percentage of the width, at least 20 pixels. Example:
      // Width 200 and SizeCombo 80 give 200 * 20 / 100 = 40, while SizeCombo 100 gives 0, which is
      // raised to 20.
      mTextBox.Width = Math.Max(20, Width * (100 - miSizeCombo) / 100);
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      LayoutParts();
    }

    private void SyncLookUp()
    {
      if (mbSyncing)
      {
        return;
      }
      mbSyncing = true;
      try
      {
        // An empty text, or a key that no row matches, clears the lookup to null.
        mLookUpEdit.EditValue = mTextBox.Text == "" ? null : FindKey(mTextBox.Text);
      }
      finally
      {
        mbSyncing = false;
      }
    }

    /// <summary>
    /// Compares the string form of each row's ValueMember with the text and returns the first
    /// matching key as its original object, so EditValue keeps the type used by the data source.
    /// </summary>
    private object FindKey(string text)
    {
      System.Collections.IList list = ListBindingHelper.GetList(mLookUpEdit.Properties.DataSource) as System.Collections.IList;
      if (list == null || string.IsNullOrEmpty(ValueMember))
      {
        return null;
      }
      PropertyDescriptor value = ListBindingHelper.GetListItemProperties(mLookUpEdit.Properties.DataSource).Find(ValueMember, true);
      foreach (object row in list)
      {
        object key = value == null ? null : value.GetValue(row);
        if (DataHandler.CString(key) == text)
        {
          return key;
        }
      }
      return null;
    }

    private void TextBox_TextChanged(object sender, EventArgs e)
    {
      // Also runs while the lookup is writing the text. SyncLookUp then returns at once, but
      // OnTextChanged and Text_Changed are still raised, so listeners also see changes made by
      // picking a row.
      SyncLookUp();
      OnTextChanged(EventArgs.Empty);
      if (Text_Changed != null)
      {
        Text_Changed(this, EventArgs.Empty);
      }
    }

    private void LookUpEdit_EditValueChanged(object sender, EventArgs e)
    {
      if (mbSyncing)
      {
        return;
      }
      mbSyncing = true;
      try
      {
        // Writes the string form of the chosen key into the text box.
        mTextBox.Text = DataHandler.CString(mLookUpEdit.EditValue);
      }
      finally
      {
        mbSyncing = false;
      }
    }

    protected override void InitLayout()
    {
      base.InitLayout();
      // The Appearance back colour is copied only when UseBackColor is set.
      if (Appearance.Options.UseBackColor)
      {
        BackColor = Appearance.BackColor;
      }
      SDParentFont.Apply(this, mbUseParentFont);
    }

    protected override void OnParentFontChanged(EventArgs e)
    {
      base.OnParentFontChanged(e);
      SDParentFont.Apply(this, mbUseParentFont);
    }
  }
}
